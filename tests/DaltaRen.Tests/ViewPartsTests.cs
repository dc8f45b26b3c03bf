/*
 * Checks two view classes directly. DistanceBackgroundView is drawn on a fixed-size canvas to test
 * how it lays out its drawable. LeDevicesListAdapter is fed beacons found by a BeaconManager
 * ranging scan to test row reuse. All Android calls run on the UI thread through Device.Ui.Invoke.
 */
using System.Collections.Generic;
using System.Threading;
using Android.Graphics;
using Android.Host;
using Android.Views;
using Android.Widget;
using DaltaRen.Beaconscan;
using EstimoteSdk.Observation.Region.Beacon;
using EstimoteSdk.Recognition.Packets;
using EstimoteSdk.Service;
using Xunit;

namespace DaltaRen.Tests
{
    /// <summary>The view parts no screen of the jobs shows on its own.</summary>
    public class ViewPartsTests
    {
        /// <summary>
        /// Turns the manager's service-ready callback into an Action, so ranging starts only once
        /// the connection is ready.
        /// </summary>
        sealed class Ready : Java.Lang.Object, BeaconManager.IServiceReadyCallback
        {
            readonly System.Action ready;
            public Ready(System.Action ready) { this.ready = ready; }
            public void OnServiceReady() => ready();
        }

        [Fact]
        public void DistanceBackgroundViewScalesTheDrawableToTheCanvasHeightAndCentresIt()
        {
            using var app = new AppSession();
            var bounds = Device.Ui.Invoke(() =>
            {
                var view = new DistanceBackgroundView(Device.Application);
                view.Draw(new Canvas(Bitmap.CreateBitmap(200, 150, Bitmap.Config.Argb8888)));
                // The drawable is private, so reflection reads it after Draw has set its bounds.
                var field = typeof(DistanceBackgroundView).GetField("_drawable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                return ((Android.Graphics.Drawables.Drawable)field.GetValue(view)).Bounds;
            });
            // The canvas is 200x150; the drawable ends up 150 high and 300 wide, and centring it
            // puts its left edge at (200 - 300) / 2 = -50.
            Assert.Equal((-50, 0, 250, 150), (bounds.Left, bounds.Top, bounds.Right, bounds.Bottom));
        }

        [Fact]
        public void LeDevicesListAdapterRebindsARecycledRowWithTheHolderItKeeps()
        {
            using var app = new AppSession();
            // The two beacons differ in their third argument and their address, and the adapter
            // shows the address in each row.
            Radio.Beacon("B9407F30-F5F8-466E-AFF9-25556B57FE6D", 100, 1, "D1:2C:3B:4A:55:01", -60, -59);
            Radio.Beacon("B9407F30-F5F8-466E-AFF9-25556B57FE6D", 100, 2, "D1:2C:3B:4A:55:02", -70, -59);
            IList<Beacon> heard = null;
            using var found = new ManualResetEventSlim();
            Device.Ui.Invoke(() =>
            {
                var manager = new BeaconManager(Device.Application);
                // Only an event that lists both beacons is kept, and found then releases the wait.
                manager.Ranging += (s, e) => { if (e.Beacons.Count == 2) { heard = e.Beacons; found.Set(); } };
                manager.Connect(new Ready(() => manager.StartRanging(new BeaconRegion("all", null))));
            });
            // Both beacons must be heard within five seconds, or the test fails here.
            Assert.True(found.Wait(5000));
            Device.Ui.Invoke(() =>
            {
                var adapter = new LeDevicesListAdapter(Device.Application);
                adapter.Update(heard);
                var row = adapter.GetView(0, null, null);
                var holder = row.Tag;
                // Passing the row back as convertView must return the same view with the same
                // holder in Tag, now bound to the second beacon's address.
                Assert.Same(row, adapter.GetView(1, row, null));
                Assert.Same(holder, row.Tag);
                Assert.Equal("D1:2C:3B:4A:55:02", row.FindViewById<TextView>(Resource.Id.eMacAddress).Text);
                Assert.Equal(2, adapter.Count);
            });
        }
    }
}
