/*
 * Shows the signed-in user's recently viewed content in a RecyclerView, fetched from the
 * /api/user/get/recent/views endpoint. The request uses a bearer token copied from the host
 * MainActivity when the view is created. The fetch runs on every OnResume and when the scan button
 * is pressed. A list reply rebuilds the adapter and toggles the empty-state image, prompt and
 * button; an "info" reply shows a dialog; no connection shows a dialog offering a retry. Network
 * and JSON failures are caught and only written to the console.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using DaltaRen.Restful_API;
using DaltaRen.Content;
using Android.Support.V7.Widget;
using DaltaRen.Fontclass;
using Android.Support.V7.App;
using System.Net.Http;
using Newtonsoft.Json;
using System.Linq;
using Android.Graphics;

namespace DaltaRen.Fragments
{
    public class UserRecentViewsFragment : Android.Support.V4.App.Fragment
    {
        RecyclerView userrecentRecyclerView;
        RecyclerView.LayoutManager rvLayoutManager;
        RecentViewedAdapter rvAdapter;
        List<UserRecentViewContent> rvmodel;
        UserRecentViewContent recentViewContent;
        ImageView recent_content_image;
        TextView recent_content_details;
        Button scan_button;
        Token token = new Token();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.user_recent_frag_view, container, false);
            userrecentRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recentcontentrecycler);
            recent_content_image = view.FindViewById<ImageView>(Resource.Id.recent_content_icon);
            recent_content_details = view.FindViewById<TextView>(Resource.Id.recent_content_prompt);
            scan_button = view.FindViewById<Button>(Resource.Id.recent_content_button);
            // The host must be a MainActivity, or this cast throws. The token is copied only here,
            // so a later change to it is not seen until the view is recreated.
            var activity = (MainActivity)this.Activity;
            token.access_token = activity.getToken().ToString();
            System.Console.WriteLine("Token fragment: loaded");
            scan_button.Click+=Scan_button_Click;
            return view;
        }

        private void Scan_button_Click(object sender, EventArgs e)
        {
            // Started without awaiting: the handler returns at once and the list updates when the
            // request finishes.
            GetUserRecentViewsAsync();
        }

        /// <summary>
        /// Because this is async void, an exception escaping Recentviewasync reaches no caller; the
        /// catch blocks inside that method are what handle failures.
        /// </summary>
        async void GetUserRecentViewsAsync()
        {
            await Recentviewasync();
        }

        void OnItemClick(object sender, int position)
        {
            // Positions are zero-based, so tapping the first row reports number 1.
            var categoryposition = position + 1;
            Toast.MakeText(Context, "This is category number " + categoryposition, ToastLength.Short).Show();
        }
        public override void OnResume()
        {
            base.OnResume();
            System.Console.WriteLine("Fragment status: OnResume");
            // Fetches again on every resume, so returning to the fragment rebuilds the list from
            // the server.
            GetUserRecentViewsAsync();
        }

        async System.Threading.Tasks.Task Recentviewasync()
        {
            // access_token is filled in OnCreateView, which runs before OnResume starts this
            // fetch.
            var authoken = token.access_token.ToString();
            try
            {

                // Both checks must pass before any request is made; otherwise the offline dialog
                // below is shown.
                if ((NetworkCheck.IsInternet()) && (NetworkCheck.CheckForInternetConnection()))
                {
                    // A new HttpClient is created and disposed for each fetch.
                    using var client = new HttpClient();
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + authoken);
                    var uri = ApiSettings.BaseUrl + "/api/user/get/recent/views";
                    // GetAsync does not throw on an error status, and the body is read whatever
                    // the status, so an error body also reaches the parsing below.
                    var response = await client.GetAsync(uri);
                    var result = await response.Content.ReadAsStringAsync();

                    var log = result;


                    System.Console.WriteLine("user recent view log: " + log);

                    // An object with an "info" property is the server's no-results reply. The
                    // dialog is shown, parsing is skipped and the current list stays as it was.
                    if (JsonConvert.DeserializeObject(log) is Newtonsoft.Json.Linq.JObject reply && reply["info"] != null)
                    {
                        Android.Support.V7.App.AlertDialog.Builder alertdialog = new Android.Support.V7.App.AlertDialog.Builder(Context);
                        Android.Support.V7.App.AlertDialog alert = alertdialog.Create();
                        alert.SetTitle("Info");
                        alert.SetMessage("No recent content views found");
                        alert.SetIcon(Resource.Drawable.questionmark);
                        alert.SetButton((int)DialogButtonType.Positive, "OK", (o, args) =>
                        {
                            return;
                        });
                        alert.Show();
                        return;
                    }

                    // The list is replaced, not appended to, so each successful fetch shows only
                    // the latest reply.
                    rvmodel = new List<UserRecentViewContent>();

                    // A JSON array fails the JObject test above and is parsed here into a list; an
                    // object without "info", or invalid JSON, throws a JsonException that is
                    // caught below.
                    var recentviewdata = JsonConvert.DeserializeObject<List<UserRecentViewContent>>(log);

                    foreach (var o in recentviewdata)
                    {
                        // A fresh object per entry copies the five string fields that the row
                        // binder displays.
                        recentViewContent = new UserRecentViewContent();
                        var viewedtitle = new string[] { o.content_title?.ToString() };
                        var viewedvendor = new string[] { o.vendor?.ToString() };
                        System.Console.WriteLine("Title: " + o.content_title?.ToString());
                        System.Console.WriteLine("Vendor: " + o.vendor?.ToString());
                        System.Console.WriteLine("Campaign Start: " + o.campaign_start?.ToString());
                        System.Console.WriteLine("Campaign Stop: " + o.campaign_end?.ToString());
                        System.Console.WriteLine("Viewed at: " + o.viewed_at?.ToString());

                        recentViewContent.content_title = o.content_title?.ToString();
                        recentViewContent.vendor = o.vendor?.ToString();
                        recentViewContent.campaign_start = o.campaign_start?.ToString();
                        recentViewContent.campaign_end = o.campaign_end?.ToString();
                        recentViewContent.viewed_at = o.viewed_at?.ToString();

                        rvmodel.Add(recentViewContent);
                    }

                    // The layout manager and adapter are recreated on every successful fetch, and
                    // ItemClick is wired to each new adapter.
                    rvLayoutManager = new LinearLayoutManager(userrecentRecyclerView.Context);
                    userrecentRecyclerView.SetLayoutManager(rvLayoutManager);

                    rvAdapter = new RecentViewedAdapter(rvmodel);
                    rvAdapter.ItemClick += OnItemClick;
                    userrecentRecyclerView.SetAdapter(rvAdapter);
                    userrecentRecyclerView.SetItemAnimator(new DefaultItemAnimator());
                    // An empty array shows the empty-state image, prompt and scan button; any rows
                    // hide them.
                    if (rvAdapter.ItemCount == 0)
                    {
                        recent_content_image.Visibility = ViewStates.Visible;
                        recent_content_details.Visibility = ViewStates.Visible;
                        scan_button.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        recent_content_image.Visibility = ViewStates.Gone;
                        recent_content_details.Visibility = ViewStates.Gone;
                        scan_button.Visibility = ViewStates.Gone;
                    }
                    return;
                }
                else
                {
                    System.Console.WriteLine("Please connect to the internet");
                    Android.Support.V7.App.AlertDialog.Builder alertdialog = new Android.Support.V7.App.AlertDialog.Builder(Context);
                    Android.Support.V7.App.AlertDialog alert = alertdialog.Create();
                    alert.SetTitle("Error");
                    alert.SetMessage("Please check internet connection");
                    alert.SetIcon(Resource.Drawable.questionmark);
                    // RELOAD re-runs the whole fetch, including the connectivity check, so it may
                    // open this dialog again.
                    alert.SetButton((int)DialogButtonType.Positive, "RELOAD", async(o, args) =>
                    {
                        await Recentviewasync();
                        return;
                    });

                    // CONTINUE OFFLINE only closes the dialog and leaves the list as it was.
                    alert.SetButton((int)DialogButtonType.Negative, "CONTINUE OFFLINE", (o, args) =>
                    {
                       return;
                    });
                    alert.Show();
                    return;
                }
            }
            catch (System.Net.WebException webex)
            {
                // With no response attached, Stream.Null gives an empty read, so only the
                // exception itself is logged.
                using (var stream = new System.IO.StreamReader(webex.Response?.GetResponseStream() ?? System.IO.Stream.Null))
                {
                    var responseText = stream.ReadToEnd();
                    System.Console.WriteLine(responseText);
                    System.Console.WriteLine(webex);
                }
            }
            catch (JsonException json)
            {
                // Malformed or unexpected JSON is logged and the list keeps its previous rows.
                System.Console.WriteLine(json);
            }
            catch (Exception http) when (http is HttpRequestException || http is System.Threading.Tasks.TaskCanceledException)
            {
                // A dropped connection or a timed-out request is only logged, and the list keeps its previous rows.
                System.Console.WriteLine(http);
            }
        }
    }
}
