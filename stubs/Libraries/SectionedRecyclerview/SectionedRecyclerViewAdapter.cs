// Stands in for the SectionedRecyclerview library (SectionedRecyclerview.Droid): a RecyclerView
// adapter whose rows are sections, each a header, its items and a footer. Sections start
// expanded; a collapsed section shows its header alone. Each row's absolute position maps to its
// section and its place in the section (ItemCoord), and a SectionedViewHolder tells whether its
// row is a header or a footer and where it is now.
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;

namespace SectionedRecyclerview.Droid
{
    public enum SectionedRecyclerViewAdapterViewType
    {
        Empty = -4,
        Footer = -3,
        Header = -2,
        Item = -1
    }

    /// <summary>A row's section and its place among the section's items (-1 header, -2 footer).</summary>
    public sealed class ItemCoord : Java.Lang.Object
    {
        readonly int section, relativePos;
        internal ItemCoord(int section, int relativePos) { this.section = section; this.relativePos = relativePos; }
        public int Section() => section;
        public int RelativePos() => relativePos;
    }

    public abstract class SectionedRecyclerViewAdapter : RecyclerView.Adapter
    {
        const int HeaderPos = -1, FooterPos = -2;
        readonly HashSet<int> collapsed = new HashSet<int>();

        public abstract int SectionCount { get; }
        public abstract int GetItemCount(int section);
        public abstract void OnBindHeaderViewHolder(Java.Lang.Object holder, int section, bool expanded);
        public abstract void OnBindFooterViewHolder(Java.Lang.Object holder, int section);
        public abstract void OnBindViewHolder(Java.Lang.Object holder, int section, int relativePosition, int absolutePosition);

        public virtual int GetItemViewType(int section, int relativePosition, int absolutePosition)
            => (int)SectionedRecyclerViewAdapterViewType.Item;

        internal bool IsSectionExpanded(int section) => !collapsed.Contains(section);

        /// <summary>Collapses an expanded section or expands a collapsed one; the rows follow.</summary>
        public void ToggleSectionExpanded(int section)
        {
            if (!collapsed.Remove(section)) collapsed.Add(section);
            NotifyDataSetChanged();
        }

        /// <summary>The section and place of the row at an absolute position.</summary>
        internal ItemCoord GetRelativePosition(int absolutePosition)
        {
            int at = 0;
            for (int s = 0; s < SectionCount; s++)
            {
                if (absolutePosition == at) return new ItemCoord(s, HeaderPos);
                at++;
                if (!IsSectionExpanded(s)) continue;
                int items = GetItemCount(s);
                if (absolutePosition < at + items) return new ItemCoord(s, absolutePosition - at);
                at += items;
                if (absolutePosition == at) return new ItemCoord(s, FooterPos);
                at++;
            }
            return new ItemCoord(-1, -1);
        }

        internal bool IsHeader(int position) => GetRelativePosition(position).RelativePos() == HeaderPos;

        internal bool IsFooter(int position) => GetRelativePosition(position).RelativePos() == FooterPos;

        public sealed override int ItemCount
        {
            get
            {
                int count = 0;
                for (int s = 0; s < SectionCount; s++)
                    count += IsSectionExpanded(s) ? GetItemCount(s) + 2 : 1;
                return count;
            }
        }

        public sealed override int GetItemViewType(int position)
        {
            var c = GetRelativePosition(position);
            if (c.RelativePos() == HeaderPos) return (int)SectionedRecyclerViewAdapterViewType.Header;
            if (c.RelativePos() == FooterPos) return (int)SectionedRecyclerViewAdapterViewType.Footer;
            return GetItemViewType(c.Section(), c.RelativePos(), position);
        }

        public sealed override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is SectionedViewHolder sectioned) sectioned.Adapter = this;
            var c = GetRelativePosition(position);
            if (c.RelativePos() == HeaderPos) OnBindHeaderViewHolder(holder, c.Section(), IsSectionExpanded(c.Section()));
            else if (c.RelativePos() == FooterPos) OnBindFooterViewHolder(holder, c.Section());
            else OnBindViewHolder(holder, c.Section(), c.RelativePos(), position);
        }
    }

    public abstract class SectionedViewHolder : RecyclerView.ViewHolder
    {
        protected SectionedViewHolder(View itemView) : base(itemView) { }

        internal SectionedRecyclerViewAdapter Adapter { get; set; }

        public bool IsHeader => Adapter != null && Adapter.IsHeader(Position);
        public bool IsFooter => Adapter != null && Adapter.IsFooter(Position);

        /// <summary>Where the holder's row is now: its section and its place in it.</summary>
        public ItemCoord RelativePosition => Adapter.GetRelativePosition(Position);
    }
}
