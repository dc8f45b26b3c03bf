/*
 * Adapts a list of vendor profile records to a RecyclerView. Rows are inflated from the store
 * vendor layout, and each row's text is filled through StoreViewHolder on the UI thread. Picasso
 * loads each vendor logo. Row clicks reach OnClick and are re-raised as ItemClick with the row's
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Support.V7.Widget;
using Square.Picasso;
using DaltaRen.Restful_API.Vendorprofilelist;

namespace DaltaRen.Fragments
{
    public class StoreVendorAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Held by reference, so ItemCount and binding both read this same list.
        /// </summary>
        public List<RootObject> storemodel;
        Context context;
        public event EventHandler<int> ItemClick;
        public StoreVendorAdapter(List<RootObject> _storemodel, Context _context)
        {
            storemodel = _storemodel;
            context = _context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {

            var itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.Store_Vendor_Layout, parent, false);

            // The holder gets OnClick so it can report which position was tapped.
            StoreViewHolder vh = new StoreViewHolder(itemView, OnClick);

            return vh;
        }
       
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as StoreViewHolder;
            ((Android.App.Activity)context).RunOnUiThread(() => { vh.Displaystorelist(storemodel[position]); });


            // Shows the placeholder while loading and Errorimage if the logo URL fails to load.
            Picasso.With(context)
        .Load(storemodel[position].vendor_logo)
        .Error(Resource.Drawable.Errorimage)
        .Placeholder(Resource.Drawable.Vendorlogoplaceholder)
        .Into(vh.Store_Image);

        }
        public override int ItemCount
        {
            get { return storemodel.Count(); }
        }

        void OnClick(int position)
        {
            // With no subscribers, a tap is silently ignored.
            if (ItemClick != null)
                ItemClick(this, position);
        }
    }
}
