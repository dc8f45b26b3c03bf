using System;
using System.Linq;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.RecyclerViewList;

namespace DaltaRen.Fragments

{
    /// <summary>
    /// Holds the image and caption views of one offer card and forwards taps on the whole card as
    /// an adapter position.
    /// </summary>
    public class PhotoViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image { get; private set; }
        public TextView Caption { get; private set; }

        public PhotoViewHolder(View itemView, Action<int> listener)
            : base(itemView)
        {
            Image = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            Caption = itemView.FindViewById<TextView>(Resource.Id.textView);

            // Position is read at click time rather than captured, so a recycled holder reports
            // the row it currently shows.
            itemView.Click += (sender, e) => listener(base.Position);
        }
    }

    /// <summary>
    /// Binds PhotoAlbum entries to offer cards; the row count always comes from the album's
    /// NumPhotos, so the album must be set before the list lays out.
    /// </summary>
    public class PhotoAlbumAdapter : RecyclerView.Adapter
    {
        public PhotoAlbumAdapter(PhotoAlbum photoAlbum)
        {
            mPhotoAlbum = photoAlbum;
        }
        public DaltaRen.RecyclerViewList.PhotoAlbum mPhotoAlbum;

        // Event handler for item clicks:
        public event EventHandler<int> ItemClick;

        // Create ViewHolder:
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).

                        Inflate(Resource.Layout.offerphotocard_view, parent, false);

            // Create a ViewHolder to find and hold these view references, and 
            // register OnClick with the view holder:
            PhotoViewHolder vh = new PhotoViewHolder(itemView, OnClick);
            return vh;
        }

        // Fill in the contents of the photo card (invoked by the layout manager):
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The adapter only ever creates PhotoViewHolder, so this cast yields a holder for
            // every row it binds.
            PhotoViewHolder vh = holder as PhotoViewHolder;

            // Set the ImageView and TextView in this ViewHolder's CardView 
            // from this position in the photo album:
            vh.Image.SetImageResource(mPhotoAlbum[position].PhotoID);
            vh.Caption.Text = mPhotoAlbum[position].Caption;
        }

        // Return the number of photos available in the photo album:
        public override int ItemCount
        {
            get { return mPhotoAlbum.NumPhotos; }
        }

        // Raise an event when the item-click takes place:
        void OnClick(int position)
        {
            // Raising with no subscriber is skipped, so taps before a handler is attached are
            // ignored.
            if (ItemClick != null)
                ItemClick(this, position);
        }

    }
}
