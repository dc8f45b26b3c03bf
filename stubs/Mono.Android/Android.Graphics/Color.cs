// Stand-in of Android.Graphics.Color: the factory the app calls.
namespace Android.Graphics
{
    public partial struct Color
    {
        public static Color Rgb(int red, int green, int blue) => new Color(unchecked((int)0xFF000000) | (red & 0xFF) << 16 | (green & 0xFF) << 8 | (blue & 0xFF));
    }
}
