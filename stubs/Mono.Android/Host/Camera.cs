// Stand-in of the device's camera app and media scanner. The camera takes
// MediaStore.ActionImageCapture: it "takes" a placeholder photo (a JPEG of a receipt-like white
// page with grey lines), writes it to the intent's ExtraOutput (a FileProvider content URI or a
// file URI) and answers Result.Ok to the activity that asked for a result. The media scanner
// takes Intent.ActionMediaScannerScanFile broadcasts. Both show on the screen text.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Provider;

namespace Android.Host
{
    static class Camera
    {
        const int PhotoWidth = 640, PhotoHeight = 480;

        // Installed when the host's assembly loads, before any device starts.
#pragma warning disable CA2255
        [ModuleInitializer]
#pragma warning restore CA2255
        internal static void Install()
        {
            Device.SystemApps[MediaStore.ActionImageCapture] = "Camera";
            Device.SystemHandlers.Add(TakePicture);
        }

        static bool TakePicture(Context from, Intent intent, int requestCode)
        {
            if (intent.Action != MediaStore.ActionImageCapture) return false;
            var output = intent.Extras.Get(MediaStore.ExtraOutput) as Android.Net.Uri;
            var path = Android.Support.V4.Content.FileProvider.PathOf(output)
                ?? (output?.Scheme == "file" ? output.ToString().Substring("file://".Length) : null);
            var result = Result.Canceled;
            if (path == null)
                Device.System.Add("camera: no output to save the photo to");
            else
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                using (var file = File.Create(path))
                    Placeholder().Compress(Bitmap.CompressFormat.Jpeg, 90, file);
                Device.System.Add($"camera: photo {PhotoWidth}x{PhotoHeight} saved to {output}");
                result = Result.Ok;
            }
            if (requestCode >= 0 && from is Activity caller)
                Device.Ui.Enqueue(() => { if (Device.Stack.Contains(caller)) caller.DeliverResult(requestCode, result, null); });
            return true;
        }

        /// <summary>A white page with rows of grey "print", as a photo of a receipt might look.</summary>
        static Bitmap Placeholder()
        {
            var rgb = new byte[PhotoWidth * PhotoHeight * 3];
            int left = PhotoWidth / 4, right = PhotoWidth * 3 / 4, top = PhotoHeight / 16, bottom = PhotoHeight * 15 / 16;
            for (int y = 0; y < PhotoHeight; y++)
                for (int x = 0; x < PhotoWidth; x++)
                {
                    bool paper = x > left && x < right && y > top && y < bottom;
                    bool print = paper && (y / 8) % 3 == 1 && x > left + 16 && x < left + 16 + (y * 37 % (right - left - 32));
                    byte v = print ? (byte)70 : paper ? (byte)245 : (byte)120;
                    int i = (y * PhotoWidth + x) * 3;
                    rgb[i] = rgb[i + 1] = rgb[i + 2] = v;
                }
            return new Bitmap(PhotoWidth, PhotoHeight, rgb);
        }
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
    }

    public abstract partial class Context
    {
        /// <summary>A broadcast to the system: the media scanner takes its scan-file requests.</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            if (intent.Action == Intent.ActionMediaScannerScanFile)
                Device.Ui.Invoke(() => Device.System.Add("media scanner: " + intent.Data));
        }
    }
}

namespace Android.Net
{
    public partial class Uri
    {
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.Path);
    }
}
