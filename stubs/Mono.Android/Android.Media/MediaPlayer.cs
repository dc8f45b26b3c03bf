// Stand-in of Android.Media.MediaPlayer: the player behind a VideoView. It is prepared from a URI
// after a short buffering wait on the UI thread (the device has no outside network, so the URI
// itself stands for the stream), then tells its prepared listener; with the device offline the
// stream cannot be read and it fails instead. Start plays, at once or once prepared, as a
// VideoView started early does.
using Android.Host;

namespace Android.Media
{
    public partial class MediaPlayer : Java.Lang.Object
    {
        /// <summary>How long buffering takes before the player is prepared.</summary>
        internal const int BufferingMillis = 400;

        internal MediaPlayer(Android.Net.Uri source) { Source = source; }

        internal Android.Net.Uri Source { get; }
        internal bool Prepared { get; private set; }
        internal bool IsPlaying { get; private set; }
        internal bool Failed { get; private set; }
        bool started;

        /// <summary>Buffers, then runs onPrepared (or onError when offline) on the UI thread.</summary>
        internal void PrepareAsync(System.Action onPrepared, System.Action onError)
        {
            Device.Ui.EnqueueDelayed(() =>
            {
                if (!Device.Network) { Failed = true; onError(); return; }
                Prepared = true; IsPlaying = started; onPrepared();
            }, BufferingMillis);
        }

        internal void Start() { started = true; IsPlaying = Prepared; }

        public partial interface IOnPreparedListener : Android.Runtime.IJavaObject
        {
            void OnPrepared(MediaPlayer mp);
        }

        public partial interface IOnErrorListener : Android.Runtime.IJavaObject
        {
            bool OnError(MediaPlayer mp, MediaError what, int extra);
        }
    }

    public enum MediaError
    {
        Unknown = 1,
        Io = -1004
    }
}
