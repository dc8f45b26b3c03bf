using System;
using System.Collections.Generic;
using System.Linq;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.RecyclerViewList;
using static DaltaRen.Restful_API.Favouritecontent;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;
using Android.Runtime;
using Android.Content;
using Square.Picasso;
using Android.App;

namespace DaltaRen.Fragments

{
    /// <summary>
    /// Holds the title and image of one favourite card and forwards card taps as the current
    /// adapter position.
    /// </summary>
    public class FavouritefeedViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Favfeed_Content_Image { get; private set; }
        public TextView Favfeed_Content_Title { get; private set; }

        public FavouritefeedViewHolder(View itemView, Action<int> listener)
            : base(itemView)
        {
            Favfeed_Content_Image = itemView.FindViewById<ImageView>(Resource.Id.favfeed_content_image_id);
            Favfeed_Content_Title = itemView.FindViewById<TextView>(Resource.Id.favfeed_content_title_id);

            itemView.Click += (sender, e) => listener(base.Position);
        }

        public void DisplayfavFeed(RootObject favmodel)
        {
            Favfeed_Content_Title.Text = favmodel.content_title;
        }
    }

    /// <summary>
    /// Binds the favourite list to cards; the list is shared with the fragment, which indexes it by
    /// the same positions on click.
    /// </summary>
    public class FavouriteFeedsAdapter : RecyclerView.Adapter
    {
       

        public List<RootObject> favmodel;
        public ContentMedia favmedia;

        private Context context;

        public FavouriteFeedsAdapter(List<RootObject> _favmodel, Context _context)
        {
            favmodel = _favmodel;
            context = _context;
        }

        // Event handler for item clicks:
        public event EventHandler<int> ItemClick;

        // Create ViewHolder:
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.favourie_feedpage_view, parent, false);

            // Create a ViewHolder to find and hold these view references, and 
            // register OnClick with the view holder:
            FavouritefeedViewHolder vh = new FavouritefeedViewHolder(itemView, OnClick);
            
            

            return vh;
        }

        // Fill in the contents of the feed content card (invoked by the layout manager):
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only FavouritefeedViewHolder is ever created here, so the cast holds for every bound
            // row.
            FavouritefeedViewHolder vh = holder as FavouritefeedViewHolder;
            // Set the ImageView and TextView in this ViewHolder's CardView 

            


            ((Activity)context).RunOnUiThread(() =>
            {

                // Run on UIThread.   

                vh.DisplayfavFeed(favmodel[position]);



            });


            // Each media entry loads into the same ImageView, so the last URL wins; a row with no
            // media shows the placeholder, not the image the holder showed before.
            Picasso.With(context).Load((string)null).Placeholder(Resource.Drawable.zalnolia_logo64px).Into(vh.Favfeed_Content_Image);
            foreach (var media in favmodel[position].content_media)
            {

                Picasso.With(context)
                       .Load(media.content_media_url)
                       .Error(Resource.Drawable.restricted)
                       .Placeholder(Resource.Drawable.zalnolia_logo64px)
                       .Into(vh.Favfeed_Content_Image);

            }
        }


        // Return the number of favourite items:
        public override int ItemCount
        {
            get { return favmodel.Count(); }
        }

        // Raise an event when the item-click takes place:
        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

    }
}
