/*
 * Ranges nearby beacons, lists them and opens a chosen beacon's content. Scans start from OnStart,
 * the scan button, the refresh item or a granted Bluetooth request, always through LookForBeacons;
 * FindAllBeacons reports results to NewBeaconsFound, which refills the list shared with the
 * adapter. Each bound row asks Estimote Cloud for details, and this activity, as ICloudCallback,
 * stores the name and colour in static maps that the rows read. Tapping a close enough row posts
 * the beacon to the server with the bearer token from the launching intent; on success
 * GetBeaconContentActivity opens with the device, content and token as JSON extras.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using CN.Pedant.SweetAlert;
using EstimoteSdk.Cloud.Api;
using EstimoteSdk.Common.Config;
using EstimoteSdk.Common.Exception;
using EstimoteSdk.Observation.Region;
using EstimoteSdk.Recognition.Packets;
using EstimoteSdk.Service;
using DaltaRen.BeaconContent;
using DaltaRen.Restful_API;
using DaltaRen.Fontclass;
using Newtonsoft.Json;
using static DaltaRen.Restful_API.BeaconContentMedia;
using static Newtonsoft.Json.JsonConvert;
using Object = Java.Lang.Object;
using Android;
using ZXing.Mobile;
using Android.Support.V7.Widget;
using EstimoteSdk.Cloud.Model;
using Android.Util;
using Android.Graphics;

namespace DaltaRen.Beaconscan
{

    /// <summary>
    /// Rotation and screen-size changes don't recreate the activity, so the list, adapter and any
    /// open dialog survive them.
    /// </summary>
    [Activity(Label = "Brightfield Beacons", ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize
    | Android.Content.PM.ConfigChanges.Orientation)]
    public class BeaconscanActivity : AppCompatActivity, ICloudCallback
    {
        DrawerLayout drawerLayout;
        NavigationView navigationView;

        /// <summary>
        /// Request code for the enable-Bluetooth prompt; OnActivityResult checks for it.
        /// </summary>
        const int REQUEST_ENABLE_BLUETOOTH = 1233;
        /// <summary>
        /// Its BeaconsFound event is wired to NewBeaconsFound in OnCreate.
        /// </summary>
        FindAllBeacons _findAllBeacons;
        IMenuItem _refreshItem;
        static readonly string Tag = typeof(BeaconscanActivity).FullName;

        EstimoteSdk.Recognition.Packets.Beacon _selectedBeacon;

        private BeaconManager _beaconManager;
        /// <summary>
        /// Read from the "Token" extra in OnCreate. getbeaconcontent sends its access_token as a
        /// bearer header and passes a copy on to the next activity.
        /// </summary>
        Token token;
        /// <summary>
        /// Static so that BeaconViewHolder.Display can read it: the name the cloud gave for each
        /// beacon, by "uuid:major:minor".
        /// </summary>
        public static Dictionary<string, string> beacon_name = new Dictionary<string, string>();
        /// <summary>
        /// Set by colorBackground for each beacon, by "uuid:major:minor", and read by its row in Display.
        /// </summary>
        public static Dictionary<string, Android.Graphics.Color> bg_color = new Dictionary<string, Android.Graphics.Color>();
        private ProgressBar progress;

        // For the recycler view
        private RecyclerView bRecyclerView;
        private RecyclerView.LayoutManager bLayoutManager;
        private BeaconRangedAdapter bAdapter;
        /// <summary>
        /// Same instance the adapter holds as _beacons; the adapter's Update clears and refills it.
        /// </summary>
        List<EstimoteSdk.Recognition.Packets.Beacon> beaconlist;
        /// <summary>
        /// Rebuilt on each successful content response and sent as JSON to the next activity.
        /// </summary>
        List<Restful_API.BeaconContentMedia.Content> contentlist;
        private ImageView nearbybeaconimage;
        private TextView nearbybeaconscan;
        private Button beaconscanbutton;
        /// <summary>
        /// Created on the UI thread when a content request starts and replaced by the next request.
        /// The error paths or the success path dismiss it.
        /// </summary>
        private SweetAlertDialog progressDialog;

        /// <summary>
        /// Estimote is set up from string resources before the scanner and manager are built.
        /// InitializeListView runs here, before OnStart queues the first scan, so bAdapter exists
        /// when results arrive.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set our view from the "main" layout resource      
            SetContentView(Resource.Layout.mainbeaconscan);

            Estimote.Initialize(this, GetString(Resource.String.EstimoteAppID), GetString(Resource.String.EstimoteAppToken));

            _findAllBeacons = new FindAllBeacons(this);
            _findAllBeacons.BeaconsFound += NewBeaconsFound;
            _beaconManager = new BeaconManager(this);

            InitializeListView();

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            Toolbarfont.changetoolbarfont(toolbar, this);

            drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
            if (navigationView != null)
            {
                setupDrawerContent(navigationView);
            }

            progress = FindViewById<ProgressBar>(Resource.Id.progress);
            SetSupportProgressBarIndeterminateVisibility(true);

            //Get Token
            token = JsonConvert.DeserializeObject<Token>(Intent.GetStringExtra("Token"));

            //Top Banner
            nearbybeaconimage = FindViewById<ImageView>(Resource.Id.nearbybeaconimage);
            // The banner image, text and scan button show while no beacons are listed;
            // NewBeaconsFound toggles them.
            nearbybeaconscan = FindViewById<TextView>(Resource.Id.nearbybeaconscan);
            beaconscanbutton = FindViewById<Button>(Resource.Id.beaconscanbutton);
            beaconscanbutton.Click += Beaconscanbutton_Click;
        }

        /// <summary>
        /// Empties the list before the new scan, so the old rows vanish at once.
        /// </summary>
        private void Beaconscanbutton_Click(object sender, EventArgs e)
        {
            SupportActionBar.Subtitle = "Scanning...";
            progress.Visibility = ViewStates.Visible;
            bAdapter.Update(new EstimoteSdk.Recognition.Packets.Beacon[0]);
            LookForBeacons();
        }

        /// <summary>
        /// Leaves with the same slide animation as the Home menu item.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }

        private void InitializeListView()
        {
            beaconlist = new List<EstimoteSdk.Recognition.Packets.Beacon>();

            bRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // Nested scrolling is switched off only on API 21 and above.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                bRecyclerView.NestedScrollingEnabled = false;
            }

            bLayoutManager = new LinearLayoutManager(this);
            bRecyclerView.SetLayoutManager(bLayoutManager);

            bAdapter = new BeaconRangedAdapter(beaconlist, this);

            bAdapter.ItemClick += OnItemClick;

            bRecyclerView.SetAdapter(bAdapter);

            bRecyclerView.SetItemAnimator(new DefaultItemAnimator());

        }

        // User click on specific item
        void OnItemClick(object sender, int position)
        {
            // The tapped beacon is read from the adapter now, on the UI thread, and handed to
            // getbeaconcontent: a later scan may replace the list before the request runs.
            var beacon = bAdapter[position];

            // Either test passing lets content load, so any estimate under 10 m passes. For
            // example, 7.2 m fails the first test and meets the second, while 12 m shows the
            // move-closer alert.
            if (RegionUtils.ComputeAccuracy(bAdapter[position]) < 5.0 || RegionUtils.ComputeAccuracy(bAdapter[position]) < 10.0)
            {
                Console.WriteLine("Almost reaching proximity");
                // The request runs off the UI thread, and getbeaconcontent posts each view change
                // back through RunOnUiThread.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    BeaconContent(beacon);
                });
            }
            else
            {
                Console.WriteLine("Please get closer within beacon range of 5 - 10 metres");
                RunOnUiThread(() =>
                {
                    var alert = new SweetAlertDialog(this, SweetAlertDialog.ErrorType);
                    alert.SetTitleText("Info");
                    alert.SetCancelable(false);
                    alert.SetContentText("Please get closer within beacon range of 5 - 10 metres");
                    alert.Show();
                });
            }
        }

        //Async method to GET beacon content via POST method to access beacon content
        private async void BeaconContent(EstimoteSdk.Recognition.Packets.Beacon beacon)
        {
            // This is async void, so the pool thread that calls it does not wait for the request
            // to finish.
            await getbeaconcontent(beacon);
        }

        async Task getbeaconcontent(EstimoteSdk.Recognition.Packets.Beacon beacon)
        {
            // token must already be set from the launching intent by the time a row is tapped.
            string access_token = token.access_token.ToString();
            try
            {
                // Both network checks must pass. Otherwise the no-connection alert shows and no
                // progress dialog is opened.
                if (NetworkCheck.IsInternet() == true && NetworkCheck.CheckForInternetConnection())
                {
                    //Start time
                    long startTime = System.Environment.TickCount;
                    // Shown before the request so it covers the whole round trip. Later branches
                    // dismiss it: the success path just before the next activity opens, the error
                    // paths either directly or from their dialog button.
                    this.RunOnUiThread(() =>
                    {
                        progressDialog = new SweetAlertDialog(this, SweetAlertDialog.ProgressType);
                        progressDialog.ProgressHelper.BarColor = Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.colorAccent);
                        progressDialog.SetTitleText("Loading Content...");
                        progressDialog.SetCancelable(false);
                        progressDialog.Show();
                    });
                    using HttpClient httpClient = new HttpClient();

                    // Major, minor and UUID go to the server as strings, so major 3 becomes "3".
                    var _major = beacon.Major.ToString();
                    var _minor = beacon.Minor.ToString();
                    var _uuid = beacon.ProximityUUID.ToString();

                    GetBeaconContent gbc = new GetBeaconContent();
                    gbc.beacon_uuid = _uuid;
                    gbc.beacon_major = _major;
                    gbc.beacon_minor = _minor;

                    // Built by hand: for major 3 and minor 7 the body ends with "beacon_major":
                    // "3", "beacon_minor": "7"}.
                    string jsonData =
                                "{\"beacon_uuid\": \"" + gbc.beacon_uuid + "\", "
                                + "\"beacon_major\": \"" + gbc.beacon_major + "\", "
                                + "\"beacon_minor\": \"" + gbc.beacon_minor + "\"}";

                    var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                    // The header goes on this method's own client, which the using declaration
                    // disposes when the enclosing block ends.
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + access_token);
                    // Posts to the content endpoint under ApiSettings.BaseUrl. A non-success
                    // status is handled below, while a transport failure ends in the catch
                    // clauses.
                    var response = await httpClient.PostAsync(ApiSettings.BaseUrl + "/api/beacons/content/request", content);

                    // The body is read before the status check so it can be logged in either case.
                    var r = await response.Content.ReadAsStringAsync();
                    var html_string = r;

                    Console.WriteLine(jsonData);
                    Console.WriteLine("BeaconscanActivity HTML String: " + response.ToString());
                    Console.WriteLine("Beacon Content: " + html_string);

                    // If beacon (major minor uuid) not found post error: the server answers with an
                    // error status, so a content that contains "error" is no failure.
                    if (!response.IsSuccessStatusCode)
                    {
                        this.RunOnUiThread(() =>
                        {
                            View view = LayoutInflater.Inflate(Resource.Layout.errordialog, null);
                            var button = view.FindViewById<Button>(Resource.Id._button1);

                            Android.Support.V7.App.AlertDialog.Builder dialogBuilder = new Android.Support.V7.App.AlertDialog.Builder(this);
                            dialogBuilder.SetView(view);
                            dialogBuilder.SetCancelable(false);
                            var alert = dialogBuilder.Create();

                            // The progress dialog stays up behind this error dialog until its
                            // button dismisses both.
                            if (button.HasOnClickListeners == false)
                            {
                                button.Click += delegate {
                                    progressDialog.DismissWithAnimation();
                                    alert.Dismiss();
                                };
                            }
                            alert.Show();
                        });
                        // No more to do
                        return;
                    }

                    // To get Beacon Content
                    contentlist = new List<Restful_API.BeaconContentMedia.Content>();
                    // Expects a RootObject whose content items carry a title, body and media. A
                    // body that isn't such JSON throws JsonException, which is handled below.
                    var content_json = JsonConvert.DeserializeObject<RootObject>(html_string);
                    foreach (var x in content_json.content)
                    {
                        Console.WriteLine("Content title " + x.content_title.ToString());
                        Console.WriteLine("Content body " + x.content_body.ToString());

                        // Media URLs are only logged; each item is added to contentlist with its
                        // media intact.
                        foreach (var media in x.content_media)
                        {
                            Console.WriteLine("URL: " + media.content_media_url);
                        }

                        contentlist.Add(x);
                    }

                    Console.WriteLine("Retrieved Beacon Content: " + contentlist.Count.ToString());
                    Console.WriteLine("major: " + _major);
                    Console.WriteLine("minor: " + _minor);
                    Console.WriteLine("UUID: " + _uuid);

                    // To serialize token
                    //http://stackoverflow.com/questions/13289279/serialize-a-single-object-in-json-with-net
                    string me = SerializeObject(token);
                    // Round-trips the token through JSON, which gives a separate Token with the
                    // same values to pass on.
                    var _token = JsonConvert.DeserializeObject<Token>(me);
                    var access_token2 = _token.access_token;

                    //To move to next stage
                    long elapsedTime = System.Environment.TickCount - startTime;
                    Console.WriteLine("Total elapsed http request/response time in milliseconds: " + elapsedTime);

                    this.RunOnUiThread(() =>
                    {
                        // Created on the UI thread, so the delayed action also runs there.
                        var handler = new Android.OS.Handler();
                        Action myAction = () =>
                        {
                            progressDialog.DismissWithAnimation();
                            var intent = new Intent(this, typeof(GetBeaconContentActivity));
                            intent.PutExtra("Beacon_Device", JsonConvert.SerializeObject(gbc));
                            intent.PutExtra("Beacon_Content", JsonConvert.SerializeObject(contentlist));
                            intent.PutExtra("Token", JsonConvert.SerializeObject(_token));
                            this.StartActivity(intent);
                        };
                        // The next activity opens after a delay equal to the request's own
                        // duration: a request that took 800 ms opens it 800 ms after this post.
                        handler.PostDelayed(myAction, elapsedTime);
                    });
                }
                else
                {
                    Console.WriteLine("Please connect to the internet");
                    // No progress dialog exists on this path, so the OK button only closes the
                    // alert.
                    this.RunOnUiThread(() =>
                    {
                        // Instantiate builder variable
                        Android.Support.V7.App.AlertDialog.Builder alert = new Android.Support.V7.App.AlertDialog.Builder(this);

                        // Create an alert dialog box
                        Android.Support.V7.App.AlertDialog alertDialog = alert.Create();

                        // Set the title
                        alertDialog.SetTitle("Error");

                        // set the message to display
                        alertDialog.SetMessage("Please check internet connection");

                        // set the icon to display
                        alertDialog.SetIcon(Resource.Drawable.cross);

                        // set a positive button and create a listener
                        alertDialog.SetButton((int)DialogButtonType.Positive, "OK", (object o, Android.Content.DialogClickEventArgs args) =>
                        {
                            
                        });

                        // show it
                        alertDialog.Show();
                    });
                }
            }
            catch (WebException ex)
            {
                // A WebException with no response reads from Stream.Null, so an empty body is
                // logged.
                using (var stream = new StreamReader(ex.Response?.GetResponseStream() ?? Stream.Null))
                {
                    var responseText = stream.ReadToEnd();
                    Console.WriteLine(responseText);
                    Console.WriteLine(ex);
                }
                // Dismisses the progress dialog shown when the request started.
                this.RunOnUiThread(() => progressDialog.Dismiss());
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                // A dropped connection or a timed-out request.
                Console.WriteLine(ex);
                this.RunOnUiThread(() => progressDialog.Dismiss());
            }
            catch (JsonException je)
            {
                // Reached when the response body can't be read as a RootObject.
                Console.WriteLine(je); // some exception handling

                this.RunOnUiThread(() =>
                {

                    // Instantiate builder variable
                    Android.Support.V7.App.AlertDialog.Builder alert = new Android.Support.V7.App.AlertDialog.Builder(this);

                    // Create an alert dialog box
                    Android.Support.V7.App.AlertDialog alertDialog = alert.Create();

                    // Set the title
                    alertDialog.SetTitle("Error");

                    // set the message to display
                    alertDialog.SetMessage("Something wrong happened");

                    // set the icon to display
                    alertDialog.SetIcon(Resource.Drawable.cross);

                    // set a positive button and create a listener
                    alertDialog.SetButton((int)DialogButtonType.Positive, "OK", (object o, Android.Content.DialogClickEventArgs args) =>
                    {
                        // The progress dialog stays up under this alert until OK is tapped.
                        progressDialog.Dismiss();
                    });

                    // show it
                    alertDialog.Show();
                });
            }
        }
        
        /// <summary>
        /// Each time the activity becomes visible, the progress bar shows and a scan starts on a
        /// pool thread.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            RunOnUiThread(() =>
            {
                progress.Visibility = ViewStates.Visible;
            });
            ThreadPool.QueueUserWorkItem(state => LookForBeacons());

        }
        protected override void OnResume()
        {
            base.OnResume();
            // Calls FindAllBeacons' OnServiceReady on every resume.
            _findAllBeacons.OnServiceReady();
        }
        protected override void OnPause()
        {
            _selectedBeacon = null;
            base.OnPause();
            // Bluetooth is switched off on every pause if it is on.
            TurnOffBluetooth();
        }

        //turns off bluetooth
        public void TurnOffBluetooth()
        {
            BluetoothAdapter bluetoothAdapter = BluetoothAdapter.DefaultAdapter;
            if (bluetoothAdapter.IsEnabled)
            {
                bluetoothAdapter.Disable();
            }
        }

        /// <summary>
        /// Stops ranging and marks the screen as stopped. A RemoteException while stopping is only
        /// logged, and base.OnStop still runs.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                _findAllBeacons.Stop();
                progress.Visibility = ViewStates.Gone;
                SupportActionBar.Subtitle = "Scanning stopped";
            }
            catch (RemoteException)
            {
                Android.Util.Log.Debug(Tag, "Error while stopping ranging");
            }
            base.OnStop();
        }
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Only the enable-Bluetooth request is handled here; other codes go straight to the
            // base.
            if (requestCode == REQUEST_ENABLE_BLUETOOTH)
            {
                if (resultCode == Result.Ok)
                {
                    // Bluetooth was granted, so the list is emptied and LookForBeacons, which made
                    // the request, runs again.
                    SupportActionBar.Subtitle = "Scanning...";
                    bAdapter.Update(new EstimoteSdk.Recognition.Packets.Beacon[0]);
                    LookForBeacons();
                }
                else
                {
                    Toast.MakeText(this, "Bluetooth not enabled.", ToastLength.Long).Show();
                    SupportActionBar.Subtitle = "Bluetooth not enabled";
                }
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.beaconscan, menu);
            // Kept so LookForBeacons and NewBeaconsFound can swap its view and icon. It is null
            // until the menu exists, hence their null checks.
            _refreshItem = menu.FindItem(Resource.Id.refresh);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
                    return true;
                // Unlike the scan button, refresh rescans without emptying the list first.
                case Resource.Id.refresh:
                    LookForBeacons();
                    return true;
                // Stop halts ranging and hides the progress bar but keeps the listed beacons.
                case Resource.Id.stop:
                    _findAllBeacons.Stop();
                    progress.Visibility = ViewStates.Gone;
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        void LookForBeacons()
        {
            // With Bluetooth off, the user is asked to enable it and no scan starts. A granted
            // request returns through OnActivityResult, which calls this method again.
            if (!_findAllBeacons.IsBluetoothEnabled)
            {
                var intent = new Intent(BluetoothAdapter.ActionRequestEnable);
                StartActivityForResult(intent, REQUEST_ENABLE_BLUETOOTH);
                return;
            }

            RunOnUiThread(() =>
            {
                if (_refreshItem != null)
                {
                    // The refresh item shows a progress layout until NewBeaconsFound restores its
                    // icon.
                    _refreshItem.SetActionView(Resource.Layout.progress);
                }
            });

            _findAllBeacons.FindBeacons(this);
        }

        void NewBeaconsFound(object sender, BeaconsFoundEventArgs e)
        {
            // Replaces the list contents and redraws; the banner and subtitle then follow the new
            // count.
            bAdapter.Update(e.Beacons);
            RunOnUiThread(() =>
            {
                if (_refreshItem != null)
                {
                    _refreshItem.SetActionView(null);
                    _refreshItem.SetIcon(Resource.Drawable.ic_refresh_white_24dp);
                }
                // With none found, the subtitle reads "Scanning..." and the banner with its scan
                // button shows. With 3 found, the subtitle becomes "Found 3 beacons." and the
                // banner hides.
                if (bAdapter.ItemCount == 0)
                {
                    SupportActionBar.Subtitle = "Scanning...";
                    nearbybeaconimage.Visibility = ViewStates.Visible;
                    nearbybeaconscan.Visibility = ViewStates.Visible;
                    beaconscanbutton.Visibility = ViewStates.Visible;
                }
                else
                {
                    SupportActionBar.Subtitle = string.Format("Found {0} beacons.", bAdapter.ItemCount);
                    nearbybeaconimage.Visibility = ViewStates.Gone;
                    nearbybeaconscan.Visibility = ViewStates.Gone;
                    beaconscanbutton.Visibility = ViewStates.Gone;
                }
            });
        }

        private void setupDrawerContent(NavigationView navigationView)
        {
            // Selecting an item only checks it and closes the drawer; no screen is opened.
            navigationView.NavigationItemSelected += (sender, e) => {
                e.MenuItem.SetChecked(true);
                drawerLayout.CloseDrawers();
            };
        }

        public void Failure(EstimoteCloudException e)
        {
            // Only logs, so a beacon whose lookup fails keeps whatever name and colour its key
            // already had, or none.
            Log.Wtf("BeaconScanActivity", "BEACON INFO ERROR: " + e);
        }

        //Estimote Beacon Backgrounds>
        //Beaconscancell :  Contextual Art Blueberry Beacon
        //Icy Marshmallow Beacon
        //Mint Beacon
        public void Success(Object beaconInfo)
        {
            // Receives the BeaconInfo for a FetchBeaconDetails call made by the adapter.
            BeaconInfo info = beaconInfo as BeaconInfo;
            Console.WriteLine("BeaconScan Serialize: " + Newtonsoft.Json.JsonConvert.SerializeObject(info));
            Log.Wtf("BeaconScanActivity Color", info.Color.ToString());
            // These statics are written from the cloud callback. The beacon's row uses the new
            // values from its next bind.
            string key = info.Uuid + ":" + info.Major + ":" + info.Minor;
            beacon_name[key] = info.Name;
            colorBackground(key, info.Color);
        }

        public void colorBackground(string key, EstimoteSdk.Cloud.Model.Color color)
        {
            // Matching is done on the colour's text, and more than one branch can match. If none
            // match, the beacon keeps its previous colour.
            if (color.ToString().Contains("Mint"))
            {
                bg_color[key] = Android.Graphics.Color.Rgb(155, 186, 160);
            }

            // Each match overwrites the one before, so text containing both "Mint" and "Blueberry"
            // ends with the Blueberry colour.
            if (color.ToString().Contains("Blueberry"))
            {
                bg_color[key] = Android.Graphics.Color.Rgb(98, 84, 158);
            }

            if (color.ToString().Contains("Icy Marshmallow"))
            {
                bg_color[key] = Android.Graphics.Color.Rgb(109, 170, 199);
            }
        }
    }
}
