// Stand-in of the support RecyclerView, CardView, SwipeRefreshLayout and FloatingActionButton.
// A RecyclerView makes a holder for every item and binds it at once, and rebinds on each
// Notify... call; a holder's Position is its row's place now.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        Adapter adapter;
        readonly List<ViewHolder> holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context) { }

        public bool NestedScrollingEnabled { get; set; }
        /// <summary>
        /// The layout manager is ignored in this stub, unlike Android, where it measures and places
        /// the rows of the list.
        /// </summary>
        public void SetLayoutManager(LayoutManager layout) { }
        /// <summary>
        /// The animator is dropped here; Android uses it to animate rows that are added, removed or
        /// changed.
        /// </summary>
        public void SetItemAnimator(ItemAnimator animator) { }

        public void SetAdapter(Adapter value)
        {
            adapter?.views.Remove(this);
            adapter = value;
            foreach (var h in holders) h.ItemView.Parent = null;
            holders.Clear();
            if (value == null) return;
            value.views.Add(this);
            Changed();
        }

        public override IEnumerable<View> Children => holders.Select(h => h.ItemView).ToList();

        ViewHolder Create(int position)
        {
            int type = adapter.GetItemViewType(position);
            var holder = adapter.OnCreateViewHolder(this, type);
            holder.ItemViewType = type;
            holder.ItemView.Parent = this;
            return holder;
        }

        void Bind(int position)
        {
            holders[position].Position = position;
            adapter.OnBindViewHolder(holders[position], position);
        }

        void Renumber() { for (int i = 0; i < holders.Count; i++) holders[i].Position = i; }

        /// <summary>Every row again: holders of the same type are kept, others made anew.</summary>
        internal void Changed()
        {
            int count = adapter.ItemCount;
            for (int i = 0; i < count; i++)
            {
                if (i < holders.Count && holders[i].ItemViewType == adapter.GetItemViewType(i)) continue;
                var h = Create(i);
                if (i < holders.Count) { holders[i].ItemView.Parent = null; holders[i] = h; } else holders.Add(h);
            }
            while (holders.Count > count) { holders[holders.Count - 1].ItemView.Parent = null; holders.RemoveAt(holders.Count - 1); }
            for (int i = 0; i < count; i++) Bind(i);
        }

        internal void ItemRangeChanged(int start, int count)
        {
            for (int i = start; i < start + count && i < holders.Count; i++) Bind(i);
        }

        internal void ItemRemoved(int position)
        {
            if (position < 0 || position >= holders.Count) return;
            holders[position].ItemView.Parent = null;
            holders.RemoveAt(position);
            Renumber();
        }

        public abstract partial class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> views = new List<RecyclerView>();
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
            public void NotifyDataSetChanged() { foreach (var v in views.ToList()) v.Changed(); }
            public void NotifyItemChanged(int position) { foreach (var v in views.ToList()) v.ItemRangeChanged(position, 1); }
            public void NotifyItemRangeChanged(int positionStart, int itemCount) { foreach (var v in views.ToList()) v.ItemRangeChanged(positionStart, itemCount); }
            public void NotifyItemRemoved(int position) { foreach (var v in views.ToList()) v.ItemRemoved(position); }
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
            public int Position { get; internal set; } = -1;
            public int ItemViewType { get; internal set; }
        }

        public abstract partial class LayoutManager : Java.Lang.Object { }
        public abstract partial class ItemAnimator : Java.Lang.Object { }
    }

    public partial class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
    }

    public partial class GridLayoutManager : LinearLayoutManager
    {
        /// <summary>
        /// spanCount is ignored in this stub, while Android's GridLayoutManager lays the rows out
        /// in that many columns.
        /// </summary>
        public GridLayoutManager(Context context, int spanCount) : base(context) { }
    }

    public partial class DefaultItemAnimator : RecyclerView.ItemAnimator { }

    public partial class CardView : FrameLayout { public CardView(Context context) : base(context) { } }
}

namespace Android.Support.V4.Widget
{
    /// <summary>Pull to refresh: the device's swipe command raises Refresh.</summary>
    public partial class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public bool Refreshing { get; set; }
        public event EventHandler Refresh;
        /// <summary>
        /// The colors are ignored here, unlike Android, which gives them to the refresh indicator.
        /// </summary>
        public void SetColorSchemeColors(params int[] colors) { }

        public void Swipe()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }

        internal override IEnumerable<string> Marks
        {
            get { if (Refreshing) yield return "refreshing"; foreach (var m in base.Marks) yield return m; }
        }
    }
}

namespace Android.Support.Design.Widget
{
    public partial class FloatingActionButton : ImageButton { public FloatingActionButton(Context context) : base(context) { } }
}
