// Stand-in of Android.Graphics.Color's named colours that the app uses.
namespace Android.Graphics
{
    public partial struct Color
    {
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
    }
}
