/*
 * Binds a list of UserRecentViewContent items to a RecyclerView. RecentViewedAdapter inflates
 * user_single_recent_view rows, wraps each in a UserRecentViewHolder and hands the holder its own
 * OnClick. A tap on a row calls that callback with the row's position, which the adapter raises as
 * its ItemClick event. Binding writes labelled text for title, vendor, viewed time and campaign
 * dates into the holder's views.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Restful_API;

namespace DaltaRen.Fragments
{
    public class UserRecentViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Recent_Content_Image { get; private set; }
        public TextView Recent_Content_Title { get; private set; }
        public TextView Vendor { get; private set; }
        public TextView Recent_Content_viewedat { get; private set; }
        public TextView Campaign_start { get; private set; }
        public TextView Campaign_end { get; private set; }

        public UserRecentViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Recent_Content_Image = itemView.FindViewById<ImageView>(Resource.Id.recent_content_image);
            Recent_Content_Title = itemView.FindViewById<TextView>(Resource.Id.recent_content_title);
            Vendor = itemView.FindViewById<TextView>(Resource.Id.recent_content_vendor);
            Recent_Content_viewedat = itemView.FindViewById<TextView>(Resource.Id.viewed_at);
            Campaign_start = itemView.FindViewById<TextView>(Resource.Id.campaign_start_date);
            Campaign_end = itemView.FindViewById<TextView>(Resource.Id.campaign_end_date);

            // The position is read when the tap happens, not when the holder is built, so a
            // recycled holder reports the row it currently shows.
            itemView.Click += (sender, e) => listener(base.Position);
        }

        public void DisplayRecentViewed(UserRecentViewContent rvmodel)
        {

            // Each value gets a fixed label prefix; a null field shows as just the label, because
            // string concatenation treats null as empty.
            Recent_Content_Title.Text = "Content Title: " + rvmodel.content_title;
            Vendor.Text = "Vendor: " + rvmodel.vendor;
            Recent_Content_viewedat.Text = "Viewed at: " + rvmodel.viewed_at;
            Campaign_start.Text = "Campaign Start: " + rvmodel.campaign_start;
            Campaign_end.Text = "Campaign End: " + rvmodel.campaign_end;
        }
    }

    public class RecentViewedAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The list is held by reference, so changes made to it elsewhere appear only after the
        /// RecyclerView rebinds.
        /// </summary>
        public List<UserRecentViewContent> rvmodel;
        public event EventHandler<int> ItemClick;
        public RecentViewedAdapter(List<UserRecentViewContent> _rvmodel)
        {
            rvmodel = _rvmodel;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.user_single_recent_view, parent, false);

            UserRecentViewHolder holder = new UserRecentViewHolder(itemView, OnClick);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            UserRecentViewHolder rv = holder as UserRecentViewHolder;
            // The cast holds because OnCreateViewHolder only creates UserRecentViewHolder
            // instances.
            rv.DisplayRecentViewed(rvmodel[position]);
        }

        public override int ItemCount
        {
            get { return rvmodel.Count(); }
        }

        void OnClick(int position)
        {
            // Taps are ignored when nothing has subscribed.
            if (ItemClick != null)
                ItemClick(this, position);
        }
    }
}
