// Stand-in of Android notifications: a Notification.Builder builds a notice; the notification
// manager of the device keeps the notices by id (Notify replaces one with the same id, Cancel
// removes it) and shows them on the screen text.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Host;

namespace Android.App
{
    [Flags]
    public enum NotificationDefaults { Sound = 1, Vibrate = 2, Lights = 4, All = -1 }

    public enum NotificationPriority { Min = -2, Low = -1, Default = 0, High = 1, Max = 2 }

    [Flags]
    public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728 }

    public sealed partial class PendingIntent : Java.Lang.Object
    {
        /// <summary>The activities the notice starts when the user opens it.</summary>
        readonly Intent[] intents;
        PendingIntent(Intent[] intents) { this.intents = intents; }

        /// <summary>
        /// Here the context, requestCode and flags are ignored and a new PendingIntent is always
        /// made. On Android those values decide whether an existing pending intent is reused,
        /// updated or replaced, and NoCreate can give null.
        /// </summary>
        public static PendingIntent GetActivities(Context context, int requestCode, Intent[] intents, PendingIntentFlags flags) => new PendingIntent(intents);
    }

    public partial class Notification : Java.Lang.Object
    {
        public string ContentTitle { get; private set; }
        public string ContentText { get; private set; }
        public NotificationDefaults Defaults { get; set; }

        public partial class Style : Java.Lang.Object { }

        public partial class BigTextStyle : Style
        {
            string text;
            public BigTextStyle BigText(string cs) { text = cs; return this; }
        }

        public partial class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }

            int smallIcon, color, priority;
            Android.Graphics.Bitmap largeIcon;
            Style style;
            bool autoCancel, showWhen;
            PendingIntent contentIntent;
            long when;
            long[] vibrate;
            (int Argb, int OnMs, int OffMs) lights;

            public Builder SetSmallIcon(int icon) { smallIcon = icon; return this; }
            public Builder SetLargeIcon(Android.Graphics.Bitmap icon) { largeIcon = icon; return this; }
            public Builder SetContentTitle(string title) { n.ContentTitle = title; return this; }
            public Builder SetContentText(string text) { n.ContentText = text; return this; }
            public Builder SetColor(int argb) { color = argb; return this; }
            public Builder SetStyle(Style style) { this.style = style; return this; }
            public Builder SetAutoCancel(bool autoCancel) { this.autoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { contentIntent = intent; return this; }
            public Builder SetPriority(int pri) { priority = pri; return this; }
            public Builder SetShowWhen(bool show) { showWhen = show; return this; }
            public Builder SetWhen(long when) { this.when = when; return this; }
            public Builder SetVibrate(long[] pattern) { vibrate = pattern; return this; }
            public Builder SetLights(int argb, int onMs, int offMs) { lights = (argb, onMs, offMs); return this; }
            /// <summary>
            /// Build hands back a notification that holds only the title and text. The icons,
            /// colour, style, auto-cancel, content intent, priority, time, vibration and lights are
            /// kept in the builder and dropped. Android's build puts them into the notification.
            /// </summary>
            public Notification Build() => n;
        }
    }

    public sealed partial class NotificationManager : Java.Lang.Object
    {
        readonly SortedDictionary<int, Notification> notices = new SortedDictionary<int, Notification>();
        NotificationManager() { }

        static UiLooper of;
        static NotificationManager current;

        /// <summary>The notification manager of the device running now.</summary>
        internal static NotificationManager Current
        {
            get
            {
                lock (typeof(NotificationManager))
                {
                    if (of != Device.Ui) { current = new NotificationManager(); of = Device.Ui; }
                    return current;
                }
            }
        }

        public void Notify(int id, Notification notification) { lock (notices) notices[id] = notification; }

        public void Cancel(int id) { lock (notices) notices.Remove(id); }

        internal void Describe(StringBuilder sb)
        {
            lock (notices)
                foreach (var n in notices)
                    sb.AppendLine("notification " + n.Key + ": " + n.Value.ContentTitle + ": " + n.Value.ContentText);
        }
    }
}

namespace Android.Host
{
    public static partial class Device
    {
        static partial void DescribeMore(StringBuilder sb) => Android.App.NotificationManager.Current.Describe(sb);
    }
}
