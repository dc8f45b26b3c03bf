// Stand-in of Android.Widget.BaseAdapter (and Xamarin's BaseAdapter<T>): an adapter of a list
// view, made of the members its subclasses override. ArrayAdapter is only named by the app.
using Android.Views;

namespace Android.Widget
{
    public abstract partial class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        /// <summary>Tells the list views that show the adapter to draw their rows again; no
        /// list view of this host shows a BaseAdapter, so there is none to tell.</summary>
        public void NotifyDataSetChanged() { }
    }

    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    /// <summary>The app only names it (a field nothing sets), so it has no members here.</summary>
    public partial class ArrayAdapter : Java.Lang.Object { }
}
