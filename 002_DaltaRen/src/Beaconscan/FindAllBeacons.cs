using System;
using Android.Bluetooth;
using Android.Content;
using EstimoteSdk.Observation.Region.Beacon;
using EstimoteSdk.Service;

namespace DaltaRen.Beaconscan
{
    /// <summary>
    /// Finds every beacon around: once the beacon service is ready it ranges one region that
    /// matches all beacons, and each scan's beacons are reported through BeaconsFound.
    /// </summary>
    class FindAllBeacons : Java.Lang.Object, BeaconManager.IServiceReadyCallback
    {
        static readonly BeaconRegion AllBeacons = new BeaconRegion("rid", null);
        readonly BeaconManager _beaconManager;

        public event EventHandler<BeaconsFoundEventArgs> BeaconsFound;

        public FindAllBeacons(Context context)
        {
            _beaconManager = new BeaconManager(context);
            _beaconManager.Ranging += (sender, e) => BeaconsFound?.Invoke(this, new BeaconsFoundEventArgs(e.Beacons));
        }

        public bool IsBluetoothEnabled => BluetoothAdapter.DefaultAdapter.IsEnabled;

        /// <summary>Connects to the beacon service; ranging starts in OnServiceReady.</summary>
        public void FindBeacons(Context context)
        {
            _beaconManager.Connect(this);
        }

        public void OnServiceReady()
        {
            _beaconManager.StartRanging(AllBeacons);
        }

        public void Stop()
        {
            _beaconManager.StopRanging(AllBeacons);
            _beaconManager.Disconnect();
        }
    }
}
