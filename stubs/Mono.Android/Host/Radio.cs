// Stand-in of the Android host: what is in the air around the device's Bluetooth radio. The
// device's commands (beacon, eddystone, clear-beacons) and the tests put advertising beacons
// and Eddystone-URL packets here; a beacon's advert also carries the name and colour its
// owner registered for it in the Estimote cloud. A new device starts with nothing in the air.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Host
{
    public static class Radio
    {
        public sealed class BeaconAdvert
        {
            public string Uuid, Mac, Name, Colour;
            public int Major, Minor, Rssi, TxPower;
        }

        public sealed class EddystoneAdvert
        {
            public string Url, Mac;
            public int Rssi, TxPower;
        }

        static readonly object gate = new object();
        static UiLooper of;
        static readonly List<BeaconAdvert> beacons = new List<BeaconAdvert>();
        static readonly List<EddystoneAdvert> eddystones = new List<EddystoneAdvert>();

        static void Fresh()
        {
            if (of == Device.Ui) return;
            beacons.Clear();
            eddystones.Clear();
            of = Device.Ui;
        }

        /// <summary>An iBeacon advertising; it replaces the one with the same MAC address. The
        /// UUID is read as 8-4-4-4-12 hex digits; name and colour are what the cloud knows of it.</summary>
        public static void Beacon(string uuid, int major, int minor, string mac, int rssi, int txPower, string name = null, string colour = null)
        {
            var advert = new BeaconAdvert
            {
                Uuid = Guid.ParseExact(uuid.Trim(), "D").ToString("D"),
                Major = major, Minor = minor, Mac = mac, Rssi = rssi, TxPower = txPower, Name = name, Colour = colour
            };
            lock (gate)
            {
                Fresh();
                beacons.RemoveAll(b => string.Equals(b.Mac, mac, StringComparison.OrdinalIgnoreCase));
                beacons.Add(advert);
            }
        }

        /// <summary>An Eddystone-URL packet; it replaces the one with the same MAC address.</summary>
        public static void Eddystone(string url, string mac, int rssi, int txPower)
        {
            lock (gate)
            {
                Fresh();
                eddystones.RemoveAll(e => string.Equals(e.Mac, mac, StringComparison.OrdinalIgnoreCase));
                eddystones.Add(new EddystoneAdvert { Url = url, Mac = mac, Rssi = rssi, TxPower = txPower });
            }
        }

        /// <summary>Every beacon and Eddystone packet goes away.</summary>
        public static void Clear()
        {
            lock (gate) { Fresh(); beacons.Clear(); eddystones.Clear(); }
        }

        public static List<BeaconAdvert> Beacons() { lock (gate) { Fresh(); return beacons.ToList(); } }

        public static List<EddystoneAdvert> Eddystones() { lock (gate) { Fresh(); return eddystones.ToList(); } }
    }
}
