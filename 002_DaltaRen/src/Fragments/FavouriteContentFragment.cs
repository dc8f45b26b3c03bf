/*
 * Loads the user's favourite content from the REST API with a bearer token copied from
 * MainActivity, then shows it as cards in a RecyclerView. A load runs on a thread-pool worker when
 * the fragment first becomes visible, on pull-to-refresh, or from the RELOAD button of the offline
 * dialog. Every view change goes back through RunOnUiThread. An empty-favourites reply opens a
 * SweetAlert dialog whose confirm button calls back into OnClick here. Tapping a card opens
 * FavouriteContentViewActivity with that item's fields. A load reads the token and view fields
 * that OnCreateView sets.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using System.Collections.Generic;
using static DaltaRen.Restful_API.Favouritecontent;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using DaltaRen.Content;
using System;
using System.Linq;
using Square.Picasso;
using Android.Content;
using Android.Support.V7.App;
using CN.Pedant.SweetAlert;
using DaltaRen.Restful_API;
using Android.Support.V4.Widget;
using Com.Wang.Avi;

namespace DaltaRen.Fragments
{
    /// <summary>
    /// Implements the SweetAlert click listener so the "no favourite content" dialog can reset the
    /// loader and refresh state through OnClick.
    /// </summary>
    public class FavouriteContentFragment : Android.Support.V4.App.Fragment, SweetAlertDialog.IOnSweetClickListener
    {
        private RecyclerView favfeedsrecyclerview;
        private RecyclerView.LayoutManager favLayoutManager;
        private FavouriteFeedsAdapter favAdapter;
        /// <summary>
        /// Replaced as a whole on the UI thread after each successful load; OnItemClick indexes
        /// into this list, so it always matches the adapter most recently installed.
        /// </summary>
        private List<RootObject> favmodel;
        RootObject favContent;
        ContentMedia favcontentMedia;
        AVLoadingIndicatorView avLoadingIndicatorView;
        /// <summary>
        /// Pull-to-refresh container; its Refreshing flag is cleared by the success path, the JSON
        /// and HTTP error handlers, CONTINUE OFFLINE and OnClick.
        /// </summary>
        SwipeRefreshLayout favrefreshLayout;
        /// <summary>
        /// Card shown when there is nothing to list (empty reply or offline) and hidden once a
        /// non-empty list arrives.
        /// </summary>
        CardView favcardview;
        /// <summary>
        /// Holds the access token copied once in OnCreateView; each later fetch reuses that value.
        /// </summary>
        Token token = new Token();
        AppCompatActivity _a = new AppCompatActivity();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }
        /// <summary>
        /// Full type name, used as a prefix on the console log lines.
        /// </summary>
        private static readonly string Tag = typeof(FavouriteContentFragment).FullName;

        /// <summary>
        /// Makes only the first time the fragment is shown start a load automatically; later loads
        /// come from refresh or RELOAD.
        /// </summary>
        bool HasLoadedOnce = false;
        public override bool UserVisibleHint
        {
            get
            {
                return base.UserVisibleHint;
            }
            set
            {
                base.UserVisibleHint = value;
                // The else branch runs both when the fragment is hidden and when it is shown again
                // after the first load.
                if (value == true && HasLoadedOnce == false)
                {
                    Console.WriteLine("Favouritefragment visible: " + UserVisibleHint.ToString());
                    // The fetch runs on a pool thread so the network wait stays off the UI thread.
                    System.Threading.ThreadPool.QueueUserWorkItem(o => Getfavouritecontent());
                    HasLoadedOnce = true;
                }
                else
                {
                    Console.WriteLine("Favouritefragment invisible and data loaded");
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment

            View view = inflater.Inflate(Resource.Layout.fragment_favourites, container, false);
            favfeedsrecyclerview = view.FindViewById<RecyclerView>(Resource.Id.favfeedsRecyclerView);
            avLoadingIndicatorView = view.FindViewById<AVLoadingIndicatorView>(Resource.Id.favindicator);
            favrefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.favrefreshLayout);
            // The refresh spinner cycles through these four colours.
            favrefreshLayout.SetColorSchemeColors(Android.Graphics.Color.Red, Android.Graphics.Color.Green, Android.Graphics.Color.Blue, Android.Graphics.Color.Yellow);
            favrefreshLayout.Refresh += FavrefreshLayout_Refresh;
            favcardview = view.FindViewById<CardView>(Resource.Id.favfeedlayout_card_view);
            // The cast requires the host activity to be a MainActivity; any other host throws
            // InvalidCastException.
            MainActivity m = (MainActivity)base.Activity;
            token.access_token = m.getToken().ToString();
            Console.WriteLine(Tag + " Favourite Token fragment loaded");

            return view;
        }

        private void FavrefreshLayout_Refresh(object sender, EventArgs e)
        {
          
            // Queues the same fetch as the first load; the spinner keeps turning until one of the
            // result paths sets Refreshing to false.
            System.Threading.ThreadPool.QueueUserWorkItem(o => Getfavouritecontent());
        }

        /// <summary>
        /// async void so it can be queued as a fire-and-forget work item; exceptions other than the
        /// ones caught below escape unobserved.
        /// </summary>
        public async void Getfavouritecontent()
        {
            await favouritecontent();
        }
        /// <summary>
        /// Checks connectivity, sends an authenticated GET, and then takes one of two routes: an
        /// "info" object shows the empty dialog, and anything else is parsed as a list and bound to
        /// a new adapter. With no connection it shows an offline dialog instead. JSON and HTTP
        /// failures are logged and hide the loader.
        /// </summary>
        async System.Threading.Tasks.Task favouritecontent()
        {

            // The local variable shadows the field and holds just the token string used in the
            // Authorization header.
            var token = this.token.access_token.ToString();

            try
            {
                // Both checks must pass; if either fails, the offline dialog is shown and no
                // request is made.
                if (NetworkCheck.IsInternet() == true && NetworkCheck.CheckForInternetConnection() == true)
                {
                    using HttpClient httpClient = new HttpClient();
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);



                    // Make an async request
                    HttpResponseMessage response = await httpClient.GetAsync(ApiSettings.BaseUrl + "/api/user/get/favourite/content");
                    // The body is read whatever the status code, so an error reply also reaches
                    // the JSON checks below.
                    var rsltcontents = await response.Content.ReadAsStringAsync();
                    var rslt = rsltcontents;
                    Console.WriteLine(Tag + " Favourite Feeds: " + rslt);
                    // The empty-favourites reply is an object with an "info" property.
                    if (JsonConvert.DeserializeObject(rslt) is Newtonsoft.Json.Linq.JObject reply && reply["info"] != null)
                    {
                        ((Android.App.Activity)this.Context).RunOnUiThread(() =>
                        {
                            // This dialog has only one button, and its confirm listener is this
                            // fragment, so confirming runs OnClick.
                            SweetAlertDialog pDialog1 = new SweetAlertDialog(this.Context, SweetAlertDialog.ErrorType);
                            pDialog1.SetTitleText("Info");
                            pDialog1.SetContentText("No favourite content found");
                            // Not cancelable, so the only way to leave the dialog is the confirm
                            // button.
                            pDialog1.SetCancelable(false);
                            pDialog1.SetConfirmClickListener(this);
                            pDialog1.Show();

                            favcardview.Visibility = ViewStates.Visible;


                        });
                    }
                    else
                    {

                        var favmodel = new List<RootObject>();

                        // A reply that is neither an "info" object nor a JSON array makes this
                        // throw a JsonException, which the handler below catches.
                        var Content = JsonConvert.DeserializeObject<List<RootObject>>(rslt);
                        List<ContentMedia> favcontentmediaobj = new List<ContentMedia>();

                        foreach (var contents in Content)
                        {
                           
                            {
                                // Each item is rebuilt field by field: the title, the body, the
                                // category name and description, and the media entries.
                                var favContent = new RootObject();
                                
                                var titles = new[] { contents.content_title.ToString() };
                                var bodies = new[] { contents.content_body.ToString() };

                                Console.WriteLine("Title: " + contents.content_title.ToString());
                                Console.WriteLine("Body: " + contents.content_body.ToString());
                                favContent.content_title = contents.content_title.ToString();
                                favContent.content_body = contents.content_body.ToString();


                                favContent.content_category.content_category_name = contents.content_category.content_category_name.ToString();
                                favContent.content_category.content_category_description = contents.content_category.content_category_description.ToString();


                                // The media objects are added as they are, not copied, so the new
                                // item and the parsed item share them.
                                foreach (var media in contents.content_media)
                                {
                                    favContent.content_media.Add(media);

                                }

                                favmodel.Add(favContent);
                            }
                        }
                        ((Android.App.Activity)this.Context).RunOnUiThread(() =>
                        {
                            // Run on UIThread.   

                            this.favmodel = favmodel;
                            // A new layout manager and adapter are built on every load, replacing
                            // the ones from any earlier load.
                            favLayoutManager = new LinearLayoutManager(favfeedsrecyclerview.Context);
                            favfeedsrecyclerview.SetLayoutManager(favLayoutManager);

                            favAdapter = new FavouriteFeedsAdapter(favmodel, Context);
                            favAdapter.ItemClick += OnItemClick;
                            favfeedsrecyclerview.SetAdapter(favAdapter);
                            favfeedsrecyclerview.SetItemAnimator(new DefaultItemAnimator());

                            // Ends the pull-to-refresh spinner whether or not the list has items.
                            favrefreshLayout.Refreshing = false;

                            // With an empty array the loader is hidden but the card keeps its
                            // current visibility; with one or more items the card is hidden as
                            // well.
                            if (favAdapter.ItemCount == 0)
                            {
                                avLoadingIndicatorView.Visibility = ViewStates.Gone;

                            }

                            else
                            {
                                favcardview.Visibility = ViewStates.Gone;
                                avLoadingIndicatorView.Visibility = ViewStates.Gone;
                            }


                        });
                    }



                }
                else
                {
                    Console.WriteLine("Please connect to the internet");

                    ((Android.App.Activity)this.Context).RunOnUiThread(() =>
                    {

                        // Run on UIThread.   

                        AlertDialog.Builder alert = new AlertDialog.Builder(Context);
                        // The dialog is created from the builder first and then set up directly on
                        // the AlertDialog.
                        AlertDialog alertDialog = alert.Create();
                        alertDialog.SetTitle("Error");
                        alertDialog.SetMessage("Please check internet connection");


                        alertDialog.SetCancelable(false);
                        alertDialog.SetIcon(Resource.Drawable.restricted);
                        // RELOAD hides the loader and queues a new fetch; if there is still no
                        // connection, the fetch shows this dialog again.
                        alertDialog.SetButton((int)DialogButtonType.Positive, "RELOAD", (o, args) =>
                        {

                            avLoadingIndicatorView.Visibility = ViewStates.Gone;
                            System.Threading.ThreadPool.QueueUserWorkItem(state => Getfavouritecontent());


                        });

                        // CONTINUE OFFLINE leaves the list as it is, shows the empty-state card
                        // and stops the refresh spinner.
                        alertDialog.SetButton((int)DialogButtonType.Negative, "CONTINUE OFFLINE", (o, args) =>
                        {
                            avLoadingIndicatorView.Visibility = ViewStates.Gone;

                            favcardview.Visibility = ViewStates.Visible;
                            favrefreshLayout.Refreshing = false;
                        });




                        alertDialog.Show();
                    });

                }
            }
            catch (WebException x)
            {
                // An exception can arrive without a Response; Stream.Null then gives an empty
                // string to log instead of a null stream.
                using (System.IO.StreamReader reader = new System.IO.StreamReader(x.Response?.GetResponseStream() ?? System.IO.Stream.Null))
                {
                    string response = reader.ReadToEnd();
                    System.Console.WriteLine(Tag + " Web Exception Response " + response);

                }

                System.Console.WriteLine(Tag + " Web Exception: " + x);


            }
            catch (JsonException x)
            {
                // A parse failure is logged, and the loader and spinner are cleared so the screen
                // does not keep showing progress.
                System.Console.WriteLine(Tag + " Json Exception " + x);
                ((Android.App.Activity)this.Context).RunOnUiThread(() =>
                {
                    avLoadingIndicatorView.Visibility = ViewStates.Gone;
                    favrefreshLayout.Refreshing = false;
                });
            }
            catch (HttpRequestException x)
            {
                // Same recovery as the JSON case, for failures raised by HttpClient.
                System.Console.WriteLine(Tag + " Http Request Exception " + x);
                ((Android.App.Activity)this.Context).RunOnUiThread(() =>
                {
                    avLoadingIndicatorView.Visibility = ViewStates.Gone;
                    favrefreshLayout.Refreshing = false;
                });
            }

        }


        /// <summary>
        /// Collects the tapped item's fields into Intent extras and opens the detail activity. With
        /// media URLs u1 then u2, the loop leaves captures = u2; with no media it stays "".
        /// </summary>
        private void OnItemClick(object sender, int position)
        {
            int favcontentPosition = position ;
            var captures = "";
            foreach (var media in favmodel[favcontentPosition].content_media)
            {

                captures = media.content_media_url;

              

            }
            
                // The extra keys here (ContentTitle, ContentBody, ContentCategory,
                // ContentDescription, ContentURL) are the names the detail activity has to read.
                var favcontentactivity = new Intent(this.Context, typeof(FavouriteContentViewActivity));
                favcontentactivity.PutExtra("ContentTitle", favmodel[favcontentPosition].content_title);
                favcontentactivity.PutExtra("ContentBody", favmodel[favcontentPosition].content_body);
                favcontentactivity.PutExtra("ContentCategory", favmodel[favcontentPosition].content_category.content_category_name);
                favcontentactivity.PutExtra("ContentDescription", favmodel[favcontentPosition].content_category.content_category_description);
                favcontentactivity.PutExtra("ContentURL", captures);
               
                StartActivity(favcontentactivity);
                // The slide animation is set right after StartActivity so that it applies to this
                // transition.
                base.Activity.OverridePendingTransition(Resource.Animation.slide_in_up, Resource.Animation.slide_out_up);

           
        }

        /// <summary>
        /// Confirm callback of the empty-favourites dialog; besides closing it, it clears the
        /// loader and the refresh spinner that the load started.
        /// </summary>
        public void OnClick(SweetAlertDialog p0)
        {
            p0.DismissWithAnimation();
            avLoadingIndicatorView.Visibility = ViewStates.Gone;
            favrefreshLayout.Refreshing = false;
        }
    }
}
