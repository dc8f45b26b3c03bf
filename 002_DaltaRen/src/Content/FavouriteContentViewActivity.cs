/*
 * Shows one favourite content item whose fields all arrive as Intent string extras: the title
 * (also used as the activity title), the body, category and description, and an image URL that
 * Picasso loads into the image view. The toolbar becomes the support action bar with an up button,
 * and pressing that button closes the activity with a sliding transition.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;
using DaltaRen.Restful_API;
using DaltaRen.Fontclass;
using Square.Picasso;

namespace DaltaRen.Content
{
    [Activity(Label = "FavouriteContentViewActivity")]
    public class FavouriteContentViewActivity : AppCompatActivity
    {
        TextView content_title, content_body, content_category, content_description;
        ImageView content_image;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FavContentView);

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbarfavContentView);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            Toolbarfont.changetoolbarfont(toolbar, this);

            // The ContentTitle extra is read twice: once for the activity title shown in the
            // toolbar and once for the title text view below.
            Title = Intent.GetStringExtra("ContentTitle");

            content_title = FindViewById<TextView>(Resource.Id.FavContenttitle);
            content_title.Text = Intent.GetStringExtra("ContentTitle");

            content_body = FindViewById<TextView>(Resource.Id.FavContentBody);
            content_body.Text = Intent.GetStringExtra("ContentBody");

            content_category = FindViewById<TextView>(Resource.Id.FavContentCategory);
            content_category.Text = Intent.GetStringExtra("ContentCategory");

            content_description = FindViewById<TextView>(Resource.Id.FavContentDescription);
            content_description.Text = Intent.GetStringExtra("ContentDescription");

            content_image = FindViewById<ImageView>(Resource.Id.FavContentImage);

            // Picasso shows the placeholder drawable while loading and the question-mark drawable
            // if the load fails.
            Picasso.With(this).Load(Intent.GetStringExtra("ContentURL")).Error(Resource.Drawable.questionmark).Placeholder(Resource.Drawable.logowhiteconverted).Into(content_image);


        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // Android.Resource.Id.Home is the up button enabled in OnCreate; returning true marks
            // the event as handled.
            if (id == Android.Resource.Id.Home)
            {
                Finish();

                // Called right after Finish so the closing activity slides out to the right while
                // the previous one slides in from the left.
                OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
