// Stand-in of Android.Widget.VideoView and MediaController: SetVideoURI prepares a MediaPlayer
// for the URI; once prepared the listener set at that time is told, or on a failure the error
// listener, and when none handles it the view shows Android's "Can't play this video." alert;
// Start plays a prepared video. The view shows the URI and whether the video is buffering,
// prepared, playing or failed.
using System.Collections.Generic;
using Android.Content;
using Android.Media;
using Android.Views;

namespace Android.Widget
{
    public partial class VideoView : SurfaceView
    {
        MediaPlayer player;
        MediaPlayer.IOnPreparedListener preparedListener;
        MediaPlayer.IOnErrorListener errorListener;

        public VideoView(Context context) : base(context) { }

        public void SetMediaController(MediaController controller) { }

        public void SetVideoURI(Android.Net.Uri uri)
        {
            var p = player = new MediaPlayer(uri);
            p.PrepareAsync(() =>
            {
                if (p != player) return;
                preparedListener?.OnPrepared(p);
            }, () =>
            {
                if (p != player) return;
                if (errorListener?.OnError(p, MediaError.Unknown, (int)MediaError.Io) != true)
                    new Android.App.AlertDialog.Builder(Context).SetMessage("Can't play this video.").SetPositiveButton("OK", null).Show();
            });
        }

        public void SetOnPreparedListener(MediaPlayer.IOnPreparedListener l) => preparedListener = l;

        public void SetOnErrorListener(MediaPlayer.IOnErrorListener l) => errorListener = l;

        /// <summary>Plays a prepared video.</summary>
        public void Start() => player?.Start();

        internal override IEnumerable<string> Marks
        {
            get
            {
                if (player != null)
                    yield return "video " + player.Source + (player.IsPlaying ? " playing" : player.Prepared ? " prepared" : player.Failed ? " failed" : " buffering");
                foreach (var m in base.Marks) yield return m;
            }
        }
    }

    /// <summary>The play/pause bar of a VideoView.</summary>
    public partial class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context) { }
    }
}

namespace Android.Views
{
    public partial class SurfaceView : View { public SurfaceView(Context context) : base(context) { } }
}
