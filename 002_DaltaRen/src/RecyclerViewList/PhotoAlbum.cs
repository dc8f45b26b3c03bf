using System;

namespace DaltaRen.RecyclerViewList
{
    /// <summary>
    /// One photo of the album: its drawable and its caption.
    /// </summary>
    public class Photo
    {
        public Photo(int photoID, string caption)
        {
            PhotoID = photoID;
            Caption = caption;
        }

        public int PhotoID { get; }
        public string Caption { get; }
    }

    /// <summary>
    /// The offer categories as photos with captions, in the order the offer list shows them.
    /// </summary>
    public class PhotoAlbum
    {
        static readonly Random random = new Random();

        readonly Photo[] photos =
        {
            new Photo(Resource.Drawable.offer_fashion, "Fashion"),
            new Photo(Resource.Drawable.offer_food, "Food and Drinks"),
            new Photo(Resource.Drawable.offer_electronics, "Electronics"),
            new Photo(Resource.Drawable.offer_travel, "Travel"),
        };

        public int NumPhotos => photos.Length;

        public Photo this[int i] => photos[i];

        /// <summary>
        /// Swaps the first photo with one of the others, picked at random, and returns its position.
        /// </summary>
        public int RandomSwap()
        {
            int other = random.Next(1, photos.Length);
            Photo first = photos[0];
            photos[0] = photos[other];
            photos[other] = first;
            return other;
        }
    }
}
