// Stand-in of Android.OS.Environment: the device's shared storage. Each device (Device.Start) gets
// a fresh, empty storage folder under this machine's temporary folder, removed when the next
// device starts or the process ends.
using System.IO;
using Android.Host;

namespace Android.OS
{
    public partial class Environment : Java.Lang.Object
    {
        public const string DirectoryPictures = "Pictures";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(new Java.IO.File(Device.ExternalStorage), type);
    }
}

namespace Android.Host
{
    public static partial class Device
    {
        static readonly object storageGate = new object();
        static UiLooper storageOwner;
        static string storageRoot;

        /// <summary>The folder that stands for this device's shared storage (/storage/emulated/0).</summary>
        public static string ExternalStorage
        {
            get
            {
                lock (storageGate)
                {
                    if (storageRoot == null || storageOwner != Ui)
                    {
                        if (storageRoot == null) global::System.AppDomain.CurrentDomain.ProcessExit += (s, e) => DeleteStorage();
                        DeleteStorage();
                        storageOwner = Ui;
                        storageRoot = Path.Combine(Path.GetTempPath(), "daltaren-device-" + global::System.Guid.NewGuid().ToString("N"));
                    }
                    var sdcard = Path.Combine(storageRoot, "storage", "emulated", "0");
                    Directory.CreateDirectory(sdcard);
                    return sdcard;
                }
            }
        }

        static void DeleteStorage()
        {
            lock (storageGate)
                if (storageRoot != null) try { Directory.Delete(storageRoot, true); } catch (IOException) { }
        }
    }
}
