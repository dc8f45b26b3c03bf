/*
 * End-to-end checks of a beacon's content cards: each test starts an AppSession (portal plus fresh
 * device), and most sign in, put beacon 100/1 in the air, open beacon discovery and tap through to
 * GetBeaconContentActivity before acting on a card. Results are read two ways: the device's screen
 * text, waited for with See, and the portal's own data, fetched with a direct authorised GET that
 * reuses the signed-in app's token. The failure tests change the path the app's requests take
 * instead: an expired token, requests dropped through AppSession.Drop, or the device taken
 * offline.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Android.Content;
using Android.Host;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaltaRen.Tests
{
    /// <summary>
    /// What a content card does, on the list a beacon scan opens: beacon 100/1 carries the article
    /// "Spring Jackets Sale" (content 1, first card) and the video "Sneaker Launch" (content 2).
    /// </summary>
    public class BeaconContentTests
    {
        /// <summary>
        /// The UUID both the advertised beacon and the error test's direct content request use;
        /// with major 100 and minor 1 it selects the two cards the class summary names.
        /// </summary>
        const string Uuid = "B9407F30-F5F8-466E-AFF9-25556B57FE6D";

        /// <summary>Signs in, scans, and opens the content of beacon 100/1 from its row.</summary>
        static void OpenContentByScan(AppSession app, string email = "ada@mail.example", string password = "secret123")
        {
            app.SignIn(email, password);
            // The beacon is advertised only after sign-in; the MAC keys the advert, so a second
            // call with the same MAC would replace it rather than add a row.
            Radio.Beacon(Uuid, 100, 1, "D0:0D:10:00:00:01", -60, -59);
            User.Menu("nav_beacondiscovery");
            // Waiting here matters: User.Tap throws when the view is not yet on the screen, and
            // the scan fills the list asynchronously.
            app.See("[beacon_content_button]");
            User.Tap("beacon_content_button");
            app.See("[content_title] TextView \"Spring Jackets Sale\"");
        }

        /// <summary>
        /// The token is read on the UI thread from the MainActivity still on the stack under the
        /// content screens; First() throws if called before SignIn has put one there.
        /// </summary>
        static string Token() => Device.Ui.Invoke(() => Device.Stack.OfType<MainActivity>().First().getToken());

        /// <summary>A GET of the portal as the signed-in user.</summary>
        static JToken Portal(string path, string token)
        {
            using var http = new HttpClient();
            http.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            // The base URL is the one AppSession stored in the environment; GetStringAsync throws
            // on a non-success reply, so a refused token fails the test here.
            return JToken.Parse(http.GetStringAsync(Environment.GetEnvironmentVariable("DALTAREN_API_URL") + path).GetAwaiter().GetResult());
        }

        [Fact]
        public void ViewOpensTheArticleAndTheVideoScreensAndRecordsTheRecentViews()
        {
            using var app = new AppSession();
            OpenContentByScan(app);
            // Read before leaving the list, for the portal check at the end.
            var token = Token();
            User.Tap("content_button");
            app.See("== ViewSpecificBeaconContentActivity: Spring Jackets Sale");
            app.See("[content_body_textView] TextView \"Take 30% off all spring jackets this week.\"");
            app.See("[content_category_name_textView] TextView \"Fashion\"");
            app.See("[contentmain_backdrop] ImageView (image https://media.example.org/daltaren/content/spring-jackets.jpg)");
            User.Back();
            app.See("== GetBeaconContentActivity");
            User.Tap("content_videoplay");
            app.See("== ViewSpecificBeaconVideoContentActivity: Sneaker Launch");
            app.See("[VideoView] VideoView (video https://media.example.org/daltaren/content/sneaker-launch.mp4 playing)");
            app.See("[content_body_textView] TextView \"Watch the new running sneakers in action.\"");
            // The expected order puts the last viewed content first: the video, then the article
            // just opened, then an entry the portal already held.
            var recent = Portal("/api/user/get/recent/views", token).Select(v => (string)v["content_title"]).ToList();
            Assert.Equal(new[] { "Sneaker Launch", "Spring Jackets Sale", "Fresh Coffee Beans" }, recent);
        }

        [Fact]
        public void ShareHandsTheTitleAndBodyToTheChooser()
        {
            using var app = new AppSession();
            OpenContentByScan(app);
            User.Tap("content_share");
            app.See("system: share chooser \"Share Content!\" (text/plain)\n  subject: Spring Jackets Sale\n"
                + "  text:\n    Check Out: Spring Jackets Sale\n\n    Take 30% off all spring jackets this week.");
        }

        [Fact]
        public void TheHeartSavesAFavouriteAndASecondTimeShowsTheInfo()
        {
            using var app = new AppSession();
            OpenContentByScan(app, "alan@mail.example", "enigma42");
            User.Tap("content_highlight");
            app.See("Content successfully saved to favourites");
            User.Button("OK");
            // Single() also proves exactly one favourite exists after the first save.
            Assert.Equal("Spring Jackets Sale", (string)Portal("/api/user/get/favourite/content", Token()).Single()["content_title"]);
            User.Tap("content_highlight");
            User.Tap("content_highlight");
            app.See("You have already added this content to favourites");
            User.Button("OK");
            // After the repeated heart, the portal must still hold one favourite, so the second
            // save added nothing.
            Assert.Single(Portal("/api/user/get/favourite/content", Token()));
        }

        [Fact]
        public void LikeShowsLikedThenTheNextLikeUnliked()
        {
            using var app = new AppSession();
            OpenContentByScan(app);
            User.Tap("content_like");
            app.See("Content successfully liked");
            User.Button("OK");
            User.Tap("content_like");
            User.Tap("content_like");
            app.See("Content successfully unliked");
        }

        [Fact]
        public void StarsOpenTheReviewWhichIsSavedOnceThenShowsTheInfo()
        {
            using var app = new AppSession();
            OpenContentByScan(app, "alan@mail.example", "enigma42");
            // The bar's stars are doubled into the review rating: 3.5 stars gives 7 here, 5 stars
            // gives 10 at 691.
            User.Rate("content_rating", 3.5f);
            app.See("[rating_status] TextView \"Review rating: 7\"");
            app.See("[submitreview] Button \"SUBMIT REVIEW\"");
            User.Type("review_body", "Fits well, nice colour.");
            User.Tap("submitreview");
            app.See("Review successfully saved");
            // Once saved, the submit button and the rating label leave the card.
            Assert.DoesNotContain("[submitreview]", app.Screen);
            Assert.DoesNotContain("Review rating", app.Screen);
            User.Button("OK");
            // Filtered by reviewer name because the card already carries other users' reviews
            // (Ada's and Grace's, seen at 704 and 705).
            var review = Portal("/api/content/get/1/reviews", Token()).Single(r => (string)r["user"]["name"] == "Alan Turing");
            Assert.Equal(7, (int)review["consumer_review_rating"]);
            Assert.Equal("Fits well, nice colour.", (string)review["consumer_review_body"]);
            User.Rate("content_rating", 5);
            app.See("Review rating: 10");
            User.Tap("submitreview");
            // A second review by the same user is refused and the submit button goes away again.
            app.See("You have already reviewed this content");
            Assert.DoesNotContain("[submitreview]", app.Screen);
        }

        [Fact]
        public void SeeAllReviewsListsTheReviewersOfThatCard()
        {
            using var app = new AppSession();
            OpenContentByScan(app);
            User.Tap("see_all_reviews");
            app.See("== ReviewContentActivity: Spring Jackets Sale");
            app.See("TextView \"Ada Lovelace (8/10): Warm and well made, the sale price is great.\"");
            app.See("TextView \"Grace Hopper (10/10): Bought two, both fit perfectly.\"");
        }

        [Fact]
        public void AnErrorReplyShowsSomethingWentWrongAndNoSuccess()
        {
            using var app = new AppSession();
            app.SignIn();
            // The content list as the scan passes it, with a session the portal no longer knows.
            using var http = new HttpClient();
            http.DefaultRequestHeaders.Add("Authorization", "Bearer " + Token());
            // Fetches the content list the way the scan would, with a valid token, so the card can
            // be opened without the discovery screen.
            var reply = http.PostAsync(Environment.GetEnvironmentVariable("DALTAREN_API_URL") + "/api/beacons/content/request",
                new StringContent("{\"beacon_uuid\": \"" + Uuid + "\", \"beacon_major\": \"100\", \"beacon_minor\": \"1\"}", System.Text.Encoding.UTF8, "application/json"))
                .GetAwaiter().GetResult().Content.ReadAsStringAsync().GetAwaiter().GetResult();
            var intent = new Intent(Android.App.Application.Context, typeof(BeaconContent.GetBeaconContentActivity));
            intent.PutExtra("Beacon_Device", "{\"beacon_uuid\":\"" + Uuid + "\",\"beacon_major\":\"100\",\"beacon_minor\":\"1\"}");
            intent.PutExtra("Beacon_Content", JObject.Parse(reply)["content"].ToString());
            // The card then gets a token the portal does not know, so every request the card makes
            // afterwards is refused.
            intent.PutExtra("Token", "{\"access_token\":\"expired\"}");
            Device.Ui.Invoke(() => Device.Top.StartActivity(intent));
            app.See("[content_title] TextView \"Spring Jackets Sale\"");

            User.Tap("content_button");
            app.See("Something went wrong. Please try again");
            User.Button("OK");
            // An error alert must leave the user on the card rather than moving to the article
            // screen.
            Assert.IsType<BeaconContent.GetBeaconContentActivity>(Device.Top);
            foreach (var tap in new[] { "content_highlight", "content_like" })
            {
                User.Tap(tap);
                app.See("Something went wrong. Please try again");
                // Gives a late success alert time to appear before checking that none did.
                Thread.Sleep(300);
                Assert.DoesNotContain("successfully", app.Screen);
                User.Button("OK");
            }
            User.Rate("content_rating", 2);
            User.Tap("submitreview");
            app.See("Something went wrong. Please try again");
            Thread.Sleep(300);
            Assert.DoesNotContain("successfully", app.Screen);
        }

        [Fact]
        public void TheWordErrorInAContentOrAReviewIsNoFailure()
        {
            using var app = new AppSession();
            // The portal's content is changed under its Gate lock before the app fetches it, so
            // the body that reaches the app contains the word error.
            lock (app.Portal.Gate) app.Portal.ContentById(1).content_body = "Sizes without error: 30% off.";
            OpenContentByScan(app, "alan@mail.example", "enigma42");
            User.Tap("content_button");
            app.See("[content_body_textView] TextView \"Sizes without error: 30% off.\"");
            User.Back();
            // The progress dialog closes as long after the reply as the request took.
            Assert.True(SpinWait.SpinUntil(() => !app.Screen.Contains("dialog:"), 10000), app.Screen);
            User.Rate("content_rating", 4);
            User.Type("review_body", "Zero errors in the stitching.");
            User.Tap("submitreview");
            app.See("Review successfully saved");
            User.Button("OK");
            User.Tap("see_all_reviews");
            // 4 stars were saved as 8 of 10.
            app.See("TextView \"Alan Turing (8/10): Zero errors in the stitching.\"");
        }

        [Fact]
        public void ADroppedConnectionClosesTheProgressAndShowsTheError()
        {
            using var app = new AppSession();
            OpenContentByScan(app, "alan@mail.example", "enigma42");
            // Rating after the drop brings up the submit button (it shows after a rating, as the
            // review test sees), so the loop below can tap it.
            app.Drop("/api/content", "/api/user/store");
            User.Rate("content_rating", 2);
            foreach (var tap in new[] { "content_button", "content_highlight", "content_like", "submitreview", "see_all_reviews" })
            {
                User.Tap(tap);
                app.See("Something went wrong. Please try again");
                User.Button("OK");
                // After each failed request the progress dialog must be closed as well as the
                // alert.
                Assert.DoesNotContain("dialog:", app.Screen);
            }
            Assert.IsType<BeaconContent.GetBeaconContentActivity>(Device.Top);
        }

        [Fact]
        public void OfflineTheCardsShowTheConnectionAlert()
        {
            using var app = new AppSession();
            OpenContentByScan(app);
            // The device goes offline after the card is open; AppSession.Dispose sets the same
            // flag before stopping the portal.
            Device.Network = false;
            User.Tap("content_button");
            app.See("Please check internet connection");
            User.Button("OK");
            User.Tap("content_highlight");
            app.See("Please check internet connection");
            // The offline alert keeps the user on the card.
            Assert.IsType<BeaconContent.GetBeaconContentActivity>(Device.Top);
        }
    }
}
