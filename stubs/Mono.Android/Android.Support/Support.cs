// Stand-in of the Android Support and Design libraries as Xamarin binds them: AppCompatActivity
// with its action bar on a Toolbar, the support AlertDialog, DrawerLayout, NavigationView,
// CoordinatorLayout, Snackbar and ContextCompat.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    public partial class FragmentActivity : Android.App.Activity { }
}

namespace Android.Support.V4.Content
{
    public static partial class ContextCompat
    {
        /// <summary>
        /// The context argument is ignored and the colour comes from the app's resources alone,
        /// whereas ContextCompat.getColor resolves it through the given context.
        /// </summary>
        public static int GetColor(Context context, int id) => AppResources.Color(id);
    }
}

namespace Android.Support.V4.Util
{
    public partial class Pair : Java.Lang.Object
    {
        public Pair(Java.Lang.Object first, Java.Lang.Object second) { First = first; Second = second; }
        public Java.Lang.Object First { get; }
        public Java.Lang.Object Second { get; }
    }
}

namespace Android.Support.V7.App
{
    public partial class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
            if (toolbar != null) toolbar.Title = Title;
        }

        protected override void OnTitleChanged(string newTitle)
        {
            if (SupportActionBar != null) SupportActionBar.Title = newTitle;
        }

        internal override string ScreenTitle => SupportActionBar != null ? SupportActionBar.Title : base.ScreenTitle;
        internal override string ScreenSubtitle => SupportActionBar?.Subtitle;
    }

    /// <summary>The action bar a Toolbar stands for: title, subtitle and the up button.</summary>
    public partial class ActionBar : Java.Lang.Object
    {
        readonly Android.Support.V7.Widget.Toolbar toolbar;
        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar) { this.toolbar = toolbar; }

        public string Title { get => toolbar.Title; set => toolbar.Title = value; }
        public string Subtitle { get => toolbar.Subtitle; set => toolbar.Subtitle = value; }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => toolbar.UpButton = showHomeAsUp;
        /// <summary>
        /// Empty in this stub: the title stays shown, unlike Android, where passing false hides it.
        /// </summary>
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
        /// <summary>
        /// Empty in this stub, unlike Android, where it turns the home button on or off.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled) { }
    }

    public partial class AlertDialog : Android.App.AlertDialog
    {
        protected internal AlertDialog(Context context) : base(context) { }

        public new partial class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetIcon(int iconId) { dialog.SetIcon(iconId); return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetView(View view) { dialog.SetContentView(view); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)Android.Content.DialogButtonType.Positive, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)Android.Content.DialogButtonType.Negative, text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)Android.Content.DialogButtonType.Neutral, text, handler); return this; }
            /// <summary>
            /// Each call returns the same dialog the builder made up front, whereas Android's
            /// Builder.create makes a new dialog every time.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}

namespace Android.Support.V7.Widget
{
    /// <summary>A Toolbar keeps its title and subtitle as TextView children, as Android's does.</summary>
    public partial class Toolbar : ViewGroup
    {
        TextView title, subtitle;
        public Toolbar(Context context) : base(context) { }

        public bool UpButton { get; set; }

        public string Title
        {
            get => title?.Text;
            set { if (title == null) { title = new TextView(Context); AddView(title, 0); } title.Text = value; }
        }

        public string Subtitle
        {
            get => subtitle?.Text;
            set { if (subtitle == null) { subtitle = new TextView(Context); AddView(subtitle); } subtitle.Text = value; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    public partial class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }
        /// <summary>
        /// Empty in this stub, unlike Android, which closes every open drawer.
        /// </summary>
        public void CloseDrawers() { }
    }
}

namespace Android.Support.Design.Widget
{
    public partial class CoordinatorLayout : ViewGroup { public CoordinatorLayout(Context context) : base(context) { } }

    /// <summary>The drawer's menu, read from the layout's app:menu, whose items the user picks.</summary>
    public partial class NavigationView : FrameLayout
    {
        public NavigationView(Context context) : base(context) { }

        public IMenu Menu { get; } = new Android.Views.Menu(null);

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        internal override void Inflated(XElement e)
        {
            var menu = e.Attributes().FirstOrDefault(a => a.Name.LocalName == "menu")?.Value;
            if (menu != null) new MenuInflater(Context).Inflate(AppResources.Id("Menu", menu.Substring(menu.IndexOf('/') + 1)), Menu);
        }

        /// <summary>The user picking an item of the drawer.</summary>
        public void Select(IMenuItem item) => NavigationItemSelected?.Invoke(this, new NavigationItemSelectedEventArgs(true, item));

        internal override IEnumerable<string> Marks
        {
            get { foreach (var i in ((Android.Views.Menu)Menu).VisibleItems()) yield return $"item [{AppResources.IdName(i.ItemId)}] {i.TitleText}"; }
        }

        public partial class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem menuItem) { Handled = handled; MenuItem = menuItem; }
            public bool Handled { get; set; }
            public IMenuItem MenuItem { get; }
        }
    }

    public partial class Snackbar : Java.Lang.Object
    {
        public const int LengthShort = -1;
        public const int LengthLong = 0;
        string text;
        int duration;

        /// <summary>
        /// The view is ignored here, whereas Android looks up a parent for the bar from it.
        /// </summary>
        public static Snackbar Make(View view, string text, int duration) => new Snackbar { text = text, duration = duration };

        /// <summary>
        /// Only the short and long lengths are told apart here: every other duration, indefinite or
        /// a custom number of milliseconds, shows for 2750 ms. Android keeps an indefinite bar
        /// until it is dismissed and shows a custom one for that many milliseconds.
        /// </summary>
        public void Show() => Device.Snackbar(text, duration == LengthShort ? 1500 : 2750);
    }
}
