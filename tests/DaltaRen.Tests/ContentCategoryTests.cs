/*
 * Exercises the content-category list: checking a row stores that category for the signed-in
 * account through the portal, shows a success dialog and removes the row, while failures leave the
 * row in place. Stored reads the portal's own tables, so each test can compare what the screen
 * shows with what was actually saved. OpenCategories reaches the list from the drawer. The last
 * test launches the activity straight from an Intent to control the list it receives. Network
 * state is toggled on the static Device between steps, so each toggle applies to the steps after
 * it.
 */
using System;
using System.Linq;
using System.Net.Http;
using Android.Content;
using Android.Host;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaltaRen.Tests
{
    public class ContentCategoryTests
    {
        /// <summary>The names of the categories the portal holds for the signed-in user.</summary>
        static string[] Stored(AppSession app)
        {
            var portal = app.Portal;
            // The portal's lists are read under its Gate lock, so a store request in flight cannot
            // change them mid-query.
            lock (portal.Gate)
            {
                // Single throws if the account or a category id is missing or duplicated, failing
                // the test rather than returning a partial list; names come out in the order the
                // portal holds the rows.
                var alan = portal.users.Single(u => u.email == "alan@mail.example").id;
                return portal.user_categories.Where(u => u.user_id == alan).Select(u => portal.categories.Single(c => c.id == u.category_id).content_category_name).ToArray();
            }
        }

        static void OpenCategories(AppSession app)
        {
            // See waits for the list activity so the rows can be checked right after.
            User.Menu("nav_contentlist");
            app.See("== ContentCategoryListActivity");
        }

        [Fact]
        public void CheckingTwoCategoriesStoresEachShowsSuccessAndRemovesTheRows()
        {
            using var app = new AppSession();
            app.SignIn("alan@mail.example", "enigma42");
            OpenCategories(app);
            app.See("[Content_Category] TextView \"Fashion\"");
            app.See("[Content_Category] TextView \"Travel\"");
            // While rows are present the empty-state text must be absent.
            Assert.DoesNotContain("NearbyBeaconContentListScanTextView", app.Screen);

            // Index 1 is the first row, Fashion; the success dialog appears with the row already
            // gone before OK is pressed.
            User.Tap("Content_category_checkbox", 1);
            app.See("We have successfully stored your content interests");
            Assert.Contains("[title_text] TextView \"Success\"", app.Screen);
            Assert.DoesNotContain("Fashion", app.Screen);
            User.Button("OK");
            Assert.DoesNotContain("Success", app.Screen);

            // Electronics is the second row now.
            User.Tap("Content_category_checkbox", 2);
            app.See("We have successfully stored your content interests");
            Assert.DoesNotContain("Electronics", app.Screen);
            User.Button("OK");
            Assert.Contains("\"Food and Drinks\"", app.Screen);
            Assert.Contains("\"Travel\"", app.Screen);
            // The stored names follow the order of the checks.
            Assert.Equal(new[] { "Fashion", "Electronics" }, Stored(app));

            // Coming back, only the categories left to choose are offered.
            User.Back();
            OpenCategories(app);
            app.See("\"Travel\"");
            Assert.DoesNotContain("\"Fashion\"", app.Screen);
            Assert.DoesNotContain("\"Electronics\"", app.Screen);
        }

        [Fact]
        public void OfflineTheDrawerItemAndACheckShowTheAlertAndTheRowStays()
        {
            using var app = new AppSession();
            app.SignIn("alan@mail.example", "enigma42");
            // With the network off the drawer item does not open the list, and the alert's OK
            // leaves MainActivity on top.
            Device.Network = false;
            User.Menu("nav_contentlist");
            app.See("Could not load the content categories. Please check internet connection");
            User.Button("OK");
            Assert.IsType<MainActivity>(Device.Top);

            Device.Network = true;
            OpenCategories(app);
            // The list opens online and only then is the network cut, so only the check fails; the
            // row stays and nothing is stored.
            Device.Network = false;
            User.Tap("Content_category_checkbox", 1);
            app.See("Please check internet connection");
            Assert.Contains("Fashion", app.Screen);
            Assert.DoesNotContain("Success", app.Screen);
            Device.Network = true;
            Assert.Empty(Stored(app));
        }

        [Fact]
        public void ADroppedConnectionOrAnErrorStatusShowsTheErrorAndTheRowStays()
        {
            using var app = new AppSession();
            app.SignIn("alan@mail.example", "enigma42");
            OpenCategories(app);
            // The store request's connection is dropped; the error dialog must also replace the
            // saving dialog.
            app.Drop("/api/user/store/content/categories");
            User.Tap("Content_category_checkbox", 1);
            app.See("Your content interests could not be stored. Please try again");
            User.Button("OK");
            Assert.DoesNotContain("Saving Content", app.Screen);
            Assert.Contains("\"Fashion\"", app.Screen);

            // Intercept sees each request first: returning true answers it here with 401, false
            // passes it to the portal, so only the store call fails.
            app.Intercept = c =>
            {
                if (c.Request.Path != "/api/user/store/content/categories") return false;
                c.Response.StatusCode = 401;
                return true;
            };
            User.Tap("Content_category_checkbox", 1);
            app.See("Your content interests could not be stored. Please try again");
            Assert.DoesNotContain("Success", app.Screen);
            User.Button("OK");
            Assert.Contains("\"Fashion\"", app.Screen);
            // Neither failure stored anything for the account.
            Assert.Empty(Stored(app));
        }

        [Fact]
        public void WithNoCategoriesOrWhenTheLastRowLeavesTheEmptyImageAndTextShow()
        {
            using var app = new AppSession();
            app.SignIn("alan@mail.example", "enigma42");
            // The token is read on the UI thread from the top activity's Intent and reused, so
            // directly launched lists store categories for the same account.
            var token = Device.Ui.Invoke(() => Device.Top.Intent.GetStringExtra("Token"));
            // Builds an Intent for the list activity carrying a JSON array of categories and the
            // token, so the test chooses exactly what the list receives.
            Intent List(string categories)
            {
                var intent = new Intent(Device.Application, typeof(UserAccounts.ContentCategoryListActivity));
                intent.PutExtra("List_Content", categories);
                intent.PutExtra("Token", token);
                return intent;
            }

            // An empty array shows the empty image and text straight away.
            Device.Launch(List("[]"));
            app.See("[NearbyBeaconContentListScanTextView] TextView");
            Assert.Contains("[NearbyBeaconContentListImageView] ImageView", app.Screen);
            User.Back();

            // With a single category, checking it empties the list, which brings back the empty
            // image and text, and the portal records it.
            Device.Launch(List("[{\"id\": 4, \"content_category_name\": \"Travel\", \"content_category_description\": \"Bags, luggage and trips\"}]"));
            app.See("\"Travel\"");
            Assert.DoesNotContain("NearbyBeaconContentListScanTextView", app.Screen);
            User.Tap("Content_category_checkbox");
            app.See("We have successfully stored your content interests");
            Assert.DoesNotContain("\"Travel\"", app.Screen);
            Assert.Contains("[NearbyBeaconContentListImageView] ImageView", app.Screen);
            Assert.Contains("[NearbyBeaconContentListScanTextView] TextView", app.Screen);
            Assert.Equal(new[] { "Travel" }, Stored(app));
        }
    }
}
