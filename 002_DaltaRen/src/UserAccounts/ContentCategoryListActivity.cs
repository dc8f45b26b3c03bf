/*
 * Shows a list of content categories passed in as JSON through the intent and lets the user store
 * them on the server one at a time. Clicking a row's checkbox raises the adapter's ItemClick with
 * that row's position. The handler records the category id in CategoryNum, awaits
 * storeusercontent, and on a true result deletes the row and updates the empty-state views.
 * storeusercontent reads CategoryNum and the bearer token, shows a progress dialog, posts the
 * request, then schedules messagestatus and the progress dialog's dismissal. The activity also
 * acts as the success dialog's confirm listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.Restful_API;
using Newtonsoft.Json;
using CN.Pedant.SweetAlert;

namespace DaltaRen.UserAccounts
{
    /// <summary>
    /// Listing screen-size and orientation changes stops Android from recreating the activity on
    /// rotation, so the loaded list, CategoryNum and any open dialog survive it.
    /// </summary>
    [Activity(Label = "Content CategoryList", ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class ContentCategoryListActivity : AppCompatActivity,SweetAlertDialog.IOnSweetClickListener
    {
        RecyclerView cRecyclerView;
        private RecyclerView.LayoutManager cLayoutManager;
        ContentListAdapter cAdapter;
        AllContentCategories all_content_categories;
        Token token;
        /// <summary>
        /// Deserialized category list. The adapter holds this same list object, so rows it deletes
        /// also leave this list, and positions here keep matching the adapter's.
        /// </summary>
        List<AllContentCategories> categorylistadapter;
        /// <summary>
        /// Id of the category last clicked. It is set before storeusercontent runs, and that method
        /// reads it to build the request body.
        /// </summary>
        int CategoryNum;
        /// <summary>
        /// Empty-state image and text, visible only while the adapter has no rows.
        /// </summary>
        ImageView nearbybeaconcontentlistimage;
        TextView nearbybeaconcontentlistscan;

        /// <summary>
        /// Progress dialog created on the UI thread inside storeusercontent. Either the delayed
        /// success action or the HttpRequestException handler dismisses it.
        /// </summary>
        SweetAlertDialog progressDialog;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.content_categorylistcontent);

            nearbybeaconcontentlistimage = FindViewById<ImageView>(Resource.Id.NearbyBeaconContentListImageView);
            nearbybeaconcontentlistscan = FindViewById<TextView>(Resource.Id.NearbyBeaconContentListScanTextView);
             Android.Support.V7.Widget.Toolbar toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);

            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            Fontclass.Toolbarfont.changetoolbarfont(toolbar, this);
            // Both extras are expected to hold JSON: a list of categories, and a token object
            // whose access_token is sent as the bearer credential.
            categorylistadapter = JsonConvert.DeserializeObject<List<AllContentCategories>>(Intent.GetStringExtra("List_Content"));
            token = JsonConvert.DeserializeObject<Token>(Intent.GetStringExtra("Token"));
            cRecyclerView = FindViewById<RecyclerView>(Resource.Id.ContentcategoryselectionRecyclerView);

            // The nested-scrolling property is only set when the device reports API level 21 or
            // higher; older devices keep the default.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                cRecyclerView.NestedScrollingEnabled = false;
            }
            cLayoutManager = new LinearLayoutManager(this);
            cRecyclerView.SetLayoutManager(cLayoutManager);
            cAdapter = new ContentListAdapter(categorylistadapter);
            // The id is read before the await, so it comes from the row as it stood at click time.
            cAdapter.ItemClick += async (object sender, int position) =>
            {
                CategoryNum = categorylistadapter[position].id;
                if (!await storeusercontent())
                {
                    return;
                }
                RunOnUiThread(() =>
                {
                    // Only a category the server stored leaves the list.
                    cAdapter.DeleteItem(position);
                    // Re-evaluated after each deletion, so the empty-state views appear once the
                    // last category is stored.
                    if (cAdapter.ItemCount == 0)
                    {
                        nearbybeaconcontentlistimage.Visibility = ViewStates.Visible;
                        nearbybeaconcontentlistscan.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        nearbybeaconcontentlistimage.Visibility = ViewStates.Gone;
                        nearbybeaconcontentlistscan.Visibility = ViewStates.Gone;
                    }
                });
            };
            cRecyclerView.SetAdapter(cAdapter);
            // Sets the initial empty state; an empty List_Content shows the image and text at
            // once.
            RunOnUiThread(() =>
            {
                if (cAdapter.ItemCount == 0)
                {
                    nearbybeaconcontentlistimage.Visibility = ViewStates.Visible;
                    nearbybeaconcontentlistscan.Visibility = ViewStates.Visible;
                }
                else
                {
                    nearbybeaconcontentlistimage.Visibility = ViewStates.Gone;
                    nearbybeaconcontentlistscan.Visibility = ViewStates.Gone;
                }
            });

        }
        /// <summary>
        /// Home is the up arrow enabled in OnCreate, and it closes this screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    this.Finish();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }


        /// <summary>
        /// Returns true only after a success status is received; the success dialog then appears
        /// later on the UI thread. Returns false when either network check fails, or when a
        /// WebException, HttpRequestException or JsonException is caught.
        /// </summary>
        private async Task<bool> storeusercontent()
        {
            // Local copy of the access token; it shadows the field of the same name for the rest
            // of the method.
            var token = this.token.access_token.ToString();
            try
            {
                if (NetworkCheck.IsInternet() == true && NetworkCheck.CheckForInternetConnection() == true)
                {
                    // TickCount is in milliseconds. The measured request time is reused below as
                    // the delay before the success dialog.
                    long startTime = System.Environment.TickCount;
                    RunOnUiThread(() =>
                    {

                        progressDialog = new SweetAlertDialog(this, SweetAlertDialog.ProgressType);
                        progressDialog.ProgressHelper.BarColor = ContextCompat.GetColor(this, Resource.Color.bg_gradient_end);
                        progressDialog.SetTitleText("Saving Content...");
                        // The dialog cannot be cancelled; only the delayed action or a failed request closes it.
                        progressDialog.SetCancelable(false);
                        progressDialog.Show();

                    
                    });
                    using var client = new HttpClient();
                    var jsonData = "{\"categories\": {\"0\": \"1\",\"1\": \"2\",\"2\": \"3\"}}";
                   // Sends the category as a one-entry map keyed by the id minus one; for
                   // CategoryNum 3 the body is {"categories": {"2": "3"}}.
                   string json = "{\"categories\": {\"" + (CategoryNum - 1) + "\": \"" + CategoryNum + "\"}}";
                    var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
                    // Each call builds a new client, so the header is added once per request.
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    var response = await client.PostAsync(ApiSettings.BaseUrl + "/api/user/store/content/categories", content);
                    var responses = response;

                    // An error status throws, and the catch below tells the user; the body is only logged.
                    responses.EnsureSuccessStatusCode();
                    string responseString = await responses.Content.ReadAsStringAsync();
                    var data = responseString;
                    System.Console.WriteLine(json);
                    System.Console.WriteLine(jsonData);
                    System.Console.WriteLine(data);
                    long elapsedTime = System.Environment.TickCount - startTime;
                    System.Console.WriteLine("Total elapsed http request/response time in milliseconds: " + elapsedTime);
                    RunOnUiThread(() =>
                    {
                        // The Handler is created on the UI thread, so the delayed action runs
                        // there. With an elapsed time of 350 ms, the success dialog shows and the
                        // progress dialog closes 350 ms after posting.
                        Handler handler = new Handler();
                        Action action = () =>
                        {
                            messagestatus();
                            progressDialog.DismissWithAnimation();
                        };
                        handler.PostDelayed(action, elapsedTime);
                    });
                    // True is returned as soon as the action is posted, before the success dialog
                    // appears.
                    return true;

                }
                else
                {

                    System.Console.WriteLine("Please connect to the internet");

                    // No progress dialog was opened on this path, so only this alert is shown, and
                    // the method then reaches the final return false.
                    RunOnUiThread(() =>
                    {

                        Android.Support.V7.App.AlertDialog.Builder messagealert = new Android.Support.V7.App.AlertDialog.Builder(this);
                        Android.Support.V7.App.AlertDialog alert = messagealert.Create();
                        alert.SetTitle("Error");
                        alert.SetMessage("Please check internet connection");
                        alert.SetIcon(Resource.Drawable.warning);
                        alert.SetButton(-1, "OK", (o, args) =>
                        {
                        });
                        alert.Show();
                    });

                }
            }
            catch (WebException ex)
            {
                // The response can be null, so an empty stream is read in its place; the error
                // text is only logged and no dialog is shown.
                using (var reader = new System.IO.StreamReader(ex.Response?.GetResponseStream() ?? System.IO.Stream.Null))
                {
                    var error = reader.ReadToEnd();
                    System.Console.WriteLine(error);
                    System.Console.WriteLine(ex);
                }
                   


            }
            catch (HttpRequestException ex)
            {
                // Covers failed connections and the non-success statuses thrown by
                // EnsureSuccessStatusCode. The progress dialog is closed before the error alert
                // appears.
                System.Console.WriteLine(ex);
                RunOnUiThread(() =>
                {
                    progressDialog.DismissWithAnimation();
                    Android.Support.V7.App.AlertDialog alert = new Android.Support.V7.App.AlertDialog.Builder(this).Create();
                    alert.SetTitle("Error");
                    alert.SetMessage("Your content interests could not be stored. Please try again");
                    alert.SetIcon(Resource.Drawable.warning);
                    alert.SetButton(-1, "OK", (o, args) => { });
                    alert.Show();
                });
            }
            catch (Newtonsoft.Json.JsonException ex)
                {
                    System.Console.WriteLine(ex);
                }
            return false;
            }

        /// <summary>
        /// Builds a success dialog whose confirm button calls OnClick on this activity.
        /// </summary>
        private void messagestatus()
        {

            SweetAlertDialog messageboard = new SweetAlertDialog(this, SweetAlertDialog.SuccessType);
            messageboard.SetTitleText("Success");
            messageboard.SetContentText("We have successfully stored your content interests");
            messageboard.SetConfirmClickListener(this);
            messageboard.Show();
        }
        /// <summary>
        /// Confirm-listener callback for the success dialog; it only dismisses the dialog that was
        /// tapped.
        /// </summary>
        public void OnClick(SweetAlertDialog p0)
        {
            p0.DismissWithAnimation();
        }
    }
}
