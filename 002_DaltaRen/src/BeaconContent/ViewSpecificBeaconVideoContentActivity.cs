using Android.App;
using Android.Widget;

namespace DaltaRen.BeaconContent
{
    /// <summary>
    /// One video content of a beacon: GetBeaconContentActivity passes it as the extra
    /// ViewSpecificBeaconContent (JSON) with the Token; the screen shows its title, body, category
    /// and plays the video of its media URL.
    /// </summary>
    [Activity(Label = "Video Content")]
    public class ViewSpecificBeaconVideoContentActivity : ViewSpecificBeaconContentActivity
    {
        protected override int Layout => Resource.Layout.BeaconVideoContentlayout;

        protected override void ShowMedia(string url)
        {
            var videoView = FindViewById<VideoView>(Resource.Id.VideoView);
            videoView.SetVideoURI(Android.Net.Uri.Parse(url));
            videoView.Start();
        }
    }
}
