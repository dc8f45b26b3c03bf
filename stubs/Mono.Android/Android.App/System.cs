// Stand-in of the system services the app asks for: connectivity (the device's network switch)
// and the email pattern of Android.Util.
using System;
using System.Text.RegularExpressions;
using Android.Content;

namespace Android.Host
{
    public static partial class Device
    {
        internal static Java.Lang.Object SystemService(string name, Context context)
        {
            switch (name)
            {
                case Context.ConnectivityService: return new Android.Net.ConnectivityManager();
                case Context.LayoutInflaterService: return new Android.Views.LayoutInflater(context);
                case Context.NotificationService: return Android.App.NotificationManager.Current;
            }
            return MoreServices(name, context);
        }

        static Java.Lang.Object MoreServices(string name, Context context)
        {
            Java.Lang.Object service = null;
            MoreService(name, context, ref service);
            return service;
        }

        static partial void MoreService(string name, Context context, ref Java.Lang.Object service);
    }
}

namespace Android.Net
{
    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public partial class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The device has one network, Wi-Fi, connected while the network switch is on.</summary>
        public NetworkInfo[] GetAllNetworkInfo() => new[] { new NetworkInfo(ConnectivityType.Wifi, Android.Host.Device.Network) };

    }

    public partial class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type, bool connected) { Type = type; IsConnected = connected; }
        public ConnectivityType Type { get; }
        public bool IsConnected { get; }
    }
}

namespace Android.Util
{
    public static partial class Patterns
    {
        public static readonly Java.Util.Regex.Pattern EmailAddress = Java.Util.Regex.Pattern.Compile(
            "[a-zA-Z0-9\\+\\._%\\-\\+]{1,256}\\@[a-zA-Z0-9][a-zA-Z0-9\\-]{0,64}(\\.[a-zA-Z0-9][a-zA-Z0-9\\-]{0,25})+");
    }

    public static partial class Log
    {
        /// <summary>
        /// These Log methods write to the console (Error to standard error) and always return 0.
        /// Android's Log methods write to logcat and return the number of bytes written.
        /// </summary>
        public static int Debug(string tag, string msg) { Console.WriteLine(tag + ": " + msg); return 0; }
        public static int Info(string tag, string msg) { Console.WriteLine(tag + ": " + msg); return 0; }
        public static int Error(string tag, string msg) { Console.Error.WriteLine(tag + ": " + msg); return 0; }
    }
}

namespace Java.Util.Regex
{
    public sealed partial class Pattern : Java.Lang.Object
    {
        System.Text.RegularExpressions.Regex regex;
        /// <summary>
        /// The expression is compiled by .NET's Regex, not Java's engine, so Java-only syntax such
        /// as possessive quantifiers throws or behaves differently here.
        /// </summary>
        public static Pattern Compile(string regex) => new Pattern { regex = new System.Text.RegularExpressions.Regex(regex) };
        public Matcher Matcher(string input) => new Matcher(regex, input);
    }

    public sealed partial class Matcher : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex regex; readonly string input;
        internal Matcher(System.Text.RegularExpressions.Regex regex, string input) { this.regex = regex; this.input = input; }
        /// <summary>True when the whole input matches.</summary>
        public bool Matches() => System.Text.RegularExpressions.Regex.IsMatch(input, "^(?:" + regex + ")$");
    }
}

namespace Android
{
    public static partial class Resource
    {
        public static partial class Id
        {
            public const int Home = 16908332;
        }
    }
}
