// Stand-in of Android.App: Application, Activity and its lifecycle as the host drives it.
using System;
using System.Reflection;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Label { get; set; }
        public bool Enabled { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public partial class Application : ContextWrapper
    {
        /// <summary>The application's context.</summary>
        public static Context Context => Device.Application;
    }

    public partial class ContextThemeWrapper : ContextWrapper { }

    public partial class Activity : ContextThemeWrapper
    {
        string title;
        bool finishing;

        public Activity()
        {
            title = GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
        }

        public Intent Intent { get; set; }
        internal Activity Caller { get; private set; }
        internal int RequestCode { get; private set; } = -1;
        internal Result ResultCode { get; private set; } = Result.Canceled;
        internal Intent ResultData { get; private set; }
        public View ContentView { get; private set; }
        public IMenu OptionsMenu { get; private set; }
        public virtual Activity Parent => null;

        internal void Launch(Intent intent, Activity caller, int requestCode)
        {
            Intent = intent;
            Caller = caller;
            RequestCode = requestCode;
        }

        public string Title
        {
            get => title;
            set { title = value; OnTitleChanged(value); }
        }

        protected virtual void OnTitleChanged(string newTitle) { }

        internal virtual string ScreenTitle => title;
        internal virtual string ScreenSubtitle => null;

        public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public virtual void SetContentView(View view) { ContentView = view; }

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public View FindViewById(int id) => ContentView?.FindViewById<View>(id);

        public void RunOnUiThread(Action action)
        {
            if (Device.Ui.IsCurrent) action();
            else Device.Ui.Enqueue(action);
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode)
            => Device.Ui.Invoke(() => Device.StartActivity(this, intent, requestCode));

        public void SetResult(Result resultCode) { ResultCode = resultCode; }

        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        /// <summary>Closes the activity once the current work of the UI thread is done.</summary>
        public virtual void Finish()
        {
            finishing = true;
            Device.Ui.Enqueue(() => Device.Finish(this));
        }

        /// <summary>
        /// The animations are ignored in this stub, unlike Android, which uses them for the
        /// transition into the next activity.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        public virtual void OnBackPressed() => Finish();

        public void InvalidateOptionsMenu()
        {
            var menu = new Menu(this);
            if (OnCreateOptionsMenu(menu)) { OnPrepareOptionsMenu(menu); OptionsMenu = menu; }
            else OptionsMenu = null;
        }

        /// <summary>
        /// Overrides need not call these base methods in this stub, unlike Android, which throws
        /// SuperNotCalledException when a lifecycle override such as OnCreate skips the base call.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        internal void PerformCreate()
        {
            // The saved state is always null in this stub, unlike Android, which passes the saved
            // Bundle when the activity is re-created.
            OnCreate(null);
            OnStart();
            OnResume();
            DispatchResume();
            if (!finishing) InvalidateOptionsMenu();
        }

        /// <summary>After the activity's OnResume: its fragments resume too.</summary>
        internal virtual void DispatchResume() { }

        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
        internal void PerformRestart() { OnRestart(); OnStart(); OnResume(); DispatchResume(); }
        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>A menu item chosen by the user: the activity's handler.</summary>
        public bool SelectMenuItem(IMenuItem item) => OnOptionsItemSelected(item);
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
}
