// Stand-in of Android's runtime permissions: ActivityCompat.RequestPermissions asks the user
// through a system prompt (Host/Prompt) for the permissions not granted yet, then calls the
// activity's OnRequestPermissionsResult on the UI thread. A permission the manifest does not
// declare is denied without a prompt; a granted one stays granted for the life of the device.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Host;

namespace Android.Support.V4.App
{
    public partial class ActivityCompat : Java.Lang.Object
    {
        static readonly object gate = new object();
        static UiLooper grantsOwner;
        static HashSet<string> grants = new HashSet<string>();

        static HashSet<string> Granted
        {
            get
            {
                lock (gate)
                {
                    if (grantsOwner != Device.Ui) { grantsOwner = Device.Ui; grants = new HashSet<string>(); }
                    return grants;
                }
            }
        }

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            void Deliver() => activity.OnRequestPermissionsResult(requestCode, permissions,
                permissions.Select(p => Granted.Contains(p) ? Permission.Granted : Permission.Denied).ToArray());

            var ask = permissions.Where(p => !Granted.Contains(p) && AppManifest.UsesPermission(p)).ToList();
            if (ask.Count == 0)
            {
                Device.Ui.Enqueue(Deliver);
                return;
            }
            new Prompt(activity, "Allow " + AppManifest.Label + " to " + string.Join(" and ", ask.Select(Describe).Distinct()) + "?", allow =>
            {
                if (allow) foreach (var p in ask) Granted.Add(p);
                Deliver();
                return allow ? Result.Ok : Result.Canceled;
            }, -1).Show();
        }

        /// <summary>What the system's prompt says a permission lets the app do.</summary>
        static string Describe(string permission)
        {
            switch (permission)
            {
                case Android.Manifest.Permission.WriteExternalStorage:
                    return "access photos, media, and files on your device";
                default:
                    return "use " + permission;
            }
        }
    }
}

namespace Android.App
{
    public partial class Activity
    {
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults) { }
    }
}

namespace Android
{
    public sealed partial class Manifest
    {
        public static partial class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
