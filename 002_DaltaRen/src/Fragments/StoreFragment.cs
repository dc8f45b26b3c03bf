/*
 * The list view, its adapter and the vendor list are wired up empty in OnCreateView. The vendors
 * are then fetched on a thread-pool thread with the host's bearer token and appended on the UI
 * thread, after which the adapter redraws. A tapped row's position indexes the same list to find
 * the vendor id to open.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.Restful_API;
using DaltaRen.Restful_API.Vendorprofilelist;
using Newtonsoft.Json;

namespace DaltaRen.Fragments
{
    /// <summary>
    /// The stores tab: loads the vendors into StoreVendorAdapter the first time it is shown; a tap
    /// opens the store's details.
    /// </summary>
    public class StoreFragment : Android.Support.V4.App.Fragment
    {
        private RecyclerView storeRecyclerView;
        private StoreVendorAdapter storeAdapter;
        /// <summary>
        /// The adapter holds this same list instance, so rows appear only by changing this list and
        /// then notifying the adapter.
        /// </summary>
        private readonly List<RootObject> stores = new List<RootObject>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.storefragmentlayout, container, false);
            storeRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.storecontent_recyclerView);
            storeRecyclerView.SetLayoutManager(new LinearLayoutManager(storeRecyclerView.Context));
            storeAdapter = new StoreVendorAdapter(stores, Activity);
            storeAdapter.ItemClick += OnItemClick;
            storeRecyclerView.SetAdapter(storeAdapter);

            // The token is read on the UI thread before the work is queued; the host must be
            // MainActivity or the cast throws.
            var token = ((MainActivity)Activity).getToken();
            System.Threading.ThreadPool.QueueUserWorkItem(o => loadstores(token));
            return view;
        }

        private async void loadstores(string token)
        {
            // Both the connectivity state and a live check must pass. The toast is posted to the
            // UI thread because this method runs on a worker thread.
            if (!(NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection()))
            {
                Activity.RunOnUiThread(() => Toast.MakeText(Activity, "Please check internet connection", ToastLength.Long).Show());
                return;
            }
            var client = new HttpClient();
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            var vendors = JsonConvert.DeserializeObject<List<RootObject>>(await client.GetStringAsync(ApiSettings.BaseUrl + "/api/vendors"));
            Activity.RunOnUiThread(() =>
            {
                stores.AddRange(vendors);
                storeAdapter.NotifyDataSetChanged();
            });
        }

        void OnItemClick(object sender, int position)
        {
            var intent = new Intent(Activity, typeof(StoreDetails.ViewStoreDetailsActivity));
            intent.PutExtra("VendorID", stores[position].id);
            // This passes on the host's Token extra, which is the JSON form, not the raw access
            // token.
            intent.PutExtra("Token", Activity.Intent.GetStringExtra("Token"));
            StartActivity(intent);
        }
    }
}
