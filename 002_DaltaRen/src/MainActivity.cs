/*
 * OnCreate unpacks the sign-in extras into fields, builds the toolbar, the six tabs and the
 * drawer, and starts the region service. The drawer opens the beacon screens, signs out, or
 * fetches the content categories on a worker thread before opening their list. Other parts read
 * state back through getToken, getCode and the static getname and _points, so those hold values
 * only after OnCreate has run once.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using DaltaRen.Fragments;
using DaltaRen.Restful_API;
using Newtonsoft.Json;

namespace DaltaRen
{
    /// <summary>
    /// The hub the signed-in user lands on. Sign-in passes the extras User, User_D and Token (JSON);
    /// the fragments read the token and the referral code from here, and the region service the
    /// user's name.
    /// </summary>
    [Activity(Label = "DaltaRen", Theme = "@style/MyTheme")]
    public class MainActivity : AppCompatActivity
    {
        /// <summary>
        /// These are static, so the points balance and the name outlive this instance and can be
        /// read without a reference to it; each OnCreate overwrites them with the newest sign-in.
        /// </summary>
        public static int _points;
        static string name;
        private UserAuthentication user;
        private UserDetails.RootObject userdetails;
        private Token token;
        private DrawerLayout drawerLayout;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.include_list_viewpager);

            // All three extras must be present and hold valid JSON; User_D supplies the name,
            // referral code and points used below.
            user = JsonConvert.DeserializeObject<UserAuthentication>(Intent.GetStringExtra("User"));
            userdetails = JsonConvert.DeserializeObject<UserDetails.RootObject>(Intent.GetStringExtra("User_D"));
            token = JsonConvert.DeserializeObject<Token>(Intent.GetStringExtra("Token"));
            name = userdetails.name;
            _points = userdetails.points;

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = "Welcome " + userdetails.name;
            Fontclass.Toolbarfont.changetoolbarfont(toolbar, this);

            var viewPager = FindViewById<ViewPager>(Resource.Id.viewpager);
            var adapter = new TabsAdapter(SupportFragmentManager);
            // The order of these calls fixes each tab's position and title, since TabsAdapter
            // keeps both in parallel lists.
            adapter.AddFragment(new FavouriteContentFragment(), "Favourites");
            adapter.AddFragment(new UserRecentViewsFragment(), "Recent views");
            adapter.AddFragment(new QRcameraFragment(), "QR scan");
            adapter.AddFragment(new AllOfferFragment(), "Offers");
            adapter.AddFragment(new Invitefragment(), "Invite");
            adapter.AddFragment(new StoreFragment(), "Stores");
            viewPager.Adapter = adapter;
            // A tab's root may be hidden before its animation (AllOfferFragment): showing the tab makes it visible.
            viewPager.PageSelected += (sender, e) => adapter.GetItem(e.Position).View.Visibility = ViewStates.Visible;
            // This is called after the adapter is set, so the tab strip takes its labels from
            // GetPageTitleFormatted.
            FindViewById<TabLayout>(Resource.Id.tabs).SetupWithViewPager(viewPager);

            drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            var navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
            navigationView.NavigationItemSelected += (sender, e) =>
            {
                // The item is checked and the drawer closed before the action runs, so the drawer
                // shows the choice even when a new screen opens.
                e.MenuItem.SetChecked(true);
                drawerLayout.CloseDrawers();
                OnNavigationItem(e.MenuItem.ItemId);
            };

            // The region service welcomes the user near the store's beacons.
            StartService(new Intent(this, typeof(Services.RangeNootifier)));
        }

        /// <summary>Opens the screen a drawer item names.</summary>
        void OnNavigationItem(int itemId)
        {
            switch (itemId)
            {
                case Resource.Id.nav_beacondiscovery:
                    var beaconscan = new Intent(this, typeof(Beaconscan.BeaconscanActivity));
                    // The token is sent on as JSON, the same form this activity received it in, so
                    // the next screen can deserialize it the way OnCreate does here.
                    beaconscan.PutExtra("Token", JsonConvert.SerializeObject(token));
                    StartActivity(beaconscan);
                    break;
                case Resource.Id.nav_nearby:
                    var eddystone = new Intent(this, typeof(Beaconscan.EddystoneActivity));
                    eddystone.PutExtra("Token", JsonConvert.SerializeObject(token));
                    StartActivity(eddystone);
                    break;
                case Resource.Id.nav_logout:
                    // This stops the service started in OnCreate before leaving, then closes this
                    // screen and opens sign-in.
                    StopService(new Intent(this, typeof(Services.RangeNootifier)));
                    Finish();
                    StartActivity(new Intent(this, typeof(UserAccounts.SigninActivity)));
                    break;
                case Resource.Id.nav_contentlist:
                    // The network check and the HTTP request run on a pool thread, which keeps the
                    // UI thread free.
                    System.Threading.ThreadPool.QueueUserWorkItem(o => opencontentcategories());
                    break;
            }
        }

        /// <summary>Loads the content categories and opens the list to choose from.</summary>
        private async void opencontentcategories()
        {
            if (NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection())
            {
                var client = new System.Net.Http.HttpClient();
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token.access_token);
                var response = await client.GetAsync(ApiSettings.BaseUrl + "/api/content/categories");
                var categories = await response.Content.ReadAsStringAsync();
                // Any reply whose text contains error, wherever it occurs, counts as a failure and
                // falls through to the alert; a plain category list opens the screen.
                if (!categories.Contains("error"))
                {
                    RunOnUiThread(() =>
                    {
                        var intent = new Intent(this, typeof(UserAccounts.ContentCategoryListActivity));
                        intent.PutExtra("List_Content", categories);
                        intent.PutExtra("Token", JsonConvert.SerializeObject(token));
                        StartActivity(intent);
                    });
                    // Returning here skips the alert below, which is reached only when offline or
                    // when the reply contains error.
                    return;
                }
            }
            RunOnUiThread(() =>
            {
                var alert = new Android.Support.V7.App.AlertDialog.Builder(this).Create();
                alert.SetTitle("Error");
                alert.SetMessage("Could not load the content categories. Please check internet connection");
                alert.SetIcon(Resource.Drawable.warning);
                alert.SetButton((int)DialogButtonType.Positive, "OK", (o, args) => { });
                alert.Show();
            });
        }

        /// <summary>
        /// Returns the raw access token for Authorization headers, unlike the JSON Token extras
        /// passed between screens.
        /// </summary>
        public string getToken()
        {
            return token.access_token;
        }

        public string getCode()
        {
            return userdetails.referral_code;
        }

        public static string getname()
        {
            return name;
        }

        /// <summary>The tabs: one fragment each, with its title.</summary>
        class TabsAdapter : Android.Support.V4.App.FragmentPagerAdapter
        {
            /// <summary>
            /// Index i of fragments and of titles belongs to the same tab; AddFragment adds to
            /// both, so they stay the same length.
            /// </summary>
            readonly List<Android.Support.V4.App.Fragment> fragments = new List<Android.Support.V4.App.Fragment>();
            readonly List<string> titles = new List<string>();

            public TabsAdapter(Android.Support.V4.App.FragmentManager fm) : base(fm) { }

            public void AddFragment(Android.Support.V4.App.Fragment fragment, string title)
            {
                fragments.Add(fragment);
                titles.Add(title);
            }

            public override int Count => fragments.Count;

            /// <summary>
            /// Returns the instance added in OnCreate rather than creating a new one, so the
            /// PageSelected handler there reaches the same fragment.
            /// </summary>
            public override Android.Support.V4.App.Fragment GetItem(int position) => fragments[position];

            public override Java.Lang.ICharSequence GetPageTitleFormatted(int position) => new Java.Lang.String(titles[position]);
        }
    }
}
