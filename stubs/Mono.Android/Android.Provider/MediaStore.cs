// Stand-in of Android.Provider.MediaStore: the intent action and extra of the camera's "take a
// picture" request (the camera itself is a system stand-in, Host/Camera.cs).
namespace Android.Provider
{
    public sealed partial class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }
}
