// Stand-in of the support ViewPager with its PagerAdapter, and of the design library's TabLayout.
// A ViewPager shows one page: the adapter makes it the first time it is shown, then it becomes
// the primary item; only its view is on the screen. A TabLayout set up with a pager has a tab per
// page, titled by the adapter; selecting a tab shows its page.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.Support.V4.View
{
    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();
    }

    public partial class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        readonly Dictionary<int, Java.Lang.Object> items = new Dictionary<int, Java.Lang.Object>();

        public ViewPager(Context context) : base(context) { }

        /// <summary>Setting an adapter shows its first page.</summary>
        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                items.Clear();
                current = 0;
                if (adapter != null && adapter.Count > 0) Show(0);
            }
        }

        /// <summary>The page shown; setting another one shows it and raises PageSelected.</summary>
        public int CurrentItem
        {
            get => current;
            set
            {
                if (adapter == null || adapter.Count == 0) return;
                int item = Math.Max(0, Math.Min(value, adapter.Count - 1));
                if (item == current && items.ContainsKey(item)) return;
                Show(item);
                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            }
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        void Show(int position)
        {
            if (!items.TryGetValue(position, out var item)) items[position] = item = adapter.InstantiateItem(this, position);
            current = position;
            adapter.SetPrimaryItem(this, position, item);
        }

        /// <summary>Only the shown page's view.</summary>
        public override IEnumerable<Android.Views.View> Children
            => items.TryGetValue(current, out var item) ? base.Children.Where(v => adapter.IsViewFromObject(v, item)).ToList() : Enumerable.Empty<Android.Views.View>();

        public partial class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }
}

namespace Android.Support.Design.Widget
{
    using Android.Support.V4.View;

    public partial class TabLayout : Android.Widget.FrameLayout
    {
        readonly List<Tab> tabs = new List<Tab>();
        ViewPager pager;

        public TabLayout(Context context) : base(context) { }

        public int TabCount => tabs.Count;
        public int SelectedTabPosition { get; private set; } = -1;
        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        /// <summary>A tab per page of the pager's adapter, titled by it; the pager's page is the selected tab.</summary>
        public void SetupWithViewPager(ViewPager viewPager)
        {
            if (pager != null) pager.PageSelected -= PagerPageSelected;
            tabs.Clear();
            pager = viewPager;
            SelectedTabPosition = -1;
            if (pager == null || pager.Adapter == null) return;
            for (int i = 0; i < pager.Adapter.Count; i++) tabs.Add(new Tab(this, i) { Text = pager.Adapter.GetPageTitle(i) });
            SelectedTabPosition = pager.CurrentItem;
            pager.PageSelected += PagerPageSelected;
        }

        void PagerPageSelected(object sender, ViewPager.PageSelectedEventArgs e) => SelectedTabPosition = e.Position;

        void Select(Tab tab)
        {
            SelectedTabPosition = tab.Position;
            if (pager != null) pager.CurrentItem = tab.Position;
        }

        internal override IEnumerable<string> Marks
        {
            get
            {
                foreach (var t in tabs) yield return $"tab {t.Position} \"{t.Text}\"" + (t.IsSelected ? " selected" : "");
                foreach (var m in base.Marks) yield return m;
            }
        }

        public partial class Tab : Java.Lang.Object
        {
            readonly TabLayout parent;
            internal Tab(TabLayout parent, int position) { this.parent = parent; Position = position; }
            public int Position { get; }
            public string Text { get; set; }
            public bool IsSelected => parent.SelectedTabPosition == Position;
            public void Select() => parent.Select(this);
        }
    }
}
