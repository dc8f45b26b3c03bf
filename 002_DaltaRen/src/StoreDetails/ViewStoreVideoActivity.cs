/*
 * Plays one video stream. OnCreate reads the URL and title the caller put in the intent, shows a
 * buffering dialog the user cannot dismiss, and hands the URL to a VideoView with a media
 * controller. The VideoView then calls back OnPrepared, which hides the dialog and starts
 * playback, or OnError, which only hides the dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Support.V7.App;
using CN.Pedant.SweetAlert;
using Android.Media;
using Android.Net;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;

namespace DaltaRen.StoreDetails
{
    /// <summary>
    /// Rotation and screen-size changes do not recreate the activity, so playback, the dialog and
    /// the loaded URL carry on when the device turns.
    /// </summary>
    [Activity(Label = "ViewStoreVideoActivity",ConfigurationChanges=Android.Content.PM.ConfigChanges.ScreenSize|Android.Content.PM.ConfigChanges.Orientation)]
    public class ViewStoreVideoActivity : AppCompatActivity,MediaPlayer.IOnPreparedListener,MediaPlayer.IOnErrorListener
    {
        private SweetAlertDialog progressDialog;
        private VideoView videoView;
        private string video_url;
        private string content_name;

        /// <summary>
        /// Called once the stream is ready. Playback starts only here, after the dialog is gone.
        /// </summary>
        public void OnPrepared(MediaPlayer mp)
        {
            progressDialog.Dismiss();
            videoView.Start();
        }

        /// <summary>
        /// Runs when the stream cannot be loaded or played. The dialog goes; returning false lets
        /// the VideoView tell the user that the video cannot be played.
        /// </summary>
        public bool OnError(MediaPlayer mp, MediaError what, int extra)
        {
            progressDialog.Dismiss();
            return false;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


            SetContentView(Resource.Layout.StoreContentVideoPlayer);

            Android.Support.V7.Widget.Toolbar toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            // These extras are set by the store content adapter for media type 2: videoURL and
            // Title.
            video_url = Intent.GetStringExtra("videoURL");
            System.Console.WriteLine("video URL: " + video_url);

            content_name = Intent.GetStringExtra("Title");
            Title = content_name;

            videoView = FindViewById<VideoView>(Resource.Id.VideoView);

            progressDialog = new SweetAlertDialog(this, SweetAlertDialog.ProgressType);
            progressDialog.SetTitleText("Loading Video Content");
            progressDialog.SetContentText("Buffering...");
            progressDialog.ProgressHelper.BarColor = ContextCompat.GetColor(this, Resource.Color.secondary_material_light_1);
            // It cannot be cancelled by the user; OnPrepared or OnError dismisses it.
            progressDialog.SetCancelable(false);
            progressDialog.Show();

            // Any exception while building the URI or setting the source is written to the
            // console, and OnCreate carries on.
            try
            {
                // Creates an object to control the playback functions
                MediaController mediaController = new MediaController(this);
                // Creats an object to access the video file 
                Android.Net.Uri vid_url = Android.Net.Uri.Parse(video_url);
                // Sets the media controller to the videoview
                videoView.SetMediaController(mediaController);
                // Sets the video source
                videoView.SetVideoURI(vid_url);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error: " + ex);
            }

            videoView.RequestFocus();
            // Registering this activity for both callbacks ties the dialog's lifetime to whether
            // the stream prepares or fails.
            videoView.SetOnPreparedListener(this);
            videoView.SetOnErrorListener(this);
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {

            // The toolbar's up arrow arrives as Android.Resource.Id.Home. Finish closes the player
            // and returns to the screen below.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                this.Finish();
                return true;
            }


            return base.OnOptionsItemSelected(item);
        }
    }
}
