/*
 * Drives the app's store screens end to end through AppSession: User taps and menu actions go in,
 * and app.See and app.Screen check a text dump of what is shown. The portal's data is read or
 * edited under portal.Gate. Most tests sign in and open a store through OpenStore, then tap a
 * content row to reach the video, barcode or receipt screens. Row, TapRow and Shown do their view
 * lookups on the UI thread through Device.Ui.Invoke. Changes to Device state or app.Intercept are
 * made before the step that should meet them.
 */
using System;
using System.Linq;
using System.Net.Http;
using Android.Content;
using Android.Host;
using Android.Provider;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.StoreDetails;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaltaRen.Tests
{
    public class StoreTests
    {
        /// <summary>
        /// Signs in and opens a store as the stores tab does: ViewStoreDetailsActivity with the
        /// vendor's id and MainActivity's token.
        /// </summary>
        static void OpenStore(AppSession app, int vendorId, string email = "ada@mail.example", string password = "secret123")
        {
            app.SignIn(email, password);
            User.Tab(5);
            // Waiting for the Harbour Grocer card makes sure the vendor list has loaded before a
            // card is tapped.
            app.See("[card_store_title] TextView \"Harbour Grocer\"");
            // In these tests vendorId 1 opens Brightfield Outfitters and 2 opens Harbour Grocer,
            // as the store titles asserted after OpenStore show.
            User.Tap("storelistlayout", vendorId);
            // A section header on screen means the store's content has been loaded into its
            // sections.
            app.See("[sectionheader]");
        }

        /// <summary>The shown content row whose title is that text.</summary>
        static View Row(string title) => Device.Ui.Invoke(() =>
            ViewTree.Shown(Device.Top.ContentView).First(v => v.Id == Resource.Id.store_card_content
                && v.FindViewById<TextView>(Resource.Id.storeContentTitleTextView).Text == title));

        /// <summary>
        /// PerformClick returns true only when the row has a click listener, so the assert fails
        /// for a row that ignores taps.
        /// </summary>
        static void TapRow(string title) => Device.Ui.Invoke(() => Assert.True(Row(title).PerformClick()));

        /// <summary>
        /// Reads the visibility of one child of a row, on the UI thread.
        /// </summary>
        static ViewStates Shown(View row, int id) => Device.Ui.Invoke(() => row.FindViewById<View>(id).Visibility);

        [Fact]
        public void TheStoresTabListsTheVendorsWithTheirLogosAndATapOpensThatStore()
        {
            using var app = new AppSession();
            OpenStore(app, 2);
            app.See("== ViewStoreDetailsActivity: Harbour Grocer");
            User.Back();
            app.See("[card_store_title] TextView \"Brightfield Outfitters\"");
            // Only the URL prefix is checked, so any logo under the vendors path passes.
            Assert.Contains("[card_store_thumbnail_View] ImageView (image https://media.example.org/daltaren/vendors/", app.Screen);
        }

        [Fact]
        public void AStoreShowsItsContentInSectionsByCategoryWithPointsTotals()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            app.See("== ViewStoreDetailsActivity: Brightfield Outfitters");
            var screen = app.Screen;
            Assert.Contains("[card_vendor_physical_address] TextView \"12 Market Street, Cape Town\"", screen);
            Assert.Contains("[grouptitle] TextView \"Fashion\"", screen);
            Assert.Contains("[pointstotal] TextView \"15 Moots\"", screen);
            Assert.Contains("[grouptitle] TextView \"Travel\"", screen);
            Assert.Contains("[pointstotal] TextView \"20 Moots\"", screen);
            Assert.Contains("[footerviewtitle] TextView \"Section footer 1\"", screen);
            Assert.Contains("(image https://media.example.org/daltaren/content/spring-jackets.jpg)", screen);
            // Text positions in the dump check the order: the Fashion header comes before its
            // first item, and Sneaker Launch comes before the Travel header, so rows sit under
            // their own category.
            Assert.True(screen.IndexOf("Fashion") < screen.IndexOf("Spring Jackets Sale") && screen.IndexOf("Sneaker Launch") < screen.IndexOf("Travel"));
            // The moots view stays Gone on the store screen, while the points dialogs later in
            // this class show it with a balance.
            Assert.Equal(ViewStates.Gone, Device.Ui.Invoke(() => Device.Top.ContentView.FindViewById<View>(Resource.Id.moots).Visibility));
        }

        [Fact]
        public void PointsOfZeroOrNoneAreHiddenAndTheHeaderAddsTheRest()
        {
            using var app = new AppSession();
            OpenStore(app, 2);
            app.See("[grouptitle] TextView \"Food and Drinks\"");
            // Coffee beans give 15 barcode points and no receipt points; the recipe video none.
            Assert.Contains("[pointstotal] TextView \"15 Moots\"", app.Screen);
            var coffee = Row("Fresh Coffee Beans");
            Assert.Equal(ViewStates.Visible, Shown(coffee, Resource.Id.storeContentBarcodePointsTextView));
            // Hidden points use Invisible rather than Gone, so the row keeps its layout, and the
            // receipt icon hides together with its number.
            Assert.Equal(ViewStates.Invisible, Shown(coffee, Resource.Id.storeContentReceiptPointsTextView));
            Assert.Equal(ViewStates.Invisible, Shown(coffee, Resource.Id.storereceiptpointsimage));
            var video = Row("Cooking With Chef Lindiwe");
            Assert.Equal(ViewStates.Invisible, Shown(video, Resource.Id.storeContentBarcodePointsTextView));
            Assert.Equal(ViewStates.Invisible, Shown(video, Resource.Id.storeContentReceiptPointsTextView));
            var earbuds = Row("Wireless Earbuds Deal");
            // A row with both kinds of points shows each as a bare number, without the Moots unit
            // that the header uses.
            Assert.Equal("25", Device.Ui.Invoke(() => earbuds.FindViewById<TextView>(Resource.Id.storeContentBarcodePointsTextView).Text));
            Assert.Equal("30", Device.Ui.Invoke(() => earbuds.FindViewById<TextView>(Resource.Id.storeContentReceiptPointsTextView).Text));
        }

        [Fact]
        public void TappingASectionHeaderCollapsesAndExpandsIt()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            app.See("Spring Jackets Sale");
            // The second argument picks the header; this one holds Spring Jackets Sale and footer
            // 0.
            User.Tap("sectionheader", 1);
            var screen = app.Screen;
            Assert.DoesNotContain("Spring Jackets Sale", screen);
            Assert.DoesNotContain("Section footer 0", screen);
            // A collapsed header shows CaretRight, and the other section, with Weekend Backpacks,
            // stays open.
            Assert.Contains("[caret] ImageView (image @drawable/CaretRight)", screen);
            Assert.Contains("Weekend Backpacks", screen);
            // A second tap on the same header expands it, and the caret changes back.
            User.Tap("sectionheader", 1);
            Assert.Contains("Spring Jackets Sale", app.Screen);
            Assert.DoesNotContain("CaretRight", app.Screen);
        }

        [Fact]
        public void TheMapActionShowsTheStoreOnTheMap()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            User.Menu("menu_storemap");
            // Waiting for the marker means the map has placed the store at its coordinates before
            // the camera and controls are checked.
            app.See("marker \"Brightfield Outfitters\" at -33.9249,18.4241");
            var screen = app.Screen;
            Assert.Contains("== StoreMapActivity: Brightfield Outfitters Store Location", screen);
            // The camera centres on the marker's coordinates at zoom 15, with zoom controls, the
            // compass and rotate gestures enabled.
            Assert.Contains("(map camera -33.9249,18.4241 zoom 15) (zoom controls) (compass) (rotate gestures)", screen);
        }

        [Fact]
        public void AVideoRowPlaysTheVideoOnceItHasBuffered()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            TapRow("Sneaker Launch");
            app.See("== ViewStoreVideoActivity: Sneaker Launch");
            // The loading dialog and its Buffering... text are both up before playback starts.
            Assert.Contains("Loading Video Content", app.Screen);
            Assert.Contains("Buffering...", app.Screen);
            app.See("(video https://media.example.org/daltaren/content/sneaker-launch.mp4 playing)");
            Assert.DoesNotContain("Buffering...", app.Screen);
        }

        [Fact]
        public void AVideoThatCannotLoadClosesTheBufferingDialog()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            // The network is switched off only after the store has loaded, so the list and rows
            // show while the video request fails.
            Device.Network = false;
            TapRow("Sneaker Launch");
            app.See("(video https://media.example.org/daltaren/content/sneaker-launch.mp4 failed)");
            Assert.Contains("Can't play this video.", app.Screen);
            // The failure path has to dismiss the buffering dialog as well as show the error.
            Assert.DoesNotContain("Buffering...", app.Screen);
        }

        [Fact]
        public void ARowWithoutMediaShowsNoOtherRowsPicture()
        {
            using var app = new AppSession();
            var portal = app.Portal;
            // Portal data is edited under portal.Gate, as every portal access in this class is.
            // The lock is released before OpenStore makes the app fetch.
            lock (portal.Gate)
            {
                // One store with Fashion, Travel and Food and Drinks; its last food item has no picture.
                foreach (var c in portal.contents) c.vendor_id = 1;
                // Content 6 moves into category 2 and loses its media list, so its row has no
                // picture to show.
                portal.ContentById(6).content_category_id = 2;
                portal.ContentById(6).content_media.Clear();
            }
            OpenStore(app, 1);
            // Collapsing Travel binds the rows below it again, each into another row's holder.
            User.Tap("sectionheader", 2);
            // A holder bound again after collapsing must show @drawable/noimage for the earbuds
            // row instead of keeping the picture it last held.
            Assert.Equal("@drawable/noimage", Device.Ui.Invoke(() => Row("Wireless Earbuds Deal").FindViewById<ImageView>(Resource.Id.storecontentimageView).Image));
        }

        [Fact]
        public void ABarcodeRowOpensTheProductWithWhatTheRowCarries()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            TapRow("Spring Jackets Sale");
            app.See("== ViewStoreBarcodeActivity: Spring Jackets Sale");
            var screen = app.Screen;
            // The product screen receives the row's category, its 10 barcode and 5 receipt points,
            // the vendor's name and the vendor's logo URL.
            Assert.Contains("[popupstorecontentdescription] TextView \"Fashion\"", screen);
            Assert.Contains("[popupstore_vendor_barcode] TextView \"10\"", screen);
            Assert.Contains("[popupstore_vendor_receipt] TextView \"5\"", screen);
            Assert.Contains("[popupstoretitle] TextView \"Brightfield Outfitters\"", screen);
            Assert.Contains("(image https://media.example.org/daltaren/vendors/brightfield-logo.png)", screen);
        }

        [Fact]
        public void TheProductsOwnBarcodeEarnsItsBarcodePointsAndAnotherShowsTheError()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            TapRow("Spring Jackets Sale");
            app.See("== ViewStoreBarcodeActivity");
            // CameraFrame sets the code that the scanner reads; this code earns nothing, and the
            // portal's refusal shows as an error dialog.
            Device.CameraFrame = "6009880000028";
            User.Tap("btnScanbarcode");
            app.See("Barcode scan points are not available. Try again later.");
            // OK dismisses the error so the scan button can be tapped again.
            User.Button("OK");

            // A device location is set before the second scan, which then succeeds.
            Device.Location = (-29.8587, 31.0218);
            Device.CameraFrame = "6009880000011";
            User.Tap("btnScanbarcode");
            // 130 = 120 starting points + the product's 10 barcode points; the receipt test's 125
            // = 120 + 5 agrees.
            app.See("[moots] TextView \"130 Zorvias\"");
            Assert.Contains("[amt] TextView \"10 \n Zorvias\"", app.Screen);
            var portal = app.Portal;
            // The portal's own user record confirms the balance that the dialog shows.
            lock (portal.Gate) Assert.Equal(130, portal.users.Single(u => u.email == "ada@mail.example").points);
        }

        /// <summary>Allows the storage prompt the receipt screen opens with; the camera's photo shows.</summary>
        static void TakeReceiptPhoto(AppSession app)
        {
            // The storage prompt comes first, and the camera only runs once it is allowed (the
            // deny test below shows the other case). The checks follow the order in which the
            // screens appear.
            app.See("prompt: Allow DaltaRen to access photos, media, and files on your device?");
            User.Allow();
            // Only the provider URI prefix is matched, and the image view then shows a picture
            // from the same provider.
            app.See("camera: photo 640x480 saved to content://com.daltaren.daltaRen.provider/");
            app.See("[imageView1] ImageView (image content://com.daltaren.daltaRen.provider/");
        }

        [Fact]
        public void AReceiptPhotoIsSubmittedAndThePointsDialogShows()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            TapRow("Spring Jackets Sale");
            app.See("== ViewStoreBarcodeActivity");
            User.Tap("btnScanreceipt");
            // The receipt screen names the product it was opened for.
            app.See("[productname] TextView \"Product Name: Spring Jackets Sale\"");
            TakeReceiptPhoto(app);
            User.Tap("submit");
            app.See("[moots] TextView \"125 Zorvias\"");
            Assert.Contains("[amt] TextView \"5 \n Zorvias\"", app.Screen);
            // The portal has the receipt, its JPEG and the content's 5 receipt points.
            var portal = app.Portal;
            lock (portal.Gate)
            {
                var receipt = portal.receipts.Single();
                Assert.Equal((1, "Spring Jackets Sale"), (receipt.content_id, receipt.product_name));
                // More than 1000 bytes shows that a real photo was uploaded, not an empty body.
                Assert.True(receipt.image_bytes > 1000);
                // The user is found through the receipt's user_id, which ties the 125 balance to
                // the user who submitted it.
                Assert.Equal(125, portal.users.Single(u => u.id == receipt.user_id).points);
            }
            // Both dialogs close by themselves.
            Assert.True(SpinUntil(() => !app.Screen.Contains("dialog:"), 10), app.Screen);
        }

        /// <summary>
        /// Polls the condition until it holds or the time runs out, and returns false on timeout so
        /// callers can assert on the result.
        /// </summary>
        static bool SpinUntil(Func<bool> condition, double seconds) => System.Threading.SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(seconds));

        [Fact]
        public void AnErrorReplyShowsThatReceiptPointsAreNotAvailable()
        {
            using var app = new AppSession();
            app.SignIn();
            // The receipt screen as a product passes it, for content the portal does not know.
            Device.Ui.Invoke(() =>
            {
                // Only MainActivity is needed here, because the receipt screen is started straight
                // from it instead of from a store.
                var main = (MainActivity)Device.Top;
                var intent = new Intent(main, typeof(ReceiptCameraActivity));
                // The extras copy what a product screen passes: a content id (here 999), the
                // product name, MainActivity's token and a methodName value.
                intent.PutExtra("content_ID", "999");
                intent.PutExtra("product_name", "Withdrawn Offer");
                intent.PutExtra("_token_", main.getToken());
                intent.PutExtra("methodName", "myMethod");
                main.StartActivity(intent);
            });
            TakeReceiptPhoto(app);
            User.Tap("submit");
            app.See("Receipt scan points are not available. Try again later.");
            // The portal's error reply brings up an error dialog as well as the not-available
            // text.
            Assert.Contains("dialog: Error: Something went wrong", app.Screen);
            User.Button("OK");
            // After OK, no dialog of any kind is left on the screen.
            Assert.True(SpinUntil(() => !app.Screen.Contains("dialog:"), 5), app.Screen);
        }

        /// <summary>
        /// Path of the receipt submission request, which the intercepts below match by path
        /// segments.
        /// </summary>
        const string Scan = "/api/user/store/content/receipt/scan";

        [Fact]
        public void AFailedSubmissionClosesTheProgressAndIsNotShownAsSuccess()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            TapRow("Spring Jackets Sale");
            User.Tap("btnScanreceipt");
            TakeReceiptPhoto(app);
            // A dropped connection closes the progress dialog.
            bool dropped = false;
            // The hook returns false for any other request, so the portal still answers it. For
            // the scan request it records that it ran, aborts the connection and returns true as
            // having handled it.
            app.Intercept = c => { if (!c.Request.Path.StartsWithSegments(Scan)) return false; dropped = true; c.Abort(); return true; };
            User.Tap("submit");
            // dropped stops the wait passing before the request was ever sent, since the progress
            // dialog is also absent before submit.
            Assert.True(SpinUntil(() => dropped && !app.Screen.Contains("Submitting Receipt"), 10), app.Screen);
            // An error status is a failure, whatever its body says.
            app.Intercept = c =>
            {
                if (!c.Request.Path.StartsWithSegments(Scan)) return false;
                // A 401 with a JSON body must still count as a failure and show the not-available
                // message.
                c.Response.StatusCode = 401;
                c.Response.WriteAsync("{\"message\":\"Unauthenticated.\"}").GetAwaiter().GetResult();
                return true;
            };
            // The photo from the first attempt is still in place, so submit is tapped again
            // without retaking it.
            User.Tap("submit");
            app.See("Receipt scan points are not available. Try again later.");
            User.Button("OK");
            Assert.True(SpinUntil(() => !app.Screen.Contains("dialog:"), 5), app.Screen);
        }

        [Fact]
        public void WithoutACameraAppTheReceiptScreenStillNamesTheProduct()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            TapRow("Spring Jackets Sale");
            // The image capture entry is kept so that it can be put back.
            var camera = Device.SystemApps[MediaStore.ActionImageCapture];
            Device.SystemApps.Remove(MediaStore.ActionImageCapture);
            // finally puts the camera app back even when the check inside fails.
            try
            {
                User.Tap("btnScanreceipt");
                // With no app for ActionImageCapture, the receipt screen still opens and shows the
                // product name.
                app.See("[productname] TextView \"Product Name: Spring Jackets Sale\"");
            }
            finally { Device.SystemApps[MediaStore.ActionImageCapture] = camera; }
        }

        [Fact]
        public void DenyingTheStoragePermissionLeavesTheCameraClosed()
        {
            using var app = new AppSession();
            OpenStore(app, 1);
            TapRow("Weekend Backpacks");
            User.Tap("btnScanreceipt");
            app.See("prompt: Allow DaltaRen to access photos");
            User.Deny();
            // The prompt has to close after Deny before the camera and the image view are checked.
            Assert.True(SpinUntil(() => !app.Screen.Contains("prompt:"), 5), app.Screen);
            Assert.DoesNotContain("camera:", app.Screen);
            // The line break right after ImageView means imageView1 holds no image.
            Assert.Contains("[imageView1] ImageView\n", app.Screen);
        }
    }
}
