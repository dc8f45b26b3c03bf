using Android.Graphics;

namespace DaltaRen.Helpers
{
    /// <summary>
    /// Loads photos scaled down to the size they are shown at, so a full camera photo is never
    /// held in memory.
    /// </summary>
    public static class BitmapHelpers
    {
        /// <summary>
        /// Decodes the image file scaled down by the largest power-of-two sample size that keeps it
        /// at least width x height. A bound of 0 or less does not limit the scaling; with both 0 the
        /// image is decoded at full size. Returns null when the file cannot be decoded.
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // First read only the image's size.
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(fileName, options);

            int inSampleSize = 1;
            if (width > 0 || height > 0)
            {
                while ((width <= 0 || options.OutWidth / (inSampleSize * 2) >= width)
                    && (height <= 0 || options.OutHeight / (inSampleSize * 2) >= height))
                {
                    inSampleSize *= 2;
                }
            }

            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(fileName, options);
        }
    }
}
