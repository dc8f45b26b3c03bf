/*
 * Reads the reviews and the token from JSON extras in OnCreate, titles the toolbar with the
 * content name, and adds one plain TextView per review to the container layout in list order; the
 * toolbar's Up arrow closes the screen and returns to the one that opened it.
 */
using System.Collections.Generic;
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
    /// The reviews of one content: the adapter passes them as the extra BeaconReview (JSON list),
    /// with the Token and the content's title (ContentName); each review shows its writer, rating
    /// and text.
    /// </summary>
    [Activity(Label = "Reviews")]
    public class ReviewContentActivity : AppCompatActivity
    {
        List<Restful_API.ListContentUserReviews.RootObject> reviews;
        Token token;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ReviewLayout);

            reviews = JsonConvert.DeserializeObject<List<Restful_API.ListContentUserReviews.RootObject>>(Intent.GetStringExtra("BeaconReview"));
            token = JsonConvert.DeserializeObject<Token>(Intent.GetStringExtra("Token"));

            SetSupportActionBar(FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = Intent.GetStringExtra("ContentName");

            var list = FindViewById<LinearLayout>(Resource.Id.container);
            foreach (var review in reviews)
            {
                // Each row reads name (rating/10): body; a review by Ann rated 8 with the body
                // Great shop shows as Ann (8/10): Great shop. An empty list leaves the container
                // blank.
                list.AddView(new TextView(this) { Text = string.Format("{0} ({1}/10): {2}", review.user.name, review.consumer_review_rating, review.consumer_review_body) });
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home is the Up arrow enabled in OnCreate; returning true marks the tap as handled.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
