/*
 * Exercises the main screen that sign-in opens: favourites with pull-to-refresh and its failure
 * dialogs, recent views, QR scans fed through Device.CameraFrame, the offers photo swap and the
 * invite code. Portal sends requests straight to the portal with the signed-in token, changing
 * data behind the app's back so that a refresh or resume can be seen picking it up. app.Intercept
 * lets a test abort or answer chosen requests. SpinWait.SpinUntil waits for states that have no
 * single line to wait on, such as a spinner stopping. User.Tab picks tabs by index, with 0 the
 * favourites tab.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Host;
using DaltaRen.Restful_API;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace DaltaRen.Tests
{
    /// <summary>The main screen as sign-in opens it: its five tabs and what each one does.</summary>
    public class MainScreenTests
    {
        const string Offline = "Please check internet connection";

        /// <summary>A call the portal gets from elsewhere (another device of the user) with the signed-in token.</summary>
        static void Portal(HttpMethod method, string path, string json = null)
        {
            // The token comes from the MainActivity on the back stack, read on the UI thread, so
            // these calls act as the signed-in account.
            var token = Device.Ui.Invoke(() => ((MainActivity)Device.Stack.First(a => a is MainActivity)).getToken());
            using var client = new HttpClient();
            var request = new HttpRequestMessage(method, ApiSettings.BaseUrl + path);
            request.Headers.Add("Authorization", "Bearer " + token);
            if (json != null) request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            // EnsureSuccessStatusCode throws on a non-success status, failing the test at the call
            // rather than at a later screen check.
            client.Send(request).EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Finds the favourites SwipeRefreshLayout and triggers its swipe on the UI thread, as a
        /// user's pull would.
        /// </summary>
        static void PullToRefresh() => Device.Ui.Invoke(() => ((Android.Support.V4.Widget.SwipeRefreshLayout)User.Find("favrefreshLayout")).Swipe());

        [Fact]
        public void SigningInShowsTheTabsAndTheFavouritesWhoseTapOpensTheContent()
        {
            using var app = new AppSession();
            app.SignIn();
            var screen = app.Screen;
            // The tab order and labels are checked in one string, with the first tab selected
            // after sign-in.
            Assert.Contains("TabLayout (tab 0 \"Favourites\" selected) (tab 1 \"Recent views\") (tab 2 \"QR scan\") (tab 3 \"Offers\") (tab 4 \"Invite\") (tab 5 \"Stores\")", screen);
            Assert.Contains("\"Spring Jackets Sale\"", screen);
            Assert.Contains("(image https://media.example.org/daltaren/content/coffee-beans.jpg)", screen);
            // Once favourites have loaded, the indicator and the empty-state card are absent.
            Assert.DoesNotContain("[favindicator]", screen);
            Assert.DoesNotContain("[favfeedlayout_card_view]", screen);

            // Index 2 is the second favourite card; its view activity is titled with the content's
            // title.
            User.Tap("favcardView2", 2);
            app.See("== FavouriteContentViewActivity: Fresh Coffee Beans");
            screen = app.Screen;
            Assert.Contains("[FavContenttitle] TextView \"Fresh Coffee Beans\"", screen);
            Assert.Contains("[FavContentBody] TextView \"Buy a bag of roasted beans and get a free flat white.\"", screen);
            Assert.Contains("[FavContentCategory] TextView \"Food and Drinks\"", screen);
            Assert.Contains("[FavContentDescription] TextView \"Groceries, coffee and takeaways\"", screen);
            Assert.Contains("[FavContentImage] ImageView (image https://media.example.org/daltaren/content/coffee-beans.jpg)", screen);
            User.Menu("home");
            app.See("== MainActivity");
        }

        [Fact]
        public void PullToRefreshLoadsTheFavouritesAgain()
        {
            using var app = new AppSession();
            app.SignIn();
            // The favourite is stored from outside the app, so it shows only after the pull
            // reloads the list, and the refresh spinner must then stop.
            Portal(HttpMethod.Post, "/api/user/store/favourite/content", "{\"content_id\": 6}");
            Assert.DoesNotContain("Wireless Earbuds Deal", app.Screen);
            PullToRefresh();
            app.See("[favfeed_content_title_id] TextView \"Wireless Earbuds Deal\"");
            Assert.DoesNotContain("(refreshing)", app.Screen);
        }

        [Fact]
        public void NoFavouritesShowTheInfoAlertWhoseConfirmStopsBothSpinners()
        {
            using var app = new AppSession();
            // This account has no favourites, so the info alert appears with the indicator
            // running; OK stops the indicator and shows the empty-state card.
            app.SignIn("alan@mail.example", "enigma42");
            app.See("No favourite content found");
            Assert.Contains("[favindicator]", app.Screen);
            User.Button("OK");
            Assert.DoesNotContain("No favourite content found", app.Screen);
            Assert.DoesNotContain("[favindicator]", app.Screen);
            Assert.Contains("[favfeedlayout_card_view] CardView", app.Screen);

            // On a refresh the same alert comes with the refresh spinner running, and OK stops
            // that spinner too.
            PullToRefresh();
            app.See("No favourite content found");
            Assert.Contains("(refreshing)", app.Screen);
            User.Button("OK");
            Assert.DoesNotContain("(refreshing)", app.Screen);
        }

        [Fact]
        public void OfflineFavouritesOfferReloadAndContinueOffline()
        {
            using var app = new AppSession();
            app.SignIn();
            Device.Network = false;
            // An offline pull shows the alert with both buttons, and RELOAD while still offline
            // shows it again.
            PullToRefresh();
            app.See(Offline);
            Assert.Contains("<CONTINUE OFFLINE>", app.Screen);
            User.Button("RELOAD");
            app.See(Offline);
            Device.Network = true;
            // Online, RELOAD loads the list; the wait lasts until the spinner stops, with the
            // screen as the failure message.
            User.Button("RELOAD");
            Assert.True(SpinWait.SpinUntil(() => !app.Screen.Contains("(refreshing)"), 10000), app.Screen);
            Assert.Contains("\"Fresh Coffee Beans\"", app.Screen);

            Device.Network = false;
            PullToRefresh();
            app.See(Offline);
            // CONTINUE OFFLINE closes the alert, stops the spinner and shows the same card as an
            // empty list.
            User.Button("CONTINUE OFFLINE");
            var screen = app.Screen;
            Assert.DoesNotContain(Offline, screen);
            Assert.DoesNotContain("(refreshing)", screen);
            Assert.Contains("[favfeedlayout_card_view] CardView", screen);
        }

        [Fact]
        public void RecentViewsListTheViewsLoadAgainOnResumeAndATapToastsTheRow()
        {
            using var app = new AppSession();
            app.SignIn();
            // Rows carry prefixed labels for title, vendor, view time and campaign dates; the
            // prompt and scan button are absent while rows exist.
            User.Tab(1);
            app.See("[recent_content_title] TextView \"Content Title: Fresh Coffee Beans\"");
            var screen = app.Screen;
            Assert.Contains("(tab 1 \"Recent views\" selected)", screen);
            Assert.Contains("[recent_content_vendor] TextView \"Vendor: Harbour Grocer\"", screen);
            Assert.Contains("[viewed_at] TextView \"Viewed at: 2025-06-03 16:20:00\"", screen);
            Assert.Contains("[campaign_start_date] TextView \"Campaign Start: 2025-01-15 07:00:00\"", screen);
            Assert.Contains("[campaign_end_date] TextView \"Campaign End: 2027-12-31 19:00:00\"", screen);
            Assert.Contains("\"Content Title: Spring Jackets Sale\"", screen);
            Assert.DoesNotContain("[recent_content_prompt]", screen);
            Assert.DoesNotContain("[recent_content_button]", screen);

            // Tapping the second row toasts its position as the category number.
            User.Tap("recent_view_card", 2);
            app.See("toast: This is category number 2");

            // Fetching content 2 from outside is expected to add a recent view; the two Home calls
            // leave and resume the app so the tab loads again and lists the new title.
            Portal(HttpMethod.Get, "/api/content/get/2");
            User.Home();
            User.Home();
            app.See("\"Content Title: Sneaker Launch\"");
        }

        [Fact]
        public void NoRecentViewsShowTheInfoDialogThePromptAndTheScanButton()
        {
            using var app = new AppSession();
            app.SignIn("alan@mail.example", "enigma42");
            // The no-favourites alert is dismissed first so it does not cover the recent-views
            // dialog.
            app.See("No favourite content found");
            User.Button("OK");
            User.Tab(1);
            app.See("No recent content views found");
            var screen = app.Screen;
            Assert.Contains("[recent_content_prompt] TextView", screen);
            Assert.Contains("[recent_content_button] Button", screen);
            User.Button("OK");
            Assert.DoesNotContain("No recent content views found", app.Screen);
            // The empty tab's button loads again and, with still no views, brings the dialog back.
            User.Tap("recent_content_button");
            app.See("No recent content views found");
        }

        [Fact]
        public void OfflineRecentViewsOfferContinueOfflineAndReload()
        {
            using var app = new AppSession();
            app.SignIn();
            Device.Network = false;
            // Offline, CONTINUE OFFLINE leaves the tab without rows; its button then retries, and
            // RELOAD succeeds once the network is back.
            User.Tab(1);
            app.See(Offline);
            User.Button("CONTINUE OFFLINE");
            Assert.DoesNotContain(Offline, app.Screen);
            Assert.DoesNotContain("[recent_view_card]", app.Screen);

            User.Tap("recent_content_button");
            app.See(Offline);
            User.Button("RELOAD");
            app.See(Offline);
            Device.Network = true;
            User.Button("RELOAD");
            app.See("\"Content Title: Fresh Coffee Beans\"");
            Assert.DoesNotContain(Offline, app.Screen);
        }

        [Fact]
        public void ContentWhoseTitleSaysInfoIsListedInFavouritesAndRecentViews()
        {
            using var app = new AppSession();
            // Content 4 is renamed in the portal before sign-in so both tabs load the new title;
            // neither empty-list dialog may appear for a title containing "info".
            app.Portal.ContentById(4).content_title = "Coffee info evening";
            app.SignIn();
            app.See("[favfeed_content_title_id] TextView \"Coffee info evening\"");
            Assert.DoesNotContain("No favourite content found", app.Screen);
            User.Tab(1);
            app.See("\"Content Title: Coffee info evening\"");
            Assert.DoesNotContain("No recent content views found", app.Screen);
        }

        [Fact]
        public void ADroppedConnectionStopsTheSpinnersAndAReloadListsAViewWithoutCampaignEnd()
        {
            using var app = new AppSession();
            // Counts aborted favourites and recent-views requests; Interlocked is used because the
            // intercept runs on request threads while the test reads the count.
            int dropped = 0;
            app.Intercept = c =>
            {
                if (!c.Request.Path.StartsWithSegments("/api/user/get/favourite/content") && !c.Request.Path.StartsWithSegments("/api/user/get/recent/views")) return false;
                Interlocked.Increment(ref dropped);
                c.Abort();
                return true;
            };
            app.SignIn();
            PullToRefresh();
            // Two drops are expected, the favourites load at sign-in and the pull, and the spinner
            // must still stop.
            Assert.True(SpinWait.SpinUntil(() => dropped == 2 && !app.Screen.Contains("(refreshing)"), 10000), app.Screen);
            User.Tab(1);
            // Opening the tab makes a third request, for recent views, which is dropped too.
            Assert.True(SpinWait.SpinUntil(() => dropped == 3, 10000));

            // Recent views now get one row whose campaign_end is null; the button reloads it and
            // the label shows with nothing after it.
            app.Intercept = c =>
            {
                if (!c.Request.Path.StartsWithSegments("/api/user/get/recent/views")) return false;
                c.Response.WriteAsync("[{\"content_title\": \"Fresh Coffee Beans\", \"vendor\": \"Harbour Grocer\", \"campaign_start\": \"2025-01-15 07:00:00\", \"campaign_end\": null, \"viewed_at\": \"2025-06-03 16:20:00\"}]").GetAwaiter().GetResult();
                return true;
            };
            User.Tap("recent_content_button");
            app.See("[campaign_end_date] TextView \"Campaign End: \"");
        }

        [Fact]
        public void AQrCodeOfAWebAddressIsListedAndItsButtonOpensTheBrowser()
        {
            using var app = new AppSession();
            app.SignIn();
            User.Tab(2);
            // CameraFrame sets what the scanner reads when the scan view is tapped.
            Device.CameraFrame = "https://example.org";
            User.Tap("buttonScanCustomView");
            app.See("[qrfeed_text] TextView \"https://example.org\"");
            var screen = app.Screen;
            // A web address is reported with format and type, without a time field, and its button
            // starts the browser.
            Assert.Contains("[qrfeed_format] TextView \"Format QR_CODE\"", screen);
            Assert.Contains("[qrfeed_type] TextView \"Type PRODUCT\"", screen);
            Assert.DoesNotContain("[qrfeed_time]", screen);
            User.Tap("qrfeed_button");
            app.See("system: browser: https://example.org");
        }

        [Fact]
        public void TextThatIsNoWebAddressHasNoOpenButtonAndNoFrameIsACancelledScan()
        {
            using var app = new AppSession();
            app.SignIn();
            User.Tab(2);
            Device.CameraFrame = "hello";
            User.Tap("buttonScanCustomView");
            app.See("[qrfeed_text] TextView \"hello\"");
            // Plain text gets no open button.
            Assert.DoesNotContain("[qrfeed_button]", app.Screen);

            // After a null frame no qrcard is on screen, while the RecyclerView itself remains.
            Device.CameraFrame = null;
            User.Tap("buttonScanCustomView");
            Assert.DoesNotContain("[qrcard]", app.Screen);
            Assert.Contains("[qrRecyclerView] RecyclerView", app.Screen);
        }

        [Fact]
        public void OffersShowThePhotosTheButtonSwapsOneWithTheFirstAndATapToastsTheCategory()
        {
            using var app = new AppSession();
            app.SignIn();
            User.Tab(3);
            // Reads the offer captions in screen order from the rendered text.
            string[] Captions() => Regex.Matches(app.Screen, "\\[textView\\] TextView \"(.*)\"").Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(new[] { "Fashion", "Food and Drinks", "Electronics", "Travel" }, Captions());
            Assert.Contains("[imageView] ImageView (image @drawable/offer_fashion)", app.Screen);

            // Every press swaps the first photo with one of the others.
            for (int press = 0; press < 12; press++)
            {
                var before = Captions();
                User.Tap("button");
                var after = Captions();
                int other = Array.FindIndex(after, c => c == before[0]);
                Assert.True(other > 0, string.Join(", ", after));
                Assert.Equal(before[other], after[0]);
                Assert.Equal(before.Where((c, i) => i != 0 && i != other), after.Where((c, i) => i != 0 && i != other));
            }

            // Tapping the third card toasts 3, its position.
            User.Tap("cardView", 3);
            app.See("toast: This is category number 3");
        }

        [Fact]
        public void InviteShowsTheReferralCode()
        {
            using var app = new AppSession();
            app.SignIn();
            User.Tab(4);
            // The button text is the referral code carried in the sign-in reply's user details.
            app.See("[invitecode] Button \"ADA-1815\"");
        }
    }
}
