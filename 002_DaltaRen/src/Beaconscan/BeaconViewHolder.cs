/*
 * Holds the views of one beacon row and fills them from a Beacon. The constructor finds each view
 * once, by tag or id, and wires the content button to the adapter's click callback. Display writes
 * the beacon's numbers, then looks up its cloud name and colour in BeaconscanActivity's static
 * maps under "uuid:major:minor".
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using EstimoteSdk.Recognition.Packets;
using EstimoteSdk.Observation.Region;

namespace DaltaRen.Beaconscan
{
    public class BeaconViewHolder : RecyclerView.ViewHolder
    {

        public readonly TextView _beaconname;
        public readonly TextView _macTextView;
        public readonly TextView _majorTextView;
        public readonly TextView _measuredPowerTextView;
        public readonly TextView _minorTextView;
        public readonly TextView _rssiTextView;
        public readonly TextView _distanceTextView;
        public ImageView Beacon_Image { get; private set; }
        public Button Distance_demo { get; set; }
        public Button Notify_demo { get; set; }
        public Button Beacon_content { get; set;}

        /// <summary>
        /// listener is the adapter's OnClick. The layout must contain the content button id, since
        /// its Click is hooked with no check.
        /// </summary>
        public BeaconViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // Locate and cache view references:
            Beacon_Image = (ImageView) itemView.FindViewWithTag("beacon_image");
            _beaconname = (TextView) ItemView.FindViewById(Resource.Id.nearbybeaconname);
            _macTextView = (TextView)itemView.FindViewWithTag("mac");
            _majorTextView = (TextView)itemView.FindViewWithTag("major");
            _minorTextView = (TextView)itemView.FindViewWithTag("minor");
            _measuredPowerTextView = (TextView)itemView.FindViewWithTag("mpower");
            _rssiTextView = (TextView)itemView.FindViewWithTag("rssi");
            _distanceTextView = (TextView)itemView.FindViewWithTag("distance");
            Distance_demo = itemView.FindViewById<Button>(Resource.Id.beacondistancebutton);
            Notify_demo = itemView.FindViewById<Button>(Resource.Id.beaconnotificationbutton);
            Beacon_content = itemView.FindViewById<Button>(Resource.Id.beacon_content_button);

            Beacon_content.Click += (sender, e) => 
            {
                 // Position is read when the tap happens, so it gives the row's current index
                 // rather than one saved earlier.
                 listener(Position);
            };

        }

        public void Display(Beacon beacon)
        {
            string spacing = " ";
            string invisablespace = "\u2006";
            string dot = "•";
            // Must match the key that Success builds from the cloud reply, or both the name lookup
            // and the colour lookup miss.
            string key = beacon.ProximityUUID + ":" + beacon.Major + ":" + beacon.Minor;
            // Until a cloud reply has arrived for this key, the name is null and the colour lookup
            // below yields the default Color value.
            _beaconname.Text = BeaconscanActivity.beacon_name.GetValueOrDefault(key);
            _macTextView.Text = string.Format("{0}", beacon.MacAddress);
            // Example: Major 3 gives "Major", two spaces, three dots each followed by a U+2006
            // space, then "3".
            _majorTextView.Text = string.Format("Major"+spacing+spacing+ dot + invisablespace+ dot + invisablespace + dot + invisablespace + "{0}", beacon.Major);
            _minorTextView.Text = string.Format("Minor" + spacing + spacing + dot + invisablespace + dot + invisablespace + dot+ invisablespace + "{0}", beacon.Minor);
            _measuredPowerTextView.Text = string.Format("Tx {0} dBm", beacon.MeasuredPower);
            _rssiTextView.Text = string.Format("RSSI {0} dBm", beacon.Rssi);
            // Shows RegionUtils' distance estimate to two decimals, so 1.234 becomes "1.23 m".
            _distanceTextView.Text = string.Format("{0:N2} m", RegionUtils.ComputeAccuracy(beacon));

            // update background colour
            Beacon_Image.SetBackgroundColor(BeaconscanActivity.bg_color.GetValueOrDefault(key));
        }
    }
}
