/*
 * Shows a list of beacon content items handed over by the starting intent and lets the user open,
 * favourite, like, review or share each one. OnCreate deserialises the item list and the access
 * token from intent extras and binds them to a BeaconContentAdapter. A tap on an item stores the
 * clicked value in ContentID and loads that item from the content API. The favourite, likecontent,
 * beacon_contentreview and sharecontent methods take an index into the same list; the first three
 * post to a user endpoint with the bearer token, and sharecontent opens a share chooser. Each
 * request method shows a progress dialog, checks connectivity, inspects the reply and reports the
 * outcome in an alert, and on success it dismisses the progress dialog after a delay equal to the
 * measured request time.
 */
using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using System.Collections.Generic;
using Android.Support.V4.Content;
using CN.Pedant.SweetAlert;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using Android.Widget;
using DaltaRen.Restful_API;
using System.Net.Http;
using System.IO;
using static DaltaRen.Restful_API.BeaconContentMedia;
using Square.Picasso;
using System.Threading.Tasks;
using static DaltaRen.Restful_API.ListContentUserReviews;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace DaltaRen.BeaconContent
{
    /// <summary>
    /// Orientation and screen-size changes are declared as handled, so rotating does not recreate
    /// the activity. The deserialised list, the token and ContentID therefore survive rotation
    /// without being restored from the bundle.
    /// </summary>
    [Activity(Label = "Beacon Content", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class GetBeaconContentActivity : AppCompatActivity
    {
        /// <summary>
        /// The RecyclerView and its linear layout manager are created once in OnCreate and hold the
        /// cards built by cAdapter.
        /// </summary>
        RecyclerView cRecyclerView;
        RecyclerView.LayoutManager cLayoutManager;
        public BeaconContentAdapter cAdapter;
        Restful_API.BeaconContentMedia.Content beacon_contentmedia;
        /// <summary>
        /// The list of items parsed from the "Beacon_Content" extra. Every index-based method
        /// (favourite, like, review, share) reads an element from it, so an index must lie between
        /// 0 and Count - 1.
        /// </summary>
        List<Restful_API.BeaconContentMedia.Content> beacon_contentmedialist;
        List<ContentMedia> badapter;
        /// <summary>
        /// The parsed "Token" extra. Its access_token is sent as the bearer credential on every
        /// request, and it is forwarded to the next activity.
        /// </summary>
        Token token;
        /// <summary>
        /// Written by the adapter's ItemClick handler just before viewspecificbeaconcontent runs.
        /// That method then reads it as the id in the request URL, so the assignment must come
        /// first.
        /// </summary>
        int ContentID;
        public List<Restful_API.ListContentUserReviews.RootObject> list_review;
        public Restful_API.ListContentUserReviews.RootObject _list_rv;
        ImageView nearbybeaconcontentlistimage;
        /// <summary>
        /// mysub and availsub are hidden on create. The scan text and image form the empty-list
        /// placeholder.
        /// </summary>
        TextView nearbybeaconcontentlistscan, mysub, availsub;

        /// <summary>
        /// Builds the screen in a fixed order: views and toolbar first, then the extras, then the
        /// adapter. The adapter needs both the list and the token before it is created.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_nearby_beacons);

            nearbybeaconcontentlistimage = FindViewById<ImageView>(Resource.Id.nearbybeaconcontentlistimage);
            nearbybeaconcontentlistscan = FindViewById<TextView>(Resource.Id.nearbybeaconcontentlistscan);
            mysub = FindViewById<TextView>(Resource.Id.mtvsubhead11);
            availsub = FindViewById<TextView>(Resource.Id.mtvsubhead33);
            // These two subheadings are collapsed with Gone, so they also take no layout space.
            mysub.Visibility = ViewStates.Gone;
            availsub.Visibility = ViewStates.Gone;

            Android.Support.V7.Widget.Toolbar toolBar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.mtoolBarview);
            SetSupportActionBar(toolBar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            // Both extras must be present and must hold JSON of the expected shape. Every later
            // method relies on beacon_contentmedialist and token being set here.
            beacon_contentmedialist = JsonConvert.DeserializeObject<List<Restful_API.BeaconContentMedia.Content>>(Intent.GetStringExtra("Beacon_Content"));
            token = JsonConvert.DeserializeObject<Token>(Intent.GetStringExtra("Token"));

            Console.WriteLine("Get Content: " + beacon_contentmedialist.Count().ToString());

            cRecyclerView = FindViewById<RecyclerView>(Resource.Id.nearbylistrecyclerView);
            // The NestedScrollingEnabled property is only set on API level 21 and later; older
            // devices keep the default.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                cRecyclerView.NestedScrollingEnabled = false;
            }

            cLayoutManager = new LinearLayoutManager(this);
            cRecyclerView.SetLayoutManager(cLayoutManager);

            // The activity passes itself to the adapter together with the list and the token. This
            // lets the cards call back into the public methods below, such as requestfailedstatus.
            cAdapter = new BeaconContentAdapter(beacon_contentmedia, beacon_contentmedialist, this, token);

            // The handler is an async lambda, so the adapter's event returns at the first await.
            // The value the adapter reports is stored in ContentID and then used as the id in the
            // content request.
            cAdapter.ItemClick += async (sender, position) =>
            {
                ContentID = position;
                await viewspecificbeaconcontent();
            };

            cRecyclerView.SetAdapter(cAdapter);

            // With zero items, the placeholder image and the scan text are shown. Otherwise both
            // are collapsed so that the list fills the screen.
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
        }

        /// <summary>
        /// Only the toolbar's up arrow is handled here; every other menu item goes to the base
        /// implementation.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow closes this activity and returns to the one below it on the back
                // stack. Returning true marks the event as consumed.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Fetches one content item by ContentID and opens a viewer activity chosen by the item's
        /// content_media_type. Errors are reported in alerts, and the progress dialog is dismissed
        /// in every handled path.
        /// </summary>
        private async Task viewspecificbeaconcontent()
        {
            // This line runs before the try block, so a missing token or access_token fails here
            // and is not handled by any of the catch clauses below.
            string _token = token.access_token.ToString();
            SweetAlertDialog progressDialog = new SweetAlertDialog(this, SweetAlertDialog.ProgressType);

            try
            {
                // Both connectivity checks must pass. If either fails, the else branch only shows
                // an alert, and the progress dialog is never shown.
                if (NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection())
                {
                    // TickCount counts milliseconds. The difference taken after the request later
                    // becomes the delay before the progress dialog closes.
                    long startTime = System.Environment.TickCount;
                    progressDialog.ProgressHelper.BarColor = ContextCompat.GetColor(this, Resource.Color.appcolor);
                    progressDialog.SetTitleText("Loading Content...");
                    progressDialog.SetCancelable(false);
                    progressDialog.Show();

                    using HttpClient httpClient = new HttpClient();
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // The header is added to this client's defaults, so it goes with the GET
                    // below. The client is disposed at the end of the enclosing block.
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _token);

                    //Sending the request to view specific content
                    HttpResponseMessage response = await httpClient.GetAsync(ApiSettings.BaseUrl + "/api/content/get/" + ContentID);
                    // The body is read as text before the status is checked, so the raw reply is
                    // logged whether or not the request succeeded.
                    var tokenjson = await response.Content.ReadAsStringAsync();

                    Console.WriteLine("HTML String: " + response.ToString());
                    Console.WriteLine(tokenjson);

                    // The portal answers a failure with an error status, so a title or body that
                    // contains "error" is no failure. The check runs before parsing so that an
                    // error payload never reaches the deserialiser below.
                    if (!response.IsSuccessStatusCode)
                    {
                        // The alert is built inside RunOnUiThread. Its OK handler is the only
                        // place that closes the progress dialog on this path, so the spinner stays
                        // up until the user taps OK.
                        RunOnUiThread(() =>
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            AlertDialog alert = builder.Create();
                            alert.SetTitle("Error");
                            alert.SetMessage("Something went wrong. Please try again");
                            alert.SetIcon(Resource.Drawable.alerticon);

                            // The handler is declared as null first and then assigned, the same
                            // pattern the other alerts in this class use.
                            EventHandler<DialogClickEventArgs> handler = null;

                            handler = (o, args) =>
                            {
                                progressDialog.Dismiss();
                            };

                            alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                            alert.Show();
                        });

                        // Returning here skips parsing and navigation, and no delayed dismissal is
                        // queued.
                        return;
                    }

                    var tokenresult_root = JsonConvert.DeserializeObject<Restful_API.ViewSpecificBeaconContent.RootObject>(tokenjson);
                    // The title, body and category fields below are dereferenced with ToString, so
                    // a null in any of them throws NullReferenceException. That exception is not
                    // caught by any catch block in this method.
                    var tit = tokenresult_root.content_title.ToString();
                    var bod = tokenresult_root.content_body.ToString();

                    // content_category must also be non-null; otherwise the member access throws
                    // before ToString is called.
                    var cnam = tokenresult_root.content_category.content_category_name.ToString();
                    var cdesc = tokenresult_root.content_category.content_category_description.ToString();

                    // The loop only writes each media URL to the console and does not change the
                    // parsed result.
                    foreach (var item in tokenresult_root.content_media)
                    {
                        Console.WriteLine("URL: " + item.content_media_url);
                    }

                    // The token goes through a JSON round trip into a fresh Token object, which is
                    // what the next activity receives as its "Token" extra.
                    var token_str_api = JsonConvert.SerializeObject(token);
                    var token_object = JsonConvert.DeserializeObject<Token>(token_str_api);

                    // Type 1 opens ViewSpecificBeaconContentActivity and type 2 opens
                    // ViewSpecificBeaconVideoContentActivity. Both get the whole parsed item
                    // re-serialised as JSON. The two checks are separate ifs, so any other value
                    // starts no activity, but the dismissal below is still queued.
                    if (tokenresult_root.content_media_type == 1)
                    {
                        Intent intent = new Intent(this, typeof(ViewSpecificBeaconContentActivity));
                        intent.PutExtra("ViewSpecificBeaconContent", JsonConvert.SerializeObject(tokenresult_root));
                        intent.PutExtra("Token", JsonConvert.SerializeObject(token_object));
                        StartActivity(intent);
                    }
                    if (tokenresult_root.content_media_type == 2)
                    {
                        Intent intent = new Intent(this, typeof(ViewSpecificBeaconVideoContentActivity));
                        intent.PutExtra("ViewSpecificBeaconContent", JsonConvert.SerializeObject(tokenresult_root));
                        intent.PutExtra("Token", JsonConvert.SerializeObject(token_object));
                        StartActivity(intent);
                    }

                    // The measured time covers the request, reading the body, parsing and
                    // StartActivity. For example, a start at 10 000 and an end at 10 640 gives
                    // 640.
                    long elapsedTime = System.Environment.TickCount - startTime;
                    Console.WriteLine("Total elapsed http request/response time in milliseconds: " + elapsedTime);

                    // The Handler is created inside RunOnUiThread, so it binds to the main
                    // thread's looper, and the dismissal runs there.
                    RunOnUiThread(() =>
                    {
                        var handler = new Handler();
                        System.Action action = delegate ()
                        {
                            progressDialog.Dismiss();
                        };
                        // The progress dialog is dismissed after waiting as long again as the
                        // request took. In the 640 ms example it closes 640 ms after this call,
                        // while the new activity is already starting.
                        handler.PostDelayed(action, elapsedTime);
                    });
                }
                else
                {
                    // Only the console message and the alert below run on this path; no request is
                    // sent.
                    Console.WriteLine("Please connect to the internet");

                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        AlertDialog alert = builder.Create();
                        alert.SetTitle("Error");
                        alert.SetMessage("Please check internet connection");
                        alert.SetIcon(Resource.Drawable.alerticon);

                        EventHandler<DialogClickEventArgs> handler = null;

                        // The OK handler is empty because no progress dialog was shown on this
                        // path.
                        handler = (o, args) =>
                        {
                        };

                        alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                        alert.Show();
                    });
                }
            }
            catch (WebException exception)
            {
                // exception.Response is null when no connection was made at all.
                RunOnUiThread(() => progressDialog.Dismiss());
                // Falling back to Stream.Null gives a reader whose ReadToEnd returns an empty
                // string, so the logging below still runs.
                using (var stream = new StreamReader(exception.Response?.GetResponseStream() ?? Stream.Null))
                {
                    var responseText = stream.ReadToEnd();
                    Console.WriteLine(responseText);
                    Console.WriteLine(exception);
                }
            }
            catch (HttpRequestException exception)
            {
                // A failed HTTP send closes the spinner and shows the shared "Something went
                // wrong" alert, both on the UI thread.
                RunOnUiThread(() =>
                {
                    progressDialog.Dismiss();
                    requestfailedstatus();
                });
                Console.WriteLine(exception);
            }
            catch (JsonException exception)
            {
                // A JSON parse failure shows a "Playback error" alert. This handler does not use
                // RunOnUiThread, and the spinner stays up until OK is tapped.
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                AlertDialog alert = builder.Create();
                alert.SetTitle("Error");
                alert.SetMessage("Playback error");
                alert.SetIcon(Resource.Drawable.alerticon);

                EventHandler<DialogClickEventArgs> handler = null;

                handler = (o, args) =>
                {
                    progressDialog.Dismiss();
                };

                alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                alert.Show();
                Console.WriteLine(exception);
            }
        }

        /// <summary>
        /// Posts the id of the item at position to the favourites endpoint. The reply is classified
        /// by substring: "error" is checked before "info", and any other reply counts as success.
        /// </summary>
        private async Task addfavourite(int position)
        {
            //you can use this token to access api backends
            string _token = token.access_token.ToString();
            // This method uses a platform ProgressDialog rather than the SweetAlert dialog used by
            // viewspecificbeaconcontent.
            ProgressDialog progressDialog = new ProgressDialog(this, Resource.Style.AlertDialogStyle);

            try
            {
                // If either connectivity check fails, the request is skipped and only the
                // connection alert is shown.
                if (NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection())
                {
                    long startTime = System.Environment.TickCount;
                    progressDialog.Indeterminate = true;
                    progressDialog.SetMessage("Adding to favourite...");
                    progressDialog.SetCancelable(false);
                    progressDialog.Show();

                    using HttpClient httpClient = new HttpClient();

                    //Json to be sent in the api call
                    string newbeaconjson = @"{""content_id"": """ + beacon_contentmedialist[position].id + @"""}";

                    // The id is quoted as a JSON string, so an id of 42 produces the body
                    // {"content_id": "42"}, sent as UTF-8 application/json.
                    var httpContent = new StringContent(newbeaconjson, System.Text.Encoding.UTF8, "application/json");
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _token);

                    //Sending the request to add to favourites
                    HttpResponseMessage response = await httpClient.PostAsync(ApiSettings.BaseUrl + "/api/user/store/favourite/content", httpContent);
                    // The reply body is read without checking the HTTP status; the substring
                    // checks below decide the outcome.
                    var tokenjson = await response.Content.ReadAsStringAsync();

                    Console.WriteLine("HTML String: " + response.ToString());
                    Console.WriteLine("favourites: " + tokenjson);

                    // An "error" reply stops here, before the "info" check and the delayed
                    // success message.
                    if (tokenjson.ToString().Contains("error"))
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        AlertDialog alert = builder.Create();
                        alert.SetTitle("Error");
                        alert.SetMessage("Something went wrong. Please try again");
                        alert.SetIcon(Resource.Drawable.alerticon);

                        EventHandler<DialogClickEventArgs> handler = null;

                        handler = (o, args) =>
                        {
                            progressDialog.Dismiss();
                        };

                        alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                        alert.Show();

                        return;
                    }

                    // A reply containing "info" means the item is already a favourite. The branch
                    // returns early, so no success message is queued.
                    if (tokenjson.ToString().Contains("info"))
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        AlertDialog alert = builder.Create();
                        alert.SetTitle("Info");
                        alert.SetMessage("You have already added this content to favourites");
                        alert.SetIcon(Resource.Drawable.alerticon);

                        EventHandler<DialogClickEventArgs> handler = null;

                        handler = (o, args) =>
                        {
                            progressDialog.Dismiss();
                        };

                        alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                        alert.Show();

                        return;
                    }

                    // As in viewspecificbeaconcontent, the token goes through a JSON round trip;
                    // nothing else in this method reads token_object.
                    var token_str_api = JsonConvert.SerializeObject(token);
                    var token_object = JsonConvert.DeserializeObject<Token>(token_str_api);

                    long elapsedTime = System.Environment.TickCount - startTime;
                    Console.WriteLine("Total elapsed http request/response time in milliseconds: " + elapsedTime);

                    // new Handler() binds to the looper of the thread running this line. The
                    // queued action shows the success alert and then closes the spinner after
                    // elapsedTime milliseconds.
                    var uiHandler = new Handler();
                    System.Action action = delegate ()
                    {
                        messagestatus();
                        progressDialog.Dismiss();
                    };
                    uiHandler.PostDelayed(action, elapsedTime);
                }
                else
                {
                    Console.WriteLine("Please connect to the internet");

                    // The offline alert is built directly, without RunOnUiThread, and its OK
                    // handler does nothing because the spinner was never shown.
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    AlertDialog alert = builder.Create();
                    alert.SetTitle("Error");
                    alert.SetMessage("Please check internet connection");
                    alert.SetIcon(Resource.Drawable.alerticon);

                    EventHandler<DialogClickEventArgs> handler = null;

                    handler = (o, args) =>
                    {
                    };

                    alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                    alert.Show();
                }
            }
            catch (WebException exception)
            {
                // On a WebException the spinner is closed at once and the exception and any
                // response text are only logged; no alert is shown.
                progressDialog.Dismiss();
                using (var stream = new StreamReader(exception.Response?.GetResponseStream() ?? Stream.Null))
                {
                    var responseText = stream.ReadToEnd();
                    Console.WriteLine(responseText);
                    Console.WriteLine(exception);
                }
            }
            catch (HttpRequestException exception)
            {
                // The shared requestfailedstatus alert tells the user the send failed.
                progressDialog.Dismiss();
                requestfailedstatus();
                Console.WriteLine(exception);
            }
            catch (JsonException exception)
            {
                // A JSON exception shows a generic alert; the spinner closes only when the user
                // taps OK.
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                AlertDialog alert = builder.Create();
                alert.SetTitle("Error");
                alert.SetMessage("Something wrong happened");
                alert.SetIcon(Resource.Drawable.alerticon);

                EventHandler<DialogClickEventArgs> handler = null;

                handler = (o, args) =>
                {
                    progressDialog.Dismiss();
                };

                alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                alert.Show();
                Console.WriteLine(exception);
            }
        }

        /// <summary>
        /// Tells the user that a request failed (a dropped connection); the cards' adapter uses it too.
        /// </summary>
        public void requestfailedstatus()
        {
            AlertDialog alert = new AlertDialog.Builder(this).Create();
            alert.SetTitle("Error");
            alert.SetMessage("Something went wrong. Please try again");
            alert.SetIcon(Resource.Drawable.alerticon);
            alert.SetButton((int)DialogButtonType.Positive, "OK", (o, args) => { });
            alert.Show();
        }

        /// <summary>
        /// This alert is shown only from the delayed action in addfavourite, after a reply
        /// containing neither "error" nor "info".
        /// </summary>
        private void messagestatus()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            AlertDialog alert = builder.Create();
            alert.SetTitle("Success");
            alert.SetMessage("Content successfully saved to favourites");

            EventHandler<DialogClickEventArgs> handler = null;

            //ok action
            handler = (o, args) =>
            {
            };

            alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
            alert.Show();
        }

        /// <summary>
        /// A public async void wrapper, so callers cannot await it. An index outside the list
        /// throws ArgumentOutOfRangeException, which none of the catch clauses in addfavourite
        /// handle.
        /// </summary>
        public async void favourite(int index)
        {
            await addfavourite(index);
        }

        /// <summary>
        /// Posts the item's id to the like endpoint. "error" is checked first, then "unliked". Any
        /// other reply shows the "successfully liked" alert after the measured delay.
        /// </summary>
        private async Task addlike(int position)
        {
            //you can use this token to access api backends
            string _token = token.access_token.ToString();
            ProgressDialog progressDialog = new ProgressDialog(this, Resource.Style.AlertDialogStyle);

            try
            {
                if (NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection())
                {
                    long startTime = System.Environment.TickCount;
                    progressDialog.Indeterminate = true;
                    // Unlike the favourite and review spinners, this one gets no message text.
                    progressDialog.SetCancelable(false);
                    progressDialog.Show();

                    using HttpClient httpClient = new HttpClient();

                    //Json to be sent in the api call
                    string newbeaconjson = @"{""content_id"": """ + beacon_contentmedialist[position].id + @"""}";

                    // The body has the same shape as in addfavourite, for example {"content_id":
                    // "42"} for id 42.
                    var httpContent = new StringContent(newbeaconjson, System.Text.Encoding.UTF8, "application/json");
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _token);

                    //Sending the request to like the content
                    HttpResponseMessage response = await httpClient.PostAsync(ApiSettings.BaseUrl + "/api/user/store/content/like", httpContent);
                    var tokenjson = await response.Content.ReadAsStringAsync();

                    Console.WriteLine("HTML String: " + response.ToString());
                    Console.WriteLine("Beacon like: " + tokenjson);

                    // As with favourites, an error reply stops here, so no "successfully liked"
                    // message follows it.
                    if (tokenjson.ToString().Contains("error"))
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        AlertDialog alert = builder.Create();
                        alert.SetTitle("Error");
                        alert.SetMessage("Something went wrong. Please try again");
                        alert.SetIcon(Resource.Drawable.alerticon);

                        EventHandler<DialogClickEventArgs> handler = null;

                        handler = (o, args) =>
                        {
                            progressDialog.Dismiss();
                        };

                        alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                        alert.Show();

                        return;
                    }

                    // A reply containing "unliked" is treated as a successful unlike. It returns
                    // early with its own Success alert, so the delayed "liked" message never runs.
                    if (tokenjson.ToString().Contains("unliked"))
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        AlertDialog alert = builder.Create();
                        alert.SetTitle("Success");
                        alert.SetMessage("Content successfully unliked");
                        alert.SetIcon(Resource.Drawable.alerticon);

                        EventHandler<DialogClickEventArgs> handler = null;

                        handler = (o, args) =>
                        {
                            progressDialog.Dismiss();
                        };

                        alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                        alert.Show();

                        return;
                    }

                    var token_str_api = JsonConvert.SerializeObject(token);
                    var token_object = JsonConvert.DeserializeObject<Token>(token_str_api);

                    long elapsedTime = System.Environment.TickCount - startTime;
                    Console.WriteLine("Total elapsed http request/response time in milliseconds: " + elapsedTime);

                    // The delayed action shows the liked message and then closes the spinner,
                    // using the same delay rule as the other request methods.
                    var uiHandler = new Handler();
                    System.Action action = delegate ()
                    {
                        likemessagestatus();
                        progressDialog.Dismiss();
                    };
                    uiHandler.PostDelayed(action, elapsedTime);
                }
                else
                {
                    Console.WriteLine("Please connect to the internet");

                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    AlertDialog alert = builder.Create();
                    alert.SetTitle("Error");
                    alert.SetMessage("Please check internet connection");
                    alert.SetIcon(Resource.Drawable.alerticon);

                    EventHandler<DialogClickEventArgs> handler = null;

                    handler = (o, args) =>
                    {
                    };

                    alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                    alert.Show();
                }
            }
            catch (WebException exception)
            {
                progressDialog.Dismiss();
                using (var stream = new StreamReader(exception.Response?.GetResponseStream() ?? Stream.Null))
                {
                    var responseText = stream.ReadToEnd();
                    Console.WriteLine(responseText);
                    Console.WriteLine(exception);
                }
            }
            catch (HttpRequestException exception)
            {
                progressDialog.Dismiss();
                requestfailedstatus();
                Console.WriteLine(exception);
            }
            catch (JsonException exception)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                AlertDialog alert = builder.Create();
                alert.SetTitle("Error");
                alert.SetMessage("Something wrong happened");
                alert.SetIcon(Resource.Drawable.alerticon);

                EventHandler<DialogClickEventArgs> handler = null;

                handler = (o, args) =>
                {
                    progressDialog.Dismiss();
                };

                alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                alert.Show();
                Console.WriteLine(exception);
            }
        }

        /// <summary>
        /// Shown only from addlike's delayed action, after a reply containing neither "error" nor
        /// "unliked".
        /// </summary>
        private void likemessagestatus()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            AlertDialog alert = builder.Create();
            alert.SetTitle("Success");
            alert.SetMessage("Content successfully liked");

            EventHandler<DialogClickEventArgs> handler = null;

            //ok action
            handler = (o, args) =>
            {
            };

            alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
            alert.Show();
        }

        /// <summary>
        /// Awaits addlike for the given index; the same index-range precondition as favourite
        /// applies.
        /// </summary>
        public async void likecontent(int index)
        {
            await addlike(index);
        }

        /// <summary>
        /// Saves a rating and review text for the item at position and reports "already reviewed"
        /// when the reply contains "info". The substring checks run in the same order as in
        /// addfavourite.
        /// </summary>
        private async Task beacon_addreview(int position, string r_rating, string r_body)
        {
            //you can use this token to access api backends
            string _token = token.access_token.ToString();
            ProgressDialog progressDialog = new ProgressDialog(this, Resource.Style.AlertDialogStyle);

            try
            {
                if (NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection())
                {
                    long startTime = System.Environment.TickCount;
                    progressDialog.Indeterminate = true;
                    progressDialog.SetMessage("Saving user content review");
                    progressDialog.SetCancelable(false);
                    progressDialog.Show();

                    using HttpClient httpClient = new HttpClient();

                    //Json to be sent in the api call
                    Restful_API.UserContentReview.RootObject _newuserreview = new Restful_API.UserContentReview.RootObject();
                    // The id is converted to a string before it goes into the hand-built body
                    // below.
                    _newuserreview.content_id = beacon_contentmedialist[position].id.ToString();
                    _newuserreview.review_rating = r_rating;
                    _newuserreview.review_body = r_body;
                    // Only review_body goes through JsonConvert.ToString, which adds the
                    // surrounding quotes and escapes the text. With id 42, rating 4 and the body
                    // Great "app", the result is {"content_id": "42", "review_rating": "4",
                    // "review_body": "Great \"app\""}.
                    string newadminreview = "{\"content_id\": \"" + _newuserreview.content_id + "\", \"review_rating\": \"" + _newuserreview.review_rating + "\", \"review_body\": " + JsonConvert.ToString(_newuserreview.review_body) + "}";

                    var httpContent = new StringContent(newadminreview, System.Text.Encoding.UTF8, "application/json");
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _token);

                    //Sending the request to save the review
                    HttpResponseMessage response = await httpClient.PostAsync(ApiSettings.BaseUrl + "/api/user/store/content/review", httpContent);
                    var tokenjson = await response.Content.ReadAsStringAsync();

                    Console.WriteLine("HTML String: " + response.ToString());
                    Console.WriteLine("Admin review: " + tokenjson);

                    // An error reply stops here too, before the "info" check and the success path.
                    if (tokenjson.ToString().Contains("error"))
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        AlertDialog alert = builder.Create();
                        alert.SetTitle("Error");
                        alert.SetMessage("Something went wrong. Please try again");
                        alert.SetIcon(Resource.Drawable.alerticon);

                        EventHandler<DialogClickEventArgs> handler = null;

                        handler = (o, args) =>
                        {
                            progressDialog.Dismiss();
                        };

                        alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                        alert.Show();

                        return;
                    }

                    // Reached only when the reply has no "error". The early return skips the
                    // success message.
                    if (tokenjson.ToString().Contains("info"))
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        AlertDialog alert = builder.Create();
                        alert.SetTitle("Info");
                        alert.SetMessage("You have already reviewed this content");
                        alert.SetIcon(Resource.Drawable.alerticon);

                        EventHandler<DialogClickEventArgs> handler = null;

                        handler = (o, args) =>
                        {
                            progressDialog.Dismiss();
                        };

                        alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                        alert.Show();

                        return;
                    }

                    var token_str_api = JsonConvert.SerializeObject(token);
                    var token_object = JsonConvert.DeserializeObject<Token>(token_str_api);

                    long elapsedTime = System.Environment.TickCount - startTime;
                    Console.WriteLine("Total elapsed http request/response time in milliseconds: " + elapsedTime);

                    // Shows the review success alert and closes the spinner after waiting as long
                    // as the request took.
                    var uiHandler = new Handler();
                    System.Action action = delegate ()
                    {
                        reviewmessagestatus();
                        progressDialog.Dismiss();
                    };
                    uiHandler.PostDelayed(action, elapsedTime);
                }
                else
                {
                    Console.WriteLine("Please connect to the internet");

                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    AlertDialog alert = builder.Create();
                    alert.SetTitle("Error");
                    alert.SetMessage("Please check internet connection");
                    alert.SetIcon(Resource.Drawable.alerticon);

                    EventHandler<DialogClickEventArgs> handler = null;

                    handler = (o, args) =>
                    {
                    };

                    alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                    alert.Show();
                }
            }
            catch (WebException exception)
            {
                progressDialog.Dismiss();
                using (var stream = new StreamReader(exception.Response?.GetResponseStream() ?? Stream.Null))
                {
                    var responseText = stream.ReadToEnd();
                    Console.WriteLine(responseText);
                    Console.WriteLine(exception);
                }
            }
            catch (HttpRequestException exception)
            {
                progressDialog.Dismiss();
                requestfailedstatus();
                Console.WriteLine(exception);
            }
            catch (JsonException exception)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                AlertDialog alert = builder.Create();
                alert.SetTitle("Error");
                alert.SetMessage("Something wrong happened");
                alert.SetIcon(Resource.Drawable.alerticon);

                EventHandler<DialogClickEventArgs> handler = null;

                handler = (o, args) =>
                {
                    progressDialog.Dismiss();
                };

                alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
                alert.Show();
                Console.WriteLine(exception);
            }
        }

        /// <summary>
        /// Shown only from the delayed action in beacon_addreview.
        /// </summary>
        private void reviewmessagestatus()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            AlertDialog alert = builder.Create();
            alert.SetTitle("Success");
            alert.SetMessage("Review successfully saved");

            EventHandler<DialogClickEventArgs> handler = null;

            //ok action
            handler = (o, args) =>
            {
            };

            alert.SetButton((int)DialogButtonType.Positive, "OK", handler);
            alert.Show();
        }

        /// <summary>
        /// Passes the rating and body unchanged to beacon_addreview. The index must lie within
        /// beacon_contentmedialist.
        /// </summary>
        public async void beacon_contentreview(int index, string _rating, string _body)
        {
            await beacon_addreview(index, _rating, _body);
        }

        /// <summary>
        /// Builds a plain-text send intent from the item's title and body and lets the user choose
        /// the target app. No request or token is involved.
        /// </summary>
        public void sharecontent(int position)
        {
            var shareContent = new Intent(Intent.ActionSend);
            shareContent.SetType("text/plain");
            // The NewDocument flag asks the system to open the launched activity as a separate
            // document task in recents.
            shareContent.AddFlags(ActivityFlags.NewDocument);
            shareContent.PutExtra(Intent.ExtraSubject, beacon_contentmedialist[position].content_title);
            // The shared text is "Check Out: " and the title, then a blank line, then the body;
            // the title is also used as the subject.
            shareContent.PutExtra(Intent.ExtraText, "Check Out: " + beacon_contentmedialist[position].content_title + "\n\n" + beacon_contentmedialist[position].content_body);
            StartActivity(Intent.CreateChooser(shareContent, "Share Content!"));
        }
    }
}
