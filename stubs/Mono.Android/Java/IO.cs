// Stand-in of Java.IO.File: a path on the device's storage (a folder of this machine).
namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }

        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }

        public string Path { get; }

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        /// <summary>Makes the folder and its missing parents; false when it already was or cannot be made.</summary>
        public bool Mkdirs()
        {
            if (Exists()) return false;
            try { System.IO.Directory.CreateDirectory(Path); return true; }
            catch (System.Exception) { return false; }
        }
    }
}
