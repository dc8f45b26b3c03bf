using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using DaltaRen.Restful_API;
using Newtonsoft.Json;

namespace DaltaRen.BeaconContent
{
    /// <summary>
    /// One video content of a beacon: GetBeaconContentActivity passes it as the extra
    /// ViewSpecificBeaconContent (JSON) with the Token; the screen shows its title, body, category
    /// and plays the video of its media URL.
    /// </summary>
    [Activity(Label = "Video Content")]
    public class ViewSpecificBeaconVideoContentActivity : AppCompatActivity
    {
        Restful_API.ViewSpecificBeaconContent.RootObject content;
        Token token;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.BeaconVideoContentlayout);

            content = JsonConvert.DeserializeObject<Restful_API.ViewSpecificBeaconContent.RootObject>(Intent.GetStringExtra("ViewSpecificBeaconContent"));
            token = JsonConvert.DeserializeObject<Token>(Intent.GetStringExtra("Token"));

            SetSupportActionBar(FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = content.content_title;

            FindViewById<TextView>(Resource.Id.content_title_textView).Text = content.content_title;
            FindViewById<TextView>(Resource.Id.content_body_textView).Text = content.content_body;
            FindViewById<TextView>(Resource.Id.content_category_name_textView).Text = content.content_category.content_category_name;
            FindViewById<TextView>(Resource.Id.content_category_description_textView).Text = content.content_category.content_category_description;
            var videoView = FindViewById<VideoView>(Resource.Id.VideoView);
            foreach (var media in content.content_media)
            {
                videoView.SetVideoURI(Android.Net.Uri.Parse(media.content_media_url));
                videoView.Start();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
