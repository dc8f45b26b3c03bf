/*
 * Loads one vendor's profile from the web API with the user's bearer token. It fills the header
 * with the profile, groups the vendor's content by category name and gives the groups to
 * StoreContentVendorDetailsAdapter for the list. OnCreate reads the token and the views and then
 * calls LoadStore. LoadStore sets store_name and store_logo before it creates the adapter, so a
 * row never sees them unset. The map menu item works only after vendorprofile has loaded.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.Fontclass;
using DaltaRen.Restful_API;
using Newtonsoft.Json;
using Square.Picasso;

namespace DaltaRen.StoreDetails
{
    /// <summary>
    /// One store: its logo, address and content, grouped in sections by category name through
    /// StoreContentVendorDetailsAdapter. The store list starts it with the extras VendorID (the
    /// vendor's id) and Token (the signed-in user's token as JSON). The adapter reads tokenaccess,
    /// store_logo and store_name from here when a row opens a product.
    /// </summary>
    [Activity(Label = "ViewStoreDetailsActivity")]
    public class ViewStoreDetailsActivity : AppCompatActivity
    {
        /// <summary>
        /// Set in OnCreate before LoadStore runs, because the request's Authorization header needs
        /// it.
        /// </summary>
        public string tokenaccess;
        public string store_logo;
        public string store_name;

        /// <summary>
        /// Stays null until a load succeeds; the map menu item checks for that.
        /// </summary>
        private Restful_API.Viewvendorprofile.RootObject vendorprofile;
        private RecyclerView storecontent_recyclerView;
        private ImageView store_image;
        private TextView store_address;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Viewstoredetails);

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            Toolbarfont.changetoolbarfont(toolbar, this);

            // The Token extra is JSON, and only its access_token is kept.
            tokenaccess = JsonConvert.DeserializeObject<Token>(Intent.GetStringExtra("Token")).access_token;

            store_image = FindViewById<ImageView>(Resource.Id.card_store_image);
            store_address = FindViewById<TextView>(Resource.Id.card_vendor_physical_address);
            storecontent_recyclerView = FindViewById<RecyclerView>(Resource.Id.viewstoredetailsrecyclerView);
            // The RecyclerView needs a layout manager before the adapter set in LoadStore can lay
            // out rows.
            storecontent_recyclerView.SetLayoutManager(new LinearLayoutManager(this));

            // A missing VendorID extra gives 0, and the request then goes to /api/vendors/0.
            LoadStore(Intent.GetIntExtra("VendorID", 0));
        }

        /// <summary>
        /// Gets the vendor's profile from the web API and shows it. Runs on the UI thread; the
        /// request is awaited, so the screen stays responsive meanwhile.
        /// </summary>
        async void LoadStore(int vendorId)
        {
            // Without a connection, only a toast appears, and the header and list stay empty.
            if (!NetworkCheck.IsInternet())
            {
                Toast.MakeText(this, "Please check internet connection", ToastLength.Long).Show();
                return;
            }
            try
            {
                // The using block disposes the client once the reply body has been read.
                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + tokenaccess);
                    var response = await client.GetAsync(ApiSettings.BaseUrl + "/api/vendors/" + vendorId);
                    string result = await response.Content.ReadAsStringAsync();
                    // On an error status the body is logged, the screen stays empty and
                    // vendorprofile keeps its old value, so the map menu item still does nothing.
                    if (!response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Store details: " + result);
                        Toast.MakeText(this, "Store details are not available. Try again later.", ToastLength.Long).Show();
                        return;
                    }
                    vendorprofile = JsonConvert.DeserializeObject<Restful_API.Viewvendorprofile.RootObject>(result);
                }
            }
            catch (HttpRequestException e)
            {
                Console.WriteLine(e);
                Toast.MakeText(this, "Store details are not available. Try again later.", ToastLength.Long).Show();
                return;
            }

            // LoadStore is started from OnCreate on the UI thread, so the code after each await
            // resumes there and can set views directly.
            store_name = vendorprofile.vendor_name;
            store_logo = vendorprofile.vendor_logo;
            Title = store_name;
            store_address.Text = vendorprofile.vendor_physical_address;
            Picasso.With(this).Load(store_logo).Error(Resource.Drawable.Errorimage).Placeholder(Resource.Drawable.Vendorlogoplaceholder).Into(store_image);

            // One section per category name, in the order the categories first appear.
            var sections = new Dictionary<string, List<Restful_API.Viewvendorprofile.Content>>();
            // Example: contents in the categories Drinks, Snacks, Drinks give two sections, Drinks
            // with the first and third items and Snacks with the second.
            foreach (var content in vendorprofile.content)
            {
                string category = content.content_category.content_category_name;
                if (!sections.ContainsKey(category))
                {
                    // Category names are compared exactly and case-sensitively, so "Drinks" and
                    // "drinks" make two sections.
                    sections[category] = new List<Restful_API.Viewvendorprofile.Content>();
                }
                sections[category].Add(content);
            }
            // The adapter gets the whole profile and the sections, plus this activity so it can
            // read the public fields.
            storecontent_recyclerView.SetAdapter(new StoreContentVendorDetailsAdapter(vendorprofile, sections, this));
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.store_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                case Resource.Id.menu_storemap:
                    // The store's place is known once its profile has loaded.
                    if (vendorprofile != null)
                    {
                        var mapIntent = new Intent(this, typeof(StoreMapActivity));
                        mapIntent.PutExtra("StoreName", vendorprofile.vendor_name);
                        mapIntent.PutExtra("StoreLat", vendorprofile.vendor_latitude);
                        mapIntent.PutExtra("StoreLong", vendorprofile.vendor_longitude);
                        StartActivity(mapIntent);
                    }
                    // The tap is consumed even before the profile loads, so it does nothing
                    // silently then.
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
