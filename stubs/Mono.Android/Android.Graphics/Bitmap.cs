// Stand-in of Android.Graphics.Bitmap and BitmapFactory: a bitmap holds RGB pixels; BitmapFactory
// decodes a JPEG file (its size alone with InJustDecodeBounds, or its pixels scaled down by
// InSampleSize, a power of two, as Android's decoder does) and Compress writes JPEG. The JPEG
// codec is the LibJpeg.NET package.
using System;
using System.IO;
using BitMiracle.LibJpeg.Classic;

namespace Android.Graphics
{
    public partial class Bitmap
    {
        byte[] pixels;

        internal Bitmap(int width, int height, byte[] rgb)
        {
            Width = width;
            Height = height;
            pixels = rgb;
        }

        /// <summary>Writes the bitmap to the stream; JPEG quality runs from 0 to 100.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format != CompressFormat.Jpeg) throw new NotSupportedException("format " + format);
            var c = new jpeg_compress_struct();
            c.jpeg_stdio_dest(stream);
            c.Image_width = Width;
            c.Image_height = Height;
            c.Input_components = 3;
            c.In_color_space = J_COLOR_SPACE.JCS_RGB;
            c.jpeg_set_defaults();
            c.jpeg_set_quality(Math.Clamp(quality, 0, 100), true);
            c.jpeg_start_compress(true);
            var row = new byte[1][] { new byte[Width * 3] };
            for (int y = 0; y < Height; y++)
            {
                Buffer.BlockCopy(pixels, y * Width * 3, row[0], 0, Width * 3);
                c.jpeg_write_scanlines(row, 1);
            }
            c.jpeg_finish_compress();
            return true;
        }

        public sealed partial class CompressFormat : Java.Lang.Object
        {
            readonly string name;
            CompressFormat(string name) { this.name = name; }
            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");
            public override string ToString() => name;
        }
    }

    public partial class BitmapFactory : Java.Lang.Object
    {
        public partial class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        /// <summary>The file's image, or null when it cannot be decoded or only its bounds were asked for.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            try
            {
                using (var file = File.OpenRead(pathName))
                    return Decode(file, opts);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("BitmapFactory: Unable to decode stream: " + e.Message);
                return null;
            }
        }

        static Bitmap Decode(Stream stream, Options opts)
        {
            var d = new jpeg_decompress_struct();
            d.jpeg_stdio_src(stream);
            if (d.jpeg_read_header(true) != ReadResult.JPEG_HEADER_OK) return null;
            if (opts != null)
            {
                opts.OutWidth = d.Image_width;
                opts.OutHeight = d.Image_height;
                if (opts.InJustDecodeBounds) return null;
            }
            // Android rounds the sample size down to a power of two; the decoder scales by up to 1/8.
            int sample = 1;
            while (opts != null && sample * 2 <= opts.InSampleSize) sample *= 2;
            d.Scale_num = 1;
            d.Scale_denom = Math.Min(sample, 8);
            d.Out_color_space = J_COLOR_SPACE.JCS_RGB;
            d.jpeg_start_decompress();
            int step = sample / d.Scale_denom;
            int w = d.Output_width, h = d.Output_height;
            int outW = (w + step - 1) / step, outH = (h + step - 1) / step;
            var rgb = new byte[outW * outH * 3];
            var row = jpeg_common_struct.AllocJpegSamples(w * d.Output_components, 1);
            for (int y = 0; d.Output_scanline < h; y++)
            {
                d.jpeg_read_scanlines(row, 1);
                if (y % step != 0) continue;
                for (int x = 0; x < outW; x++)
                    Buffer.BlockCopy(row[0], x * step * 3, rgb, ((y / step) * outW + x) * 3, 3);
            }
            d.jpeg_finish_decompress();
            if (opts != null)
            {
                opts.OutWidth = outW;
                opts.OutHeight = outH;
            }
            return new Bitmap(outW, outH, rgb);
        }
    }
}
