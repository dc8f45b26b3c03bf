// Stands in for the Estimote SDK's BeaconManager: Connect binds the SDK's scanning service and
// calls the service-ready callback on the main thread. While connected it scans the air (the
// host's Radio, heard only while Bluetooth is on): every foreground scan period it reports the
// beacons of each ranged region and the Eddystone packets heard; every background scan period
// (scan plus wait) it checks each monitored region and raises entered when a beacon of it
// appears, exited when the last one goes. A manager made on an earlier device is dead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Host;
using Android.Runtime;
using EstimoteSdk.Observation.Region.Beacon;
using Packets = EstimoteSdk.Recognition.Packets;

namespace EstimoteSdk.Service
{
    public partial class BeaconManager : Java.Lang.Object
    {
        public interface IServiceReadyCallback : IJavaObject
        {
            void OnServiceReady();
        }

        /// <summary>
        /// The foreground scan period is a fixed one second in this stub, whereas the Estimote SDK
        /// lets an app change it with setForegroundScanPeriod.
        /// </summary>
        const long ForegroundScanPeriod = 1000;
        readonly UiLooper looper = Device.Ui;
        readonly List<BeaconRegion> ranged = new List<BeaconRegion>();
        readonly Dictionary<BeaconRegion, bool> monitored = new Dictionary<BeaconRegion, bool>();
        bool connected, scanningEddystone;
        long backgroundScan = 5000, backgroundWait = 25000;
        Timer foreground, background;

        /// <summary>
        /// The context is ignored in this stub, unlike the Estimote SDK, whose BeaconManager keeps
        /// the context to bind its scanning service.
        /// </summary>
        public BeaconManager(Context context) { }

        public event EventHandler<RangingEventArgs> Ranging;
        public event EventHandler<EddystoneEventArgs> Eddystone;
        public event EventHandler<BeaconEnteredRegionEventArgs> BeaconEnteredRegion;
        public event EventHandler<BeaconExitedRegionEventArgs> BeaconExitedRegion;

        bool Alive => looper == Device.Ui;

        public void Connect(IServiceReadyCallback callback)
        {
            if (!Alive) return;
            looper.Enqueue(() =>
            {
                if (!Alive) return;
                connected = true;
                callback.OnServiceReady();
            });
        }

        public void Disconnect() => Change(() =>
        {
            connected = false;
            ranged.Clear();
            monitored.Clear();
            scanningEddystone = false;
        });

        public void StartRanging(BeaconRegion region) => Change(() => { if (Connected("ranging") && !ranged.Contains(region)) ranged.Add(region); });

        public void StopRanging(BeaconRegion region) => Change(() => ranged.Remove(region));

        public void StartEddystoneScanning() => Change(() => { if (Connected("Eddystone scanning")) scanningEddystone = true; });

        public void StopEddystoneScanning() => Change(() => scanningEddystone = false);

        /// <summary>A region starts outside; the first scan that hears a beacon of it enters it.</summary>
        public void StartMonitoring(BeaconRegion region) => Change(() => { if (Connected("monitoring") && !monitored.ContainsKey(region)) monitored[region] = false; });

        public void SetBackgroundScanPeriod(long scanPeriodMillis, long waitTimeMillis) => Change(() =>
        {
            backgroundScan = scanPeriodMillis;
            backgroundWait = waitTimeMillis;
            background?.Dispose();
            background = null;
        });

        bool Connected(string what)
        {
            if (!connected) Console.Error.WriteLine("BeaconManager: not connected to the beacon service, " + what + " not started");
            return connected;
        }

        /// <summary>A change of what is scanned, then the scan timers that it needs now.</summary>
        void Change(Action change)
        {
            lock (ranged)
            {
                change();
                bool fore = Alive && connected && (ranged.Count > 0 || scanningEddystone);
                bool back = Alive && connected && monitored.Count > 0;
                if (!fore) { foreground?.Dispose(); foreground = null; }
                else if (foreground == null) foreground = new Timer(_ => Tick(ScanForeground), null, ForegroundScanPeriod, ForegroundScanPeriod);
                if (!back) { background?.Dispose(); background = null; }
                else if (background == null)
                {
                    long period = Math.Max(1, backgroundScan + backgroundWait);
                    background = new Timer(_ => Tick(ScanBackground), null, period, period);
                }
            }
        }

        /// <summary>A scan's results go to the main thread, as the SDK delivers them.</summary>
        void Tick(Action scan)
        {
            if (!Alive) { Change(() => { }); return; }
            looper.Enqueue(() => { if (Alive && connected) scan(); });
        }

        static List<Radio.BeaconAdvert> HeardBeacons() => Device.Bluetooth ? Radio.Beacons() : new List<Radio.BeaconAdvert>();

        void ScanForeground()
        {
            List<BeaconRegion> regions;
            bool eddystone;
            lock (ranged) { regions = ranged.ToList(); eddystone = scanningEddystone; }
            var heard = HeardBeacons();
            foreach (var region in regions)
                Ranging?.Invoke(this, new RangingEventArgs(region, heard.Where(region.Matches).Select(a => new Packets.Beacon(a)).ToList()));
            if (eddystone)
            {
                var packets = Device.Bluetooth ? Radio.Eddystones() : new List<Radio.EddystoneAdvert>();
                Eddystone?.Invoke(this, new EddystoneEventArgs(packets.Select(a => new Packets.Eddystone(a)).ToList()));
            }
        }

        void ScanBackground()
        {
            List<KeyValuePair<BeaconRegion, bool>> regions;
            lock (ranged) regions = monitored.ToList();
            var heard = HeardBeacons();
            foreach (var r in regions)
            {
                var beacons = heard.Where(r.Key.Matches).Select(a => new Packets.Beacon(a)).ToList();
                bool inside = beacons.Count > 0;
                if (inside == r.Value) continue;
                lock (ranged) { if (!monitored.ContainsKey(r.Key)) continue; monitored[r.Key] = inside; }
                if (inside) BeaconEnteredRegion?.Invoke(this, new BeaconEnteredRegionEventArgs(r.Key, beacons));
                else BeaconExitedRegion?.Invoke(this, new BeaconExitedRegionEventArgs(r.Key));
            }
        }

        public partial class RangingEventArgs : EventArgs
        {
            public RangingEventArgs(BeaconRegion region, IList<Packets.Beacon> beacons) { Region = region; Beacons = beacons; }
            public BeaconRegion Region { get; }
            public IList<Packets.Beacon> Beacons { get; }
        }

        public partial class EddystoneEventArgs : EventArgs
        {
            public EddystoneEventArgs(IList<Packets.Eddystone> eddystones) { Eddystones = eddystones; }
            public IList<Packets.Eddystone> Eddystones { get; }
        }

        public partial class BeaconEnteredRegionEventArgs : EventArgs
        {
            public BeaconEnteredRegionEventArgs(BeaconRegion region, IList<Packets.Beacon> beacons) { Region = region; Beacons = beacons; }
            public BeaconRegion Region { get; }
            public IList<Packets.Beacon> Beacons { get; }
        }

        public partial class BeaconExitedRegionEventArgs : EventArgs
        {
            public BeaconExitedRegionEventArgs(BeaconRegion region) { Region = region; }
            public BeaconRegion Region { get; }
        }
    }
}
