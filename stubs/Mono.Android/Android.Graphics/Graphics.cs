// Stand-in of Android.Graphics: colours, typefaces, bitmaps and drawables as plain values.
using System;

namespace Android.Graphics
{
    public partial struct Color
    {
        public Color(int argb) { ToArgb = argb; }
        public int ToArgb { get; }
        public static Color ParseColor(string colorString) => new Color(Android.Host.AppResources.ParseColor(colorString));
        public static implicit operator int(Color c) => c.ToArgb;
        public override string ToString() => "#" + ((uint)ToArgb).ToString("X8");
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public partial class Typeface : Java.Lang.Object
    {
        public string FamilyName { get; private set; }
        public TypefaceStyle Style { get; private set; }
        /// <summary>
        /// Records name and style only; no font is looked up.
        /// </summary>
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface { FamilyName = familyName, Style = style };
    }

    public partial class Bitmap : Java.Lang.Object
    {
        public int Width { get; protected set; }
        public int Height { get; protected set; }
    }
}

namespace Android.Graphics.Drawables
{
    public partial class Drawable : Java.Lang.Object { }
}
