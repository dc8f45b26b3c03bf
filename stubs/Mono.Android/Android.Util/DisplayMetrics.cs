// Stand-in of Android.Util.DisplayMetrics: the device's screen, 1080 x 1920 pixels.
namespace Android.Util
{
    public partial class DisplayMetrics : Java.Lang.Object
    {
        public int HeightPixels { get; set; } = 1920;
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}
