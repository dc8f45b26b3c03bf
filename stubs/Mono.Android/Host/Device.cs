// Stand-in of the Android host: the device that runs one app. It keeps the activity stack, the
// windows (dialogs), toasts, snackbars, notices and what the system was asked to do, the device
// switches (network, Bluetooth, camera frame), the app's resources, and prints the screen text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;

namespace Android.Host
{
    public static partial class Device
    {
        public static UiLooper Ui { get; private set; }
        public static Assembly App { get; private set; }
        public static Application Application { get; private set; }
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<Dialog> Windows = new List<Dialog>();
        public static readonly List<(string Text, DateTime Until)> Toasts = new List<(string, DateTime)>();
        public static readonly List<(string Text, DateTime Until)> Snackbars = new List<(string, DateTime)>();
        /// <summary>What the system stand-ins were asked: browser, share chooser, camera, prompts.</summary>
        public static readonly List<string> System = new List<string>();
        public static readonly List<Exception> Crashes = new List<Exception>();

        public static bool Network = true;
        public static bool Bluetooth = true;
        /// <summary>What the camera sees: the text of a QR code held in front of it, or null.</summary>
        public static string CameraFrame;

        /// <summary>Starts a new device for the app's assembly: a fresh UI thread and state.</summary>
        public static void Start(Assembly app, string resourceDir = null)
        {
            Ui?.Quit();
            Stack.Clear(); Windows.Clear(); Toasts.Clear(); Snackbars.Clear(); System.Clear(); Crashes.Clear();
            Network = true; Bluetooth = true; CameraFrame = null; Location = null; AtHome = false;
            ResetState();
            App = app;
            AppResources.Load(app, resourceDir);
            Ui = new UiLooper();
            Ui.Invoke(() => { Application = new Application(); });
        }

        static partial void ResetState();

        public static void Crash(Exception e)
        {
            lock (Crashes) Crashes.Add(e);
            Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e);
        }

        public static Activity Top => Stack.Count == 0 ? null : Stack[Stack.Count - 1];

        /// <summary>The windows on the screen: those of the top activity (or of no activity), oldest first.</summary>
        public static IEnumerable<Dialog> Shown => Windows.Where(w => w.IsShowing && (w.Context == Top || !(w.Context is Activity))).ToList();

        /// <summary>Starts the activity marked MainLauncher.</summary>
        public static void Launch(Intent intent = null)
        {
            var type = App.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Ui.Invoke(() => StartActivity(Application, intent ?? new Intent(Application, type), -1));
        }

        /// <summary>Starts an activity of the app, or hands the intent to a system stand-in.</summary>
        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            if (intent.Component == null)
            {
                SystemIntent(from, intent, requestCode);
                return;
            }
            var below = Top;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Launch(intent, from as Activity, requestCode);
            below?.PerformPause();
            Stack.Add(activity);
            activity.PerformCreate();
            below?.PerformStop();
        }

        internal static void Finish(Activity activity)
        {
            int at = Stack.IndexOf(activity);
            if (at < 0) return;
            bool wasTop = at == Stack.Count - 1;
            Stack.RemoveAt(at);
            if (wasTop) activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            foreach (var w in Windows.Where(w => w.Context == activity).ToList()) Windows.Remove(w);
            if (activity.RequestCode >= 0 && activity.Caller != null && Stack.Contains(activity.Caller))
                activity.Caller.DeliverResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
            if (wasTop) Top?.PerformRestart();
        }

        /// <summary>An intent no activity of the app handles: the system stand-ins.</summary>
        static void SystemIntent(Context from, Intent intent, int requestCode)
        {
            var handler = SystemHandlers.FirstOrDefault(h => h(from, intent, requestCode));
            if (handler == null)
            {
                var data = intent.Data?.ToString();
                System.Add(intent.Action == Intent.ActionView ? "browser: " + data : "intent: " + intent.Action + " " + data);
            }
        }

        /// <summary>System stand-ins: each answers true when it took the intent.</summary>
        public static readonly List<Func<Context, Intent, int, bool>> SystemHandlers = new List<Func<Context, Intent, int, bool>>();

        public static void Toast(string text, int millis) { lock (Toasts) Toasts.Add((text, DateTime.UtcNow.AddMilliseconds(millis))); }

        public static void Snackbar(string text, int millis) { lock (Snackbars) Snackbars.Add((text, DateTime.UtcNow.AddMilliseconds(millis))); }

        /// <summary>The screen as text: read on the UI thread.</summary>
        public static string Screen() => Ui.Invoke(ScreenNow);

        static string ScreenNow()
        {
            var sb = new StringBuilder();
            var top = Top;
            if (top == null || AtHome) sb.AppendLine("(home screen)");
            else
            {
                sb.AppendLine("== " + top.GetType().Name + ": " + top.ScreenTitle);
                if (!string.IsNullOrEmpty(top.ScreenSubtitle)) sb.AppendLine("   " + top.ScreenSubtitle);
                if (top.ContentView != null) ViewTree.Describe(top.ContentView, sb, 1);
                var menu = (top.OptionsMenu as Android.Views.Menu)?.VisibleItems().ToList();
                if (menu != null && menu.Count > 0)
                    sb.AppendLine("menu: " + string.Join("  ", menu.Select(i => $"[{AppResources.IdName(i.ItemId)}] {i.TitleText}")));
            }
            foreach (var w in Shown) w.Describe(sb);
            var now = DateTime.UtcNow;
            lock (Toasts) foreach (var t in Toasts.Where(t => t.Until > now)) sb.AppendLine("toast: " + t.Text);
            lock (Snackbars) foreach (var t in Snackbars.Where(t => t.Until > now)) sb.AppendLine("snackbar: " + t.Text);
            DescribeMore(sb);
            foreach (var s in System) sb.AppendLine("system: " + s);
            return sb.ToString();
        }

        static partial void DescribeMore(StringBuilder sb);
    }
}
