// Stand-in of Android.Views: View, ViewGroup, the layout inflater and menus. Views hold their
// plain state (id, tag, visibility, enabled, click handlers) and print themselves on the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.Host;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        /// <summary>
        /// Views start with id 0 here, which FindViewById never matches, while Android's default is
        /// NO_ID, -1.
        /// </summary>
        public virtual int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public IViewParent Parent { get; internal set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public event EventHandler Click;
        IOnClickListener clickListener;

        public void SetOnClickListener(IOnClickListener l) => clickListener = l;

        /// <summary>A user's tap: nothing when disabled; else the click handlers.</summary>
        public virtual bool PerformClick()
        {
            // A disabled view runs no handlers here, unlike Android's performClick, which calls
            // the click listener whether or not the view is enabled.
            if (!Enabled) return false;
            bool handled = false;
            if (Click != null) { Click(this, EventArgs.Empty); handled = true; }
            if (clickListener != null) { clickListener.OnClick(this); handled = true; }
            return handled;
        }

        public T FindViewById<T>(int id) where T : View => (T)Find(v => v.Id == id && id != 0);

        public View FindViewById(int id) => FindViewById<View>(id);

        /// <summary>
        /// Tags match when their ToString texts are equal, whereas Android compares them with
        /// equals.
        /// </summary>
        public T FindViewWithTag<T>(Java.Lang.Object tag) where T : View => (T)Find(v => v.Tag != null && v.Tag.ToString() == tag.ToString());

        internal virtual View Find(Func<View, bool> match) => match(this) ? this : null;

        /// <summary>The views below this one, in tree order, for the screen and the device's commands.</summary>
        public virtual IEnumerable<View> Children => Enumerable.Empty<View>();

        public virtual void SetBackgroundColor(Android.Graphics.Color color) { BackgroundColor = color; }
        public Android.Graphics.Color? BackgroundColor { get; private set; }
        /// <summary>
        /// Empty in this stub: the background is left as it was, unlike Android, which sets it to
        /// the resource.
        /// </summary>
        public virtual void SetBackgroundResource(int resid) { }

        /// <summary>
        /// A visible view with no parent counts as shown here, whereas Android's isShown is false
        /// for a view that is not attached to a window.
        /// </summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent as View)?.IsShown != false;

        /// <summary>The text this view shows on the screen, or null.</summary>
        internal virtual string ScreenText => null;

        /// <summary>Marks such as checked, error, image, disabled.</summary>
        internal virtual IEnumerable<string> Marks
        {
            get
            {
                if (!Enabled) yield return "disabled";
                if (BackgroundColor.HasValue) yield return "background " + BackgroundColor.Value;
            }
        }

        public partial interface IOnClickListener : Android.Runtime.IJavaObject
        {
            void OnClick(View v);
        }

        public partial interface IOnTouchListener : Android.Runtime.IJavaObject { }
    }

    public interface IViewParent : Android.Runtime.IJavaObject { }

    public partial class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public override IEnumerable<View> Children => children.ToList();

        /// <summary>
        /// A child that already has a parent is moved here, whereas Android throws
        /// IllegalStateException until it is removed from that parent.
        /// </summary>
        public virtual void AddView(View child)
        {
            (child.Parent as ViewGroup)?.RemoveView(child);
            children.Add(child);
            child.Parent = this;
        }

        /// <summary>
        /// An index past the end is clamped to the end here, whereas Android throws
        /// IndexOutOfBoundsException.
        /// </summary>
        public virtual void AddView(View child, int index) { AddView(child); children.Remove(child); children.Insert(Math.Min(index < 0 ? children.Count : index, children.Count), child); }

        public virtual void RemoveView(View child) { if (children.Remove(child)) child.Parent = null; }

        internal override View Find(Func<View, bool> match)
        {
            if (match(this)) return this;
            foreach (var c in Children)
            {
                var f = c.Find(match);
                if (f != null) return f;
            }
            return null;
        }
    }

    /// <summary>Makes views from the app's layout files.</summary>
    public partial class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        public LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public Context Context => context;

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(AppResources.Xml("Layout", resource));
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }

        View Build(XElement e)
        {
            if (e.Name.LocalName == "include")
            {
                var layout = (string)e.Attribute("layout");
                var included = Build(AppResources.Xml("Layout", AppResources.Id("Layout", layout.Substring(layout.IndexOf('/') + 1))));
                var includeId = AppResources.RefId((string)e.Attribute(AppResources.AndroidNs + "id"));
                if (includeId != 0) included.Id = includeId;
                return included;
            }
            if (e.Name.LocalName == "fragment") return BuildFragment(e);
            // A merge element always throws here, whereas Android inflates its children into the
            // root when one is given and attachToRoot is true.
            if (e.Name.LocalName == "merge") throw new NotSupportedException(e.Name.LocalName);
            var type = ViewTree.TypeOf(e.Name.LocalName);
            var view = (View)Activator.CreateInstance(type, context);
            view.Id = AppResources.RefId((string)e.Attribute(AppResources.AndroidNs + "id"));
            var tag = (string)e.Attribute(AppResources.AndroidNs + "tag");
            if (tag != null) view.Tag = AppResources.Text(tag);
            switch ((string)e.Attribute(AppResources.AndroidNs + "visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
            }
            view.Inflated(e);
            if (view is ViewGroup group)
                foreach (var child in e.Elements()) group.AddView(Build(child));
            return view;
        }
    }

    public partial class View
    {
        /// <summary>Reads the attributes of a layout element that this view type knows.</summary>
        internal virtual void Inflated(XElement e) { }
    }

    public partial interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem FindItem(int id);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        int Size();
        IMenuItem GetItem(int index);
        void Clear();
    }

    public partial interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }
        IMenuItem SetChecked(bool @checked);
        bool IsChecked { get; }
        IMenuItem SetVisible(bool visible);
        bool IsVisible { get; }
        IMenuItem SetTitle(string title);
        string TitleText { get; }
    }

    public partial class Menu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> items = new List<IMenuItem>();
        public Menu(Context context) { }
        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);
        /// <summary>
        /// The group id and order are ignored, so items stay in the order they were added, unlike
        /// Android, which sorts them by order.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new MenuItem(itemId, title); items.Add(i); return i; }
        public int Size() => items.Count;
        public IMenuItem GetItem(int index) => items[index];
        public void Clear() => items.Clear();
        public IEnumerable<IMenuItem> VisibleItems() => items.Where(i => i.IsVisible);
    }

    public partial class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title) { ItemId = id; TitleText = title; }
        public int ItemId { get; }
        public string TitleText { get; private set; }
        public bool IsChecked { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetTitle(string title) { TitleText = title; return this; }
    }

    public partial class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context) { }

        /// <summary>Adds the items of menu/NAME.xml (items inside groups too).</summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var item in AppResources.Xml("Menu", menuRes).Descendants().Where(x => x.Name.LocalName == "item"))
            {
                // Only id, title and visible are read from each item, so attributes such as
                // checkable, icon and orderInCategory have no effect here.
                var i = menu.Add(0, AppResources.RefId((string)item.Attribute(AppResources.AndroidNs + "id")), 0,
                    AppResources.Text((string)item.Attribute(AppResources.AndroidNs + "title")));
                if ((string)item.Attribute(AppResources.AndroidNs + "visible") == "false") i.SetVisible(false);
            }
        }
    }
}

namespace Android.Host
{
    using Android.Views;

    /// <summary>The host's view helpers: layout element types and the screen text of a tree.</summary>
    public static class ViewTree
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>A short name is android.widget's or android.view's; others are full names.</summary>
        public static Type TypeOf(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out var t)) return t;
                t = name.Contains('.')
                    ? JNIFind(name) ?? JNIFind(string.Join(".", name.Split('.').Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1))))
                    : JNIFind("Android.Widget." + name) ?? JNIFind("Android.Views." + name);
                return types[name] = t ?? throw new InvalidOperationException("no view type " + name);
            }
        }

        static Type JNIFind(string name) => Android.Runtime.JNIEnv.FindType(name);

        public static void Describe(View view, StringBuilder sb, int depth)
        {
            if (view.Visibility == ViewStates.Gone) return;
            if (view.Visibility == ViewStates.Visible)
            {
                var id = view.Id == 0 ? null : AppResources.IdName(view.Id);
                var text = view.ScreenText;
                var marks = view.Marks.ToList();
                if (id != null || text != null || marks.Count > 0)
                {
                    sb.Append(' ', depth * 2);
                    if (id != null) sb.Append('[').Append(id).Append("] ");
                    sb.Append(view.GetType().Name);
                    if (text != null) sb.Append(" \"").Append(text).Append('"');
                    foreach (var m in marks) sb.Append(" (").Append(m).Append(')');
                    sb.AppendLine();
                }
            }
            else return;
            foreach (var c in view.Children) Describe(c, sb, depth + 1);
        }

        /// <summary>Every shown view of a tree in order, for the device's commands.</summary>
        public static IEnumerable<View> Shown(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible) yield break;
            yield return root;
            foreach (var c in root.Children)
                foreach (var v in Shown(c)) yield return v;
        }
    }
}
