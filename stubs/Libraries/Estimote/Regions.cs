// Stands in for the Estimote SDK's regions and distance estimates: a BeaconRegion matches the
// beacons of its proximity UUID (all beacons when it has none); RegionUtils estimates the
// distance from the received and the calibrated signal strength with the log-distance path-loss
// model (path-loss exponent 2, free space) and names its proximity band.
using System;
using Android.Host;

namespace EstimoteSdk.Observation.Region.Beacon
{
    public partial class BeaconRegion : Java.Lang.Object
    {
        public BeaconRegion(string identifier, string proximityUUID)
        {
            Identifier = identifier;
            ProximityUUID = proximityUUID == null ? null : Java.Util.UUID.FromString(proximityUUID);
        }

        public string Identifier { get; }
        public Java.Util.UUID ProximityUUID { get; }

        internal bool Matches(Radio.BeaconAdvert a) => ProximityUUID == null || ProximityUUID.Equals(Java.Util.UUID.FromString(a.Uuid));

        public override string ToString() => "BeaconRegion{identifier='" + Identifier + "', proximityUUID=" + ProximityUUID + "}";
    }
}

namespace EstimoteSdk.Observation.Region
{
    public enum Proximity { Unknown, Immediate, Near, Far }

    public static partial class RegionUtils
    {
        /// <summary>Metres: 10 ^ ((measured power at 1 m - RSSI) / 20).</summary>
        public static double ComputeAccuracy(EstimoteSdk.Recognition.Packets.Beacon beacon) => Distance(beacon.MeasuredPower, beacon.Rssi);

        /// <summary>The band of an Eddystone's distance; its power at 1 m is the calibrated power at 0 m less 41 dBm.</summary>
        public static Proximity ComputeProximity(EstimoteSdk.Recognition.Packets.Eddystone eddystone)
        {
            double metres = Distance(eddystone.CalibratedTxPower - 41, eddystone.Rssi);
            if (metres < 0.5) return Proximity.Immediate;
            if (metres <= 3.0) return Proximity.Near;
            return Proximity.Far;
        }

        static double Distance(int powerAt1m, int rssi) => Math.Pow(10, (powerAt1m - rssi) / 20.0);
    }
}
