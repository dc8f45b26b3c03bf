/*
 * Backs a RecyclerView list of ranged beacons. The adapter holds the list and builds one
 * BeaconViewHolder per row. On each bind it shows the beacon and asks Estimote Cloud for that
 * beacon's details, and the reply goes to the hosting activity. The context must be a
 * BeaconscanActivity: bind casts it both to run on the UI thread and to receive the cloud reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Util;
using EstimoteSdk.Recognition.Packets;
using EstimoteSdk.Cloud.Api;
using Object = Java.Lang.Object;

namespace DaltaRen.Beaconscan
{
    public class BeaconRangedAdapter : RecyclerView.Adapter
    {

        /// <summary>
        /// This is the same List instance the caller passed in. BeaconscanActivity passes its
        /// beaconlist, so Update changes that list too.
        /// </summary>
        public readonly List<Beacon> _beacons;
        public Beacon beacon;
        static readonly string Tag = typeof(BeaconscanActivity).FullName;

        /// <summary>
        /// Raised with the tapped row's position; the holder's content button triggers it through
        /// OnClick.
        /// </summary>
        public event EventHandler<int> ItemClick;

        private Context _context;

        public BeaconRangedAdapter(List<Beacon> beacon, Context context)
        {
            _context = context;
            _beacons = beacon;
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.nearbybeaconiteminfo, parent, false);

            Android.Widget.Button distbtn = itemView.FindViewById<Button>(Resource.Id.beacondistancebutton);
            Button notifbtn = itemView.FindViewById<Button>(Resource.Id.beaconnotificationbutton);

            // The holder's constructor already finds these two buttons by the same ids, and this
            // initializer assigns them again after the constructor runs.
            BeaconViewHolder vh = new BeaconViewHolder(itemView, OnClick) {Distance_demo = distbtn, Notify_demo = notifbtn};


            itemView.Tag = vh;
            Log.Wtf(Tag, "onCreateViewHolder: ");
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as BeaconViewHolder;
            Log.Wtf(Tag, "onBindViewHolder: " + position);

            ((BeaconscanActivity)_context).RunOnUiThread(() =>
            {
                // The beacon is read inside the posted action, so it comes from the list as it
                // stands when the action runs.
                vh.Display(_beacons[position]);
            });

            // Each bind starts a cloud lookup whose result goes to BeaconscanActivity.Success or
            // Failure. That result sets the name and colour of that beacon.
            EstimoteCloud.Instance.FetchBeaconDetails(_beacons[position].ProximityUUID, _beacons[position].Major, _beacons[position].Minor, 
                (BeaconscanActivity)_context);

        }
        
        public override int ItemCount
        {
            get
            {
                return _beacons.Count;
            }
        }

        void OnClick(int position)
        {
          if (ItemClick != null)
               ItemClick(this, position);
        }

        /// <summary>
        /// Clears and refills in place, so the shared list instance stays the same.
        /// NotifyDataSetChanged then rebinds the visible rows, and each rebind starts a new cloud
        /// lookup.
        /// </summary>
        public void Update(IEnumerable<Beacon> estimoteBeacons)
        {
            _beacons.Clear();
            _beacons.AddRange(estimoteBeacons);
            NotifyDataSetChanged();
        }

        public Object GetItem(int position)
        {
            return _beacons[position];
        }

        public Beacon this[int index]
        {
            get { return _beacons[index];}
        }

    }

    class BeaconsFoundEventArgs : EventArgs
    {
        public BeaconsFoundEventArgs(IEnumerable<Beacon> beacons)
        {
            // Null becomes an empty array; otherwise ToArray takes a copy, so later changes to the
            // source sequence don't reach the handler.
            Beacons = beacons == null ? new Beacon[] { } : beacons.ToArray();
        }

        public Beacon[] Beacons { get; private set; }

    }
}
