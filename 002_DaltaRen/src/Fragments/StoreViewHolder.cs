using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.Restful_API.Vendorprofilelist;

namespace DaltaRen.Fragments
{
    /// <summary>
    /// One store row of the store list: the vendor's logo and name. A tap on the row reports the
    /// row's current position to the adapter.
    /// </summary>
    public class StoreViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Store_Image { get; private set; }
        public TextView Store_Name { get; private set; }

        public StoreViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Store_Image = itemView.FindViewById<ImageView>(Resource.Id.card_store_thumbnail_View);
            Store_Name = itemView.FindViewById<TextView>(Resource.Id.card_store_title);

            itemView.Click += (sender, e) => listener(base.Position);
        }

        public void Displaystorelist(RootObject storemodel)
        {
            Store_Name.Text = storemodel.vendor_name;
        }
    }
}
