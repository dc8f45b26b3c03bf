using Android.Views;
using Android.Widget;
using EstimoteSdk.Observation.Region;
using EstimoteSdk.Recognition.Packets;

namespace DaltaRen.Beaconscan
{
    /// <summary>
    /// The views of one device_item row of LeDevicesListAdapter, kept in the row's Tag, and the
    /// beacon shown in them: MAC address, Tx power, RSSI and distance.
    /// </summary>
    public class DeviceItemViewHolder : Java.Lang.Object
    {
        readonly TextView _macTextView;
        readonly TextView _measuredPowerTextView;
        readonly TextView _rssiTextView;
        readonly TextView _distanceTextView;

        public DeviceItemViewHolder(View view)
        {
            _macTextView = view.FindViewById<TextView>(Resource.Id.eMacAddress);
            _measuredPowerTextView = view.FindViewById<TextView>(Resource.Id.e_measured_power);
            _rssiTextView = view.FindViewById<TextView>(Resource.Id.e_rssi);
            _distanceTextView = view.FindViewById<TextView>(Resource.Id.e_distance);
        }

        public void Display(Beacon beacon)
        {
            _macTextView.Text = string.Format("{0}", beacon.MacAddress);
            _measuredPowerTextView.Text = string.Format("Tx {0} dBm", beacon.MeasuredPower);
            _rssiTextView.Text = string.Format("RSSI {0} dBm", beacon.Rssi);
            _distanceTextView.Text = string.Format("{0:N2} m", RegionUtils.ComputeAccuracy(beacon));
        }
    }
}
