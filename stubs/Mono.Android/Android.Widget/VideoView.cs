// Stand-in of Android.Widget.VideoView: it holds the video it is given (the device has no outside
// network, so the URI itself stands for the video, prepared at once) and plays it once started.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public partial class VideoView : View
    {
        Android.Net.Uri video;
        bool playing;

        public VideoView(Context context) : base(context) { }

        /// <summary>A new source: the one before stops.</summary>
        public void SetVideoURI(Android.Net.Uri uri)
        {
            video = uri;
            playing = false;
        }

        /// <summary>Plays the source; without one there is nothing to play.</summary>
        public void Start() => playing = video != null;

        internal override IEnumerable<string> Marks
        {
            get
            {
                if (video != null) yield return "video " + video + (playing ? " playing" : " stopped");
                foreach (var m in base.Marks) yield return m;
            }
        }
    }
}
