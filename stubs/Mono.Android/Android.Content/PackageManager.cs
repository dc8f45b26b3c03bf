// Stand-in of Android.Content.PM.PackageManager: which activities can take an intent, the app's
// own (an intent that names one) or the system stand-ins' (by action, see Device.SystemApps).
using System.Collections.Generic;
using Android.Host;

namespace Android.Content.PM
{
    public enum PackageInfoFlags { MatchDefaultOnly = 65536 }

    public partial class PackageManager : Java.Lang.Object
    {
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var found = new List<ResolveInfo>();
            if (intent.Component != null) found.Add(new ResolveInfo());
            else if (intent.Action != null && Device.SystemApps.TryGetValue(intent.Action, out _)) found.Add(new ResolveInfo());
            return found;
        }
    }

    public partial class ResolveInfo : Java.Lang.Object { }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public virtual Android.Content.PM.PackageManager PackageManager => new Android.Content.PM.PackageManager();
    }
}

namespace Android.Host
{
    public static partial class Device
    {
        /// <summary>The system stand-ins' activities by the intent action each takes (e.g. the camera's).</summary>
        public static readonly Dictionary<string, string> SystemApps = new Dictionary<string, string>();
    }
}
