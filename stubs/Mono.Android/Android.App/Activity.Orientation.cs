// Stand-in of Android.App.Activity's requested screen orientation (the device keeps it; the
// screen is not turned).
namespace Android.App
{
    public partial class Activity
    {
        public virtual Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; } = Android.Content.PM.ScreenOrientation.Unspecified;
    }
}
