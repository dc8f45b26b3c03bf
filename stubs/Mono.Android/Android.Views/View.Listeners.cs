// Stand-in of Android.Views: whether a view has click handlers, and a menu item's action view
// (a layout shown in place of the item, e.g. a spinner while a scan runs) and icon.
namespace Android.Views
{
    public partial class View
    {
        public bool HasOnClickListeners => Click != null || clickListener != null;
    }

    public partial interface IMenuItem
    {
        IMenuItem SetActionView(int resId);
        IMenuItem SetActionView(View view);
        IMenuItem SetIcon(int iconRes);
    }

    public partial class MenuItem
    {
        /// <summary>The layout id or view shown in place of the item, or null.</summary>
        public object ActionView { get; private set; }
        public int Icon { get; private set; }
        public IMenuItem SetActionView(int resId) { ActionView = resId; return this; }
        public IMenuItem SetActionView(View view) { ActionView = view; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes; return this; }
    }
}
