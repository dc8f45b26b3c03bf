// Stands in for the Estimote SDK's packets: a ranged iBeacon (EstimoteSdk.Recognition.Packets.Beacon)
// and an Eddystone-URL packet, as the radio heard them in one scan.
using Android.Host;

namespace EstimoteSdk.Recognition.Packets
{
    public partial class Beacon : Java.Lang.Object
    {
        internal Beacon(Radio.BeaconAdvert a)
        {
            ProximityUUID = Java.Util.UUID.FromString(a.Uuid);
            Major = a.Major;
            Minor = a.Minor;
            MacAddress = a.Mac;
            Rssi = a.Rssi;
            MeasuredPower = a.TxPower;
        }

        public Java.Util.UUID ProximityUUID { get; }
        public int Major { get; }
        public int Minor { get; }
        public string MacAddress { get; }
        /// <summary>The signal strength received in this scan, in dBm.</summary>
        public int Rssi { get; }
        /// <summary>The beacon's calibrated signal strength at 1 m, in dBm.</summary>
        public int MeasuredPower { get; }
    }

    public partial class Eddystone : Java.Lang.Object
    {
        internal Eddystone(Radio.EddystoneAdvert a)
        {
            Url = a.Url;
            MacAddress = a.Mac;
            Rssi = a.Rssi;
            CalibratedTxPower = a.TxPower;
        }

        public string Url { get; }
        public string MacAddress { get; }
        public int Rssi { get; }
        /// <summary>The calibrated signal strength at 0 m, in dBm, as Eddystone packets carry it.</summary>
        public int CalibratedTxPower { get; }
    }
}
