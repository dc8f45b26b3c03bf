// Stand-in of Android.Content: Context, Intent, shared preferences. An intent starts the
// activity it names on the host; other intents go to the system stand-ins.
using System;
using System.Collections.Generic;
using Android.Host;
using Android.OS;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768 }

    public abstract partial class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => Device.Application;

        public virtual Res.Resources Resources => Res.Resources.Instance;

        public virtual Java.Lang.Object GetSystemService(string name) => Device.SystemService(name, this);

        /// <summary>
        /// The mode is ignored, and the preferences live only in memory under their name. On
        /// Android they are kept in a file in the app's data and outlast the process.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        public virtual void StartActivity(Intent intent) => Device.Ui.Invoke(() => Device.StartActivity(this, intent, -1));

        public string GetString(int resId) => AppResources.String(resId);

        /// <summary>
        /// The arguments are placed with .NET's string.Format, which fills {0}-style holes.
        /// Android's getString formats with Java's String.format and %s or %1$s, and such
        /// specifiers come back here unfilled.
        /// </summary>
        public string GetString(int resId, params Java.Lang.Object[] args) => string.Format(AppResources.String(resId), args);
    }

    public partial class ContextWrapper : Context { }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent() { }
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        /// <summary>The activity class the intent names, or null.</summary>
        public Type Component { get; set; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public Bundle Extras { get; private set; } = new Bundle();

        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }

        public Intent PutExtra(string name, string value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, long value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, double value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.Object value) { Extras.Put(name, value); return this; }

        public string GetStringExtra(string name) => Extras.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => Extras.Get(name) is int i ? i : defaultValue;
        public double GetDoubleExtra(string name, double defaultValue) => Extras.Get(name) is double d ? d : defaultValue;

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        bool Contains(string key);
        IDictionary<string, object> All { get; }
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        void Apply();
        bool Commit();
    }

    /// <summary>Shared preferences kept in memory for the life of the device.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> files = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public static SharedPreferences Get(string name)
        {
            lock (files)
            {
                if (!files.TryGetValue(name, out var p)) files[name] = p = new SharedPreferences();
                return p;
            }
        }

        internal static void Reset() { lock (files) files.Clear(); }

        public IDictionary<string, object> All { get { lock (map) return new Dictionary<string, object>(map); } }
        public bool Contains(string key) { lock (map) return map.ContainsKey(key); }
        public string GetString(string key, string defValue) { lock (map) return map.TryGetValue(key, out var v) ? (string)v : defValue; }
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly List<Action<Dictionary<string, object>>> edits = new List<Action<Dictionary<string, object>>>();
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            public ISharedPreferencesEditor PutString(string key, string value) { edits.Add(m => m[key] = value); return this; }
            public ISharedPreferencesEditor Remove(string key) { edits.Add(m => m.Remove(key)); return this; }
            public ISharedPreferencesEditor Clear() { edits.Add(m => m.Clear()); return this; }
            public void Apply() => Commit();
            /// <summary>
            /// Edits run in the order they were made, so a Clear after a PutString also removes
            /// that new value. Android's commit applies a clear before any of the editor's puts or
            /// removes, whatever the call order.
            /// </summary>
            public bool Commit() { lock (prefs.map) foreach (var e in edits) e(prefs.map); edits.Clear(); return true; }
        }
    }
}

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public string GetString(int id) => AppResources.String(id);

        public int GetColor(int id) => AppResources.Color(id);

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, KeyboardHidden = 32, ScreenSize = 1024, Keyboard = 16 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Host
{
    public static partial class Device
    {
        static partial void ResetState() => Android.Content.SharedPreferences.Reset();
    }
}
