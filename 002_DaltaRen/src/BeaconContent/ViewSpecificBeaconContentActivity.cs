using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using DaltaRen.Restful_API;
using Newtonsoft.Json;
using Square.Picasso;

namespace DaltaRen.BeaconContent
{
    /// <summary>
    /// One article or image content of a beacon: GetBeaconContentActivity passes it as the extra
    /// ViewSpecificBeaconContent (JSON) with the Token; the screen shows its title, body, category
    /// and image.
    /// </summary>
    [Activity(Label = "Content")]
    public class ViewSpecificBeaconContentActivity : AppCompatActivity
    {
        Restful_API.ViewSpecificBeaconContent.RootObject content;
        Token token;

        /// <summary>The screen's layout; the video screen has its own.</summary>
        protected virtual int Layout => Resource.Layout.BeaconContentlayout;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Layout);

            content = JsonConvert.DeserializeObject<Restful_API.ViewSpecificBeaconContent.RootObject>(Intent.GetStringExtra("ViewSpecificBeaconContent"));
            token = JsonConvert.DeserializeObject<Token>(Intent.GetStringExtra("Token"));

            SetSupportActionBar(FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = content.content_title;

            FindViewById<TextView>(Resource.Id.content_title_textView).Text = content.content_title;
            FindViewById<TextView>(Resource.Id.content_body_textView).Text = content.content_body;
            FindViewById<TextView>(Resource.Id.content_category_name_textView).Text = content.content_category.content_category_name;
            FindViewById<TextView>(Resource.Id.content_category_description_textView).Text = content.content_category.content_category_description;
            foreach (var media in content.content_media)
            {
                ShowMedia(media.content_media_url);
            }
        }

        /// <summary>Shows one media URL: an image here, a video on the video screen.</summary>
        protected virtual void ShowMedia(string url)
        {
            Picasso.With(this).Load(url).Placeholder(Resource.Drawable.image_placeholder).Into(FindViewById<ImageView>(Resource.Id.contentmain_backdrop));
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
