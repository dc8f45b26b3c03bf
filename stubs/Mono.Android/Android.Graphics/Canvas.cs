// Stand-in of Android's drawing: a Canvas over a Bitmap, and drawables with their intrinsic size
// and bounds. A drawable resource is a blank placeholder PNG under Resources/drawable; its size is
// read from the PNG header. Drawing records nothing: the device shows no pixels.
using System;
using System.IO;
using Android.Content;
using Android.Host;

namespace Android.Graphics
{
    public partial class Canvas : Java.Lang.Object
    {
        /// <summary>
        /// Only the bitmap's size is kept. Drawing on this canvas changes none of the bitmap's
        /// pixels, whereas Android draws into the bitmap.
        /// </summary>
        public Canvas(Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; }
        public int Width { get; }
        public int Height { get; }
    }

    public partial class Bitmap
    {
        /// <summary>
        /// The config is ignored. The bitmap is always RGB at three bytes per pixel, all zero.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public sealed partial class Config : Java.Lang.Object
        {
            public static readonly Config Argb8888 = new Config();
        }
    }

    public sealed partial class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}

namespace Android.Graphics.Drawables
{
    public partial class Drawable
    {
        public virtual int IntrinsicWidth { get; protected set; } = -1;
        public virtual int IntrinsicHeight { get; protected set; } = -1;
        public Rect Bounds { get; private set; } = new Rect(0, 0, 0, 0);
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        /// <summary>
        /// Draws nothing here, whereas Android's Drawable.draw is abstract.
        /// </summary>
        public virtual void Draw(Canvas canvas) { }
    }

    /// <summary>A drawable resource: the placeholder image file of that name.</summary>
    public partial class BitmapDrawable : Drawable
    {
        internal BitmapDrawable(string path)
        {
            var header = new byte[24];
            using (var f = File.OpenRead(path)) f.Read(header, 0, 24);
            // The PNG header's big-endian width and height are taken as they stand, with no
            // screen-density scaling.
            IntrinsicWidth = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
            IntrinsicHeight = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
        }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            var name = AppResources.Name("Drawable", id) ?? throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x"));
            var path = System.IO.Path.Combine(AppResources.Folder, "drawable", name.ToLowerInvariant() + ".png");
            if (!File.Exists(path)) throw new NotFoundException("Drawable resource file " + name.ToLowerInvariant() + ".png");
            return new Android.Graphics.Drawables.BitmapDrawable(path);
        }
    }
}

namespace Android.Util
{
    public partial interface IAttributeSet : Android.Runtime.IJavaObject { }
}

namespace Android.Views
{
    public partial class View
    {
        public View(Context context, Android.Util.IAttributeSet attrs) : this(context) { }
        public View(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : this(context) { }

        /// <summary>Draws the view on the canvas: its OnDraw.</summary>
        public void Draw(Android.Graphics.Canvas canvas) => OnDraw(canvas);

        protected virtual void OnDraw(Android.Graphics.Canvas canvas) { }
    }
}
