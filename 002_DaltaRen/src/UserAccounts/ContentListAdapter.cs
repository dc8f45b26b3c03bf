/*
 * Binds a list of content categories to RecyclerView rows, each showing a name label and an
 * unchecked checkbox. A click on a row's checkbox passes the holder's current position through the
 * OnClick callback into the ItemClick event. DeleteItem removes an entry from the list the adapter
 * was given, which is the caller's own list object. It then notifies the view so later rows rebind
 * with their shifted positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.Restful_API;


namespace DaltaRen.UserAccounts
{
    public class ContentListViewHolder : RecyclerView.ViewHolder
    {
        public TextView Content_Category { get; private set; }
        public CheckBox Save_Content { get; set; }
        public ContentListViewHolder(View itemView, Action<int> listener) : base(itemView)
        {


             Content_Category = itemView.FindViewById<TextView>(Resource.Id.Content_Category);
            Save_Content = itemView.FindViewById<CheckBox>(Resource.Id.Content_category_checkbox);
            // Position is read at click time, not at construction, so a recycled holder reports
            // the row it currently shows.
            Save_Content.Click += (sender, e) => listener(base.Position);

        }
    }
    public class ContentListAdapter : RecyclerView.Adapter
    {
        public AllContentCategories all_content_categories;
        public List<AllContentCategories> contentcategorylist;
        public event EventHandler<int> ItemClick;

        public ContentListAdapter(List<AllContentCategories> _contentcategorylist)
        {
            contentcategorylist = _contentcategorylist;
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.content_selectcategories, parent, false);
            CheckBox Save_Content = itemView.FindViewById<CheckBox>(Resource.Id.Content_category_checkbox);
            // The initializer assigns the same checkbox the constructor already found, since both
            // look up the same id in this itemView.
            ContentListViewHolder vh = new ContentListViewHolder(itemView, OnClick) { Save_Content = Save_Content};
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {

            var contentlistViewHolder = holder as ContentListViewHolder;

            string sTwo = "";
            string sOne = "";
            List<AllContentCategories> ids = new List<AllContentCategories>();
            foreach (var item in contentcategorylist)
            {
                AllContentCategories result = new AllContentCategories();
                result.content_category_name = item.content_category_name.ToString();
                result.content_category_description = item.content_category_description.ToString();
                sOne = result.content_category_name;
                sTwo = result.content_category_description;
                ids.Add(result);
            }

            // Keeps the last bound item in a public field; each bind overwrites it.
            all_content_categories = contentcategorylist[position];
            contentlistViewHolder.Content_Category.Text = all_content_categories.content_category_name;
            // Clearing the check on every bind stops a recycled holder from showing a previous
            // row's ticked state.
            contentlistViewHolder.Save_Content.Checked = false;
            

        }
        

        public override int ItemCount
        {
            get { return contentcategorylist.ToList().Count; }
        }

        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
           
        }

        public void DeleteItem(int index)
        {
            contentcategorylist.RemoveAt(index);
            this.NotifyItemRemoved(index);
            // Rebinds rows from index onward so their holders reflect the shifted positions;
            // removing index 1 of four moves the old rows 2 and 3 to positions 1 and 2.
            this.NotifyItemRangeChanged(index, contentcategorylist.Count);
        }
    }
}
