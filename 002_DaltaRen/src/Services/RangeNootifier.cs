/*
 * Runs in the background, watching beacons through the Estimote SDK and posting a notification
 * when the device enters or leaves the watched region. OnCreate sets up the SDK, the one region
 * and the enter and exit handlers. OnStartCommand calls MonitorBeacons, which waits 45 seconds on
 * a pool thread before connecting the beacon manager. Once connected, the SDK calls
 * OnServiceReady, which starts monitoring. All notifications share one id, so each replaces the
 * last; OnDestroy sets the destroyed flag, clears the notification and disconnects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using EstimoteSdk.Common.Config;
using EstimoteSdk.Observation.Region.Beacon;
using EstimoteSdk.Service;
using Java.Util.Concurrent;
using DaltaRen.Services;
using Newtonsoft.Json;
using Color = Android.Graphics.Color;

namespace DaltaRen.Services
{
    [Service(Label = "BeaconScanService")]

    public class RangeNootifier : Service, BeaconManager.IServiceReadyCallback
    {
        private static readonly string TAG = "X:" + typeof(RangeNootifier).Name;
        /// <summary>
        /// Regions that OnServiceReady starts monitoring. OnCreate adds the only one, and Android
        /// runs OnCreate before OnStartCommand, so it is in place before any connect.
        /// </summary>
        private List<BeaconRegion> regionsToMonitor = new List<BeaconRegion>();
        private Dictionary<string, string> enterMessages = new Dictionary<string, string>();
        private Dictionary<string, string> exitMessages = new Dictionary<string, string>();
        private NotificationManager _notificationManager;
        /// <summary>
        /// Used for every notification this service posts or cancels, so a new message replaces the
        /// one on screen.
        /// </summary>
        protected const int NOTIFICATION_ID = 2000;
        private BeaconManager _beaconManager;
        private BeaconRegion _region;
        private string username;
        /// <summary>
        /// Written by OnDestroy on the main thread and read on a pool thread after the wait in
        /// MonitorBeacons.
        /// </summary>
        private bool destroyed;


        public override void OnCreate()
        {
            base.OnCreate();
            Estimote.Initialize(this.ApplicationContext, GetString(Resource.String.EstimoteAppID), GetString(Resource.String.EstimoteAppToken));
            _notificationManager = (NotificationManager)this.GetSystemService(Context.NotificationService);
            // One region set by UUID only, with no major or minor, so any beacon with that UUID
            // counts as inside it.
            _region = new BeaconRegion("rid", "B9407F30-F5F8-466E-AFF9-25556B57FE6D");
            regionsToMonitor.Add(_region);
            _beaconManager = new BeaconManager(this);
            Console.WriteLine("Region: " + _region.ToString());
            Console.WriteLine("ID: " + _region.Identifier.ToString());
            // TimeUnit.Seconds.ToMillis(5) gives 5000, the background scan period in milliseconds.
            _beaconManager.SetBackgroundScanPeriod(TimeUnit.Seconds.ToMillis(5),10);
            // The name is read again at each entry. A null name still formats, giving "Welcome
            // You are close to a beacon."
            _beaconManager.BeaconEnteredRegion += (sender,e) =>
            {
                Log.Wtf(TAG, "onEnteredRegion: " + e.Region.Identifier);
                username = MainActivity.getname();
                string message = string.Format("Welcome {0} You are close to a beacon.",username);
                PostNotification(message);
            };
            // The fixed thank-you replaces any welcome still shown, because both use one
            // notification id.
            _beaconManager.BeaconExitedRegion += (sender, e) =>
            {
                Log.Wtf(TAG, "onEnteredRegion: " + e.Region.Identifier);
                var message = "Exited Region: Thank you for visiting.";
                PostNotification(message);
                
            };
            Estimote.EnableDebugLogging(true);
        }


        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Console.WriteLine("SimpleService", "SimpleService started");

            MonitorBeacons();

            // Sticky: if the system kills the service it may recreate it and call OnStartCommand
            // again with a null intent, which this method never reads.
            return StartCommandResult.Sticky;
        }

        /// <summary>
        /// Returns at once. The work item sleeps 45 000 ms on a thread-pool thread, then clears any
        /// beacon notification and connects with this service as the ready callback.
        /// </summary>
        public void MonitorBeacons()
        {

            ThreadPool.QueueUserWorkItem(
            state => {
                Thread.Sleep(45000);
                // A service stopped during the wait does not connect.
                if (destroyed) return;
                _notificationManager.Cancel(NOTIFICATION_ID);
                _beaconManager.Connect(this);
            });


        }
        /// <summary>
        /// Runs after Connect reports the manager ready, and starts monitoring each region in
        /// regionsToMonitor.
        /// </summary>
        public void OnServiceReady()
        {
            foreach (var region1 in regionsToMonitor)
            {
                _beaconManager.StartMonitoring(region1);
            }
        }

        /// <summary>
        /// The flag is set first, so a work item still sleeping in MonitorBeacons skips its
        /// Connect. Then the notification is removed and the manager is disconnected.
        /// </summary>
        public override void OnDestroy()
        {
            destroyed = true;
            _notificationManager.Cancel(NOTIFICATION_ID);
            _beaconManager.Disconnect();

            base.OnDestroy();
        }

        /// <summary>
        /// Shows one high-priority notification with message as both its short and expanded text,
        /// cancelled on tap. The branches differ in how the accent color and large icon are set for
        /// the running Android version.
        /// </summary>
        private void PostNotification(string message)
        {
            // A tap brings back the app's main screen, which started this service.
            var resultIntent = new Intent(this, typeof(MainActivity));
            // With ClearTop and SingleTop, if MainActivity is already in the task, the activities
            // above it close and that instance gets the intent.
            resultIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            // Request code 0 with UpdateCurrent reuses the pending intent from any earlier
            // notification and refreshes its extras.
            var resultPendingIntent = PendingIntent.GetActivities(
                    this, 0,
                    new Intent[] { resultIntent },
                    PendingIntentFlags.UpdateCurrent);
            // API 23 and up: the color comes from Context.GetColor, which exists only from that
            // level.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                Notification notification = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.MooticoNotification)
                .SetContentTitle("Moot Beacon Proximity")
                    .SetColor(this.GetColor(Resource.Color.colorPrimary))
                    .SetContentText(message)
                    .SetStyle(new Notification.BigTextStyle().BigText(message))
                    .SetAutoCancel(true)
                .SetContentIntent(resultPendingIntent)
                .SetPriority((int)NotificationPriority.High).SetShowWhen(true)
                .SetWhen(Java.Lang.JavaSystem.CurrentTimeMillis())
                .SetVibrate(new long[] { 100, 200, 300 })
                .SetLights(Color.Blue, 300, 100).Build();

                notification.Defaults |= NotificationDefaults.Sound;
                notification.Defaults |= NotificationDefaults.Vibrate;
                notification.Defaults |= NotificationDefaults.Lights;
                _notificationManager.Notify(NOTIFICATION_ID, notification);
            } else if((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                // API 21 and 22: SetColor exists, but Context.GetColor does not yet, so the color
                // is read through Resources.GetColor.
                Notification notification = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.MooticoNotification)
                .SetColor((int)Resources.GetColor(Resource.Color.colorPrimary))
                .SetContentTitle("Moot Beacon Proximity")
                    .SetContentText(message)
                    .SetStyle(new Notification.BigTextStyle().BigText(message))
                    .SetAutoCancel(true)
                .SetContentIntent(resultPendingIntent)
                .SetPriority((int)NotificationPriority.High).SetShowWhen(true)
                .SetWhen(Java.Lang.JavaSystem.CurrentTimeMillis())
                .SetVibrate(new long[] { 100, 200, 300 })
                .SetLights(Color.Blue, 300, 100).Build();

                notification.Defaults |= NotificationDefaults.Sound;
                notification.Defaults |= NotificationDefaults.Vibrate;
                notification.Defaults |= NotificationDefaults.Lights;
                _notificationManager.Notify(NOTIFICATION_ID, notification);
            } else if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
            {
                // API 19 and 20: no accent color is set, and a large icon is decoded from the same
                // drawable as the small one.
                Notification notification = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.MooticoNotification)
                .SetLargeIcon(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.MooticoNotification))
                .SetContentTitle("Moot Beacon Proximity")
                    .SetContentText(message)
                    .SetStyle(new Notification.BigTextStyle().BigText(message))
                    .SetAutoCancel(true)
                .SetContentIntent(resultPendingIntent)
                .SetPriority((int)NotificationPriority.High)
                .SetShowWhen(true)
                .SetWhen(Java.Lang.JavaSystem.CurrentTimeMillis())
                .SetVibrate(new long[] { 100, 200, 300 })
                .SetLights(Color.Blue, 300, 100).Build();

                notification.Defaults |= NotificationDefaults.Sound;
                notification.Defaults |= NotificationDefaults.Vibrate;
                notification.Defaults |= NotificationDefaults.Lights;
                _notificationManager.Notify(NOTIFICATION_ID, notification);
            } else
            {
                Notification notification = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.MooticoNotification)
                .SetContentTitle("Moot Beacon Proximity")
                    .SetContentText(message)
                    .SetStyle(new Notification.BigTextStyle().BigText(message))
                    .SetAutoCancel(true)
                .SetContentIntent(resultPendingIntent)
                .SetPriority((int)NotificationPriority.High).SetShowWhen(true)
                .SetWhen(Java.Lang.JavaSystem.CurrentTimeMillis())
                .SetVibrate(new long[] { 100, 200, 300 })
                .SetLights(Color.Blue, 300, 100).Build();

                notification.Defaults |= NotificationDefaults.Sound;
                notification.Defaults |= NotificationDefaults.Vibrate;
                notification.Defaults |= NotificationDefaults.Lights;
                _notificationManager.Notify(NOTIFICATION_ID, notification);
            }
            
        }
        /// <summary>
        /// Returning null means clients cannot bind; the service runs only through start requests.
        /// </summary>
        public override Android.OS.IBinder OnBind(Intent intent)
        {
            return null;
        }
    }
}
