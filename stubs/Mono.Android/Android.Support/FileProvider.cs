// Stand-in of the support library's FileProvider: a content:// URI for a file on the device's
// shared storage, under an authority the app's manifest declares (else it throws, as Android's
// does). The host resolves such a URI back to the file (for the camera that writes to it).
using System;
using System.IO;
using Android.Content;
using Android.Host;

namespace Android.Support.V4.Content
{
    public partial class FileProvider : Java.Lang.Object
    {
        const string Root = "external_files";

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            if (!AppManifest.HasProvider(authority))
                throw new Java.Lang.IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);
            var relative = Path.GetRelativePath(Device.ExternalStorage, Path.GetFullPath(file.Path));
            if (relative.StartsWith("..") || Path.IsPathRooted(relative))
                throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + file.Path);
            return Android.Net.Uri.Parse("content://" + authority + "/" + Root + "/" + relative.Replace(Path.DirectorySeparatorChar, '/'));
        }

        /// <summary>The file a content URI of a declared provider stands for, or null.</summary>
        internal static string PathOf(Android.Net.Uri uri)
        {
            var text = uri?.ToString();
            if (text == null || !text.StartsWith("content://")) return null;
            var parts = text.Substring("content://".Length).Split('/', 3);
            if (parts.Length < 3 || parts[1] != Root || !AppManifest.HasProvider(parts[0])) return null;
            return Path.Combine(Device.ExternalStorage, parts[2].Replace('/', Path.DirectorySeparatorChar));
        }
    }
}

namespace Java.Lang
{
    public partial class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }
}
