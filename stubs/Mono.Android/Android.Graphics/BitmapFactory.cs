// Stand-in of Android.Graphics.BitmapFactory. Drawables are ids only here, so a decoded drawable
// is a blank bitmap.
namespace Android.Graphics
{
    public partial class Bitmap
    {
        internal Bitmap(int width, int height) : this(width, height, new byte[width * height * 3]) { }
    }

    public partial class BitmapFactory
    {
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => new Bitmap(1, 1);
    }
}
