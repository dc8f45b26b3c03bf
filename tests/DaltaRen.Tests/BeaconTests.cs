/*
 * Each test drives the beacon screens through a fresh AppSession, signing in and opening a drawer
 * item, then makes beacons heard through Radio and asserts on the text rendering that app.Screen
 * returns. app.See waits for a line to appear, so each step runs only after the app has reacted to
 * the one before. Where the point is that nothing appears, the tests use Thread.Sleep followed by
 * DoesNotContain instead. Device and User are static, so a test sets Bluetooth state after
 * creating its session and before the step that needs it. Radio.Clear silences the beacons heard
 * so far, which is how a beacon leaving is expressed.
 */
using System.Threading;
using Android.Host;
using Xunit;

namespace DaltaRen.Tests
{
    /// <summary>
    /// Beacon scanning, a beacon's content, Eddystone URLs and the region service, each started
    /// from MainActivity's drawer (or its start) as a signed-in user reaches them; the beacons and
    /// Eddystone packets are what the device's radio hears.
    /// </summary>
    public class BeaconTests
    {
        /// <summary>
        /// Shared by every Radio.Beacon call, so beacons differ only by major, minor and address.
        /// </summary>
        const string Uuid = "B9407F30-F5F8-466E-AFF9-25556B57FE6D";

        /// <summary>
        /// See on the scan title waits until the scan activity is showing, so callers can feed
        /// beacons right after this returns.
        /// </summary>
        static void OpenBeaconScan(AppSession app)
        {
            app.SignIn();
            User.Menu("nav_beacondiscovery");
            app.See("== BeaconscanActivity: Brightfield Beacons");
        }

        [Fact]
        public void BeaconScanTurnsBluetoothOnAndListsEachBeaconWithItsCloudNameAndColour()
        {
            using var app = new AppSession();
            // Bluetooth is switched off before the scan opens so that the enable prompt appears;
            // Allow must turn it on before any beacon is listed.
            Device.Bluetooth = false;
            OpenBeaconScan(app);
            app.See("prompt: An app wants to turn on Bluetooth.");
            User.Allow();
            Assert.True(Device.Bluetooth);
            app.See("Scanning...");

            // Arguments run UUID, major, minor, address, RSSI, Tx power, then the beacon's cloud
            // name and colour; the row must show the name and paint its ImageView with the
            // matching colour.
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -60, -59, "Lobby", "Mint Cocktail");
            app.See("Found 1 beacons.");
            app.See("[nearbybeaconname] TextView \"Lobby\"");
            app.See("ImageView (background #FF9BBAA0)");
            var screen = app.Screen;
            Assert.Contains("TextView \"D1:2C:3B:4A:55:01\"", screen);
            // The major and minor labels are padded with bullet and six-per-em-space characters
            // before the number, so the assertions spell them out as escapes.
            Assert.Contains("Major  \u2022\u2006\u2022\u2006\u2022\u2006100", screen);
            Assert.Contains("Minor  \u2022\u2006\u2022\u2006\u2022\u20061", screen);
            Assert.Contains("TextView \"Tx -59 dBm\"", screen);
            Assert.Contains("TextView \"RSSI -60 dBm\"", screen);
            // This is the distance the app reports for RSSI -60 against Tx -59; the text is
            // compared exactly, so any change to its rounding breaks the test.
            Assert.Contains("TextView \"1.12 m\"", screen);
            // Once a beacon is listed, the empty-scan text and the scan button are gone.
            Assert.DoesNotContain("[nearbybeaconscan]", screen);
            Assert.DoesNotContain("[beaconscanbutton]", screen);

            // A second, weaker beacon adds a row; the first row must keep its own name and colour,
            // so rows are added rather than replaced.
            Radio.Beacon(Uuid, 200, 1, "D1:2C:3B:4A:55:03", -70, -59, "Fire Exit", "Blueberry Pie");
            app.See("Found 2 beacons.");
            app.See("[nearbybeaconname] TextView \"Fire Exit\"");
            app.See("ImageView (background #FF62549E)");
            Assert.Contains("[nearbybeaconname] TextView \"Lobby\"", app.Screen);
            Assert.Contains("ImageView (background #FF9BBAA0)", app.Screen);
        }

        [Fact]
        public void DenyingBluetoothToastsThatItIsNotEnabled()
        {
            using var app = new AppSession();
            Device.Bluetooth = false;
            OpenBeaconScan(app);
            // Matching the bare prefix only ensures some prompt is up before Deny is pressed.
            app.See("prompt:");
            User.Deny();
            app.See("toast: Bluetooth not enabled.");
            // Both the toast and the on-screen status report the refusal, and Bluetooth stays off.
            app.See("   Bluetooth not enabled");
            Assert.False(Device.Bluetooth);
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -60, -59, "Lobby");
            // With Bluetooth off a heard beacon must not be counted; the sleep gives the scan time
            // to react before the absence is checked.
            Thread.Sleep(2500);
            Assert.DoesNotContain("Found 1 beacons.", app.Screen);
        }

        [Fact]
        public void ANearBeaconsContentButtonOpensItsContentList()
        {
            using var app = new AppSession();
            OpenBeaconScan(app);
            // Two beacons share a major; the second row's content button is tapped, and the See
            // that follows gets a longer wait because the content comes from the portal.
            Radio.Beacon(Uuid, 100, 2, "D1:2C:3B:4A:55:02", -75, -59, "Backroom");
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -64, -59, "Lobby");
            app.See("Found 2 beacons.");
            User.Tap("beacon_content_button", 2);
            app.See("== GetBeaconContentActivity: Beacon Content", 15);
            app.See("[content_title] TextView \"Spring Jackets Sale\"");
            var screen = app.Screen;
            Assert.Contains("[content_image] ImageView (image https://media.example.org/daltaren/content/spring-jackets.jpg)", screen);
            Assert.Contains("[content_videotitle] TextView \"Sneaker Launch\"", screen);
            // Content the portal holds for other beacons must not appear, and the loading dialog
            // must have closed once the list shows.
            Assert.DoesNotContain("Weekend Backpacks", screen);
            Assert.DoesNotContain("Loading Content...", screen);
            Assert.DoesNotContain("[nearbybeaconcontentlistscan]", screen);
        }

        [Fact]
        public void ABeaconThePortalDoesNotKnowShowsTheErrorDialogWhoseButtonClosesIt()
        {
            using var app = new AppSession();
            OpenBeaconScan(app);
            // No name or colour is given, and the portal has no content for this major and minor
            // pair.
            Radio.Beacon(Uuid, 300, 9, "D1:2C:3B:4A:55:09", -62, -59);
            app.See("Found 1 beacons.");
            User.Tap("beacon_content_button");
            app.See("Beacon not recognised");
            // OK must close the dialog and leave the scan activity on top; WaitFor allows it one
            // second.
            User.Button("OK");
            Assert.True(User.WaitFor("== BeaconscanActivity", 1));
            var screen = app.Screen;
            Assert.DoesNotContain("Beacon not recognised", screen);
            Assert.DoesNotContain("Loading Content...", screen);
        }

        [Fact]
        public void ADroppedContentRequestClosesTheLoadingDialogAndStaysOnTheScan()
        {
            using var app = new AppSession();
            OpenBeaconScan(app);
            // The content request's connection is dropped before any tap, so the tap's request is
            // the one that fails.
            app.Drop("/api/beacons/content/request");
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -64, -59, "Lobby");
            app.See("Found 1 beacons.");
            User.Tap("beacon_content_button");
            // The two seconds let the failed request finish; the app must stay on the scan with
            // its loading dialog closed.
            Thread.Sleep(2000);
            Assert.IsType<Beaconscan.BeaconscanActivity>(Device.Top);
            Assert.DoesNotContain("Loading Content...", app.Screen);
        }

        [Fact]
        public void ABeaconTooFarAwayAsksTheUserToGetCloser()
        {
            using var app = new AppSession();
            OpenBeaconScan(app);
            // RSSI -90 against Tx -59 is reported as 35.48 m, beyond the range the message names,
            // so the tap only asks the user to come closer and no loading dialog opens.
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -90, -59, "Lobby");
            app.See("TextView \"35.48 m\"");
            User.Tap("beacon_content_button");
            app.See("Please get closer within beacon range of 5 - 10 metres");
            Thread.Sleep(1000);
            Assert.IsType<Beaconscan.BeaconscanActivity>(Device.Top);
            Assert.DoesNotContain("Loading Content...", app.Screen);
        }

        [Fact]
        public void AnEmptyScanBringsBackTheBannerAndStopAndRefreshHaltAndResumeTheScan()
        {
            using var app = new AppSession();
            OpenBeaconScan(app);
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -60, -59, "Lobby");
            app.See("Found 1 beacons.");
            // Clearing the radio empties the list and brings back the banner and button, while the
            // "Scanning..." status shows the scan keeps running.
            Radio.Clear();
            app.See("[nearbybeaconscan] TextView \"No beacons found nearby\"");
            app.See("[beaconscanbutton] Button");
            Assert.Contains("   Scanning...", app.Screen);
            Assert.DoesNotContain("D1:2C:3B:4A:55:01", app.Screen);

            // Stop hides the progress bar and halts scanning, so a beacon heard in the next 2.5 s
            // must not be counted; refresh restarts the scan, which then finds it.
            User.Menu("stop");
            Assert.DoesNotContain("[progress] ProgressBar", app.Screen);
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -60, -59, "Lobby");
            Thread.Sleep(2500);
            Assert.DoesNotContain("Found 1 beacons.", app.Screen);
            User.Menu("refresh");
            app.See("Found 1 beacons.");
        }

        [Fact]
        public void EddystoneScanListsTheUrlAndVisitOpensItInTheBrowser()
        {
            using var app = new AppSession();
            Device.Bluetooth = false;
            app.SignIn();
            User.Menu("nav_nearby");
            app.See("== EddystoneActivity: Eddystone URL");
            // The Eddystone scan starts only from this tap, which is also where the Bluetooth
            // prompt comes from.
            User.Tap("nearbyeddystonescan");
            app.See("prompt: An app wants to turn on Bluetooth.");
            User.Allow();
            // Arguments are URL, address, RSSI and Tx power; this URL is heard without a scheme.
            Radio.Eddystone("example.com/offers", "EE:11:22:33:44:55", -65, -20);
            app.See("Found 1 eddystones.");
            var screen = app.Screen;
            Assert.Contains("[e_url] TextView \"example.com/offers\"", screen);
            Assert.Contains("[eMacAddress] TextView \"EE:11:22:33:44:55\"", screen);
            Assert.Contains("[e_measured_power] TextView \"Tx -20 dBm\"", screen);
            Assert.Contains("[e_rssi] TextView \"RSSI -65 dBm\"", screen);
            // At RSSI -65 and Tx -20 the app shows a proximity word rather than metres.
            Assert.Contains("[e_distance] TextView \"Near\"", screen);
            Assert.DoesNotContain("[nearbyeddystonescan]", screen);

            User.Tap("visitebeacon");
            app.See("system: browser: http://example.com/offers");

            // After the stop menu item, a newly heard URL must not be listed.
            User.Menu("eddystone_menu_stop");
            Radio.Eddystone("https://example.org/menu", "EE:11:22:33:44:66", -80, -20);
            Thread.Sleep(2500);
            Assert.DoesNotContain("example.org/menu", app.Screen);
        }

        /// <summary>RangeNootifier waits its real 45 s before it monitors the region.</summary>
        [Fact]
        public void TheRegionServiceWelcomesTheUserNearABeaconThanksThemWhenItGoesAndStopsAtLogOut()
        {
            using var app = new AppSession();
            app.SignIn();
            // The welcome comes from the region service, not from a beacon screen; the wait of 70
            // passed to See leaves room for the service's delay, and the text carries the
            // signed-in user's name.
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -60, -59, "Lobby");
            app.See("notification 2000: Moot Beacon Proximity: Welcome Ada Lovelace You are close to a beacon.", 70);
            Radio.Clear();
            app.See("notification 2000: Moot Beacon Proximity: Exited Region: Thank you for visiting.", 20);
            // Both notifications use id 2000, so the exit one replaces the welcome and exactly one
            // notification line remains.
            Assert.Single(app.Screen.Split('\n'), line => line.StartsWith("notification "));

            // Log out stops the service: a beacon no longer welcomes anyone on the sign-in screen.
            User.Menu("nav_logout");
            app.See("== SigninActivity");
            Radio.Beacon(Uuid, 100, 1, "D1:2C:3B:4A:55:01", -60, -59, "Lobby");
            // The sleep gives any still-running service time to post before the absence is
            // checked.
            Thread.Sleep(6000);
            Assert.DoesNotContain("notification ", app.Screen);
        }
    }
}
