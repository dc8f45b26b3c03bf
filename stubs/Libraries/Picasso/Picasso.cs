// Stand-in of Square's Picasso image loader: the image view shows the placeholder, then the
// image of the URL (the device has no outside network, so the URL itself stands for the image);
// a null path leaves the placeholder, an empty one fails as Picasso's does.
using System;
using Android.Content;
using Android.Widget;

namespace Square.Picasso
{
    public partial class Picasso : Java.Lang.Object
    {
        public static Picasso With(Context context) => new Picasso();

        public RequestCreator Load(string path) => new RequestCreator(path);

        public RequestCreator Load(Android.Net.Uri uri) => new RequestCreator(uri?.ToString());
    }

    public partial class RequestCreator : Java.Lang.Object
    {
        readonly string path;
        int placeholder, error;
        float rotation;

        internal RequestCreator(string path) { this.path = path; }

        public RequestCreator Placeholder(int placeholderResId) { placeholder = placeholderResId; return this; }
        public RequestCreator Error(int errorResId) { error = errorResId; return this; }
        public RequestCreator Rotate(float degrees) { rotation = degrees; return this; }

        public void Into(ImageView target)
        {
            if (path != null && path.Trim().Length == 0) throw new ArgumentException("Path must not be empty.");
            if (placeholder != 0) target.SetImageResource(placeholder);
            if (path == null) return;
            target.Image = rotation == 0 ? path : path + " rotated " + rotation;
        }
    }
}
