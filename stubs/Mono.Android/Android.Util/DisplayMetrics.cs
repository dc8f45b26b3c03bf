// Stand-in of Android.Util.DisplayMetrics: the device's screen, 1080 x 1920 pixels, and
// Android.Util.Log's "what a terrible failure" level.
namespace Android.Util
{
    public partial class DisplayMetrics : Java.Lang.Object
    {
        public int HeightPixels { get; set; } = 1920;
    }

    public static partial class Log
    {
        public static int Wtf(string tag, string msg) { System.Console.Error.WriteLine(tag + ": " + msg); return 0; }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}
