// Stand-in of Android.OS: Bundle, Handler (bound to the looper it is made on), Build.
using System;
using System.Collections.Generic;
using Android.Host;

namespace Android.OS
{
    public partial class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        internal void Put(string key, object value) => map[key] = value;
        internal object Get(string key) => map.TryGetValue(key, out var v) ? v : null;

        public bool ContainsKey(string key) => map.ContainsKey(key);
        public void PutString(string key, string value) => Put(key, value);
        public string GetString(string key) => Get(key) as string;
        public string GetString(string key, string defaultValue) => Get(key) as string ?? defaultValue;
        public int GetInt(string key) => Get(key) is int i ? i : 0;
        public int GetInt(string key, int defaultValue) => Get(key) is int i ? i : defaultValue;
    }

    public partial class Handler : Java.Lang.Object
    {
        readonly UiLooper looper;

        /// <summary>Binds to the looper of the thread it is made on (the UI thread's).</summary>
        public Handler()
        {
            // Only the UI thread has a looper here, so any other thread throws.
            looper = Device.Ui.IsCurrent ? Device.Ui : throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
        }

        public bool Post(Action action) { looper.Enqueue(action); return true; }

        public bool PostDelayed(Action action, long delayMillis) { looper.EnqueueDelayed(action, delayMillis); return true; }
    }

    public static partial class Build
    {
        public static partial class VERSION
        {
            /// <summary>
            /// Always API level 26, whatever the host.
            /// </summary>
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)26;
        }
    }

    public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26 }
}

namespace Java.Lang
{
    public partial class Throwable : Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
    }

    public partial class RuntimeException : Throwable
    {
        public RuntimeException(string message) : base(message) { }
    }

    public partial interface IRunnable : Android.Runtime.IJavaObject { void Run(); }

    public partial class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable(Action action) { this.action = action; }
        public void Run() => action();
    }
}

namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        readonly string text;
        protected Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
        /// <summary>
        /// Uses any ':' as the end of the scheme. Android gives null when a '/', '?' or '#' comes
        /// first.
        /// </summary>
        public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null;
    }
}
