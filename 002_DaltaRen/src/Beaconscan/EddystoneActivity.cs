/*
 * Scans for Eddystone beacons through the Estimote BeaconManager and lists each beacon's URL, MAC
 * address, proximity, RSSI and calibrated Tx power in a RecyclerView, where a row's button opens
 * that beacon's URL. A scan starts from the scan button, the refresh menu item or a successful
 * Bluetooth-enable request, and every one of these goes through LookForEddystones. That method
 * sets isScanning and connects the manager, and OnServiceReady then starts the scan if the flag is
 * still set. Each Eddystone event rebuilds the list and keeps the beacons' URLs so a tapped row
 * can be matched to its URL. Stop, run from the stop item and from OnStop, clears the flag and
 * halts scanning, and OnDestroy disconnects the manager.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Bluetooth;
using EstimoteSdk.Observation.Region;
using EstimoteSdk.Service;
using Square.Picasso;
using Newtonsoft.Json;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using DaltaRen.ViewModels;
using Android.Webkit;

namespace DaltaRen.Beaconscan
{
	[Activity(Label = "Eddystone URL", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, Theme = "@style/EddystoneActivityTheme")]
	public class EddystoneActivity : AppCompatActivity, BeaconManager.IServiceReadyCallback
	{
		private DrawerLayout drawerLayout;
		private NavigationView navigationView;
		/// <summary>
		/// URLs of the beacons in the latest Eddystone event, in the same order as the adapter's
		/// rows, so a row position indexes straight into it.
		/// </summary>
		IEnumerable<string> u;
		IEnumerable<string> p;

		IMenuItem refreshItem;

		BeaconManager beaconManager;

		List<BeaconManager> _beaconmanager;
		ArrayAdapter adapter;

		List<EddystoneModel> eddystonelist;
		EddystoneModel eddystonemodel;

		/// <summary>
		/// Request code that ties the Bluetooth-enable prompt in LookForEddystones to its answer in
		/// OnActivityResult.
		/// </summary>
		const int REQUEST_ENABLE_BLUETOOTH = 3233;
		RecyclerView eRecyclerView;
		RecyclerView.LayoutManager eLayoutManager;
		EddystoneBeaconRangedAdapter eAdapter;

		ImageView nearbyeddystonebeaconimage;
		TextView nearbyeddystonebeaconscan;
		Button nearbyeddystonescan;
		/// <summary>
		/// Set before the manager connects and cleared by Stop. OnServiceReady reads it to decide
		/// whether to start scanning, and it keeps LookForEddystones and Stop from acting twice.
		/// </summary>
		bool isScanning;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.eddystonedevice);

			nearbyeddystonebeaconimage = FindViewById<ImageView>(Resource.Id.nearbyeddystonebeaconimage);
			nearbyeddystonebeaconscan = FindViewById<TextView>(Resource.Id.nearbyeddystonebeaconscan);
			nearbyeddystonescan = FindViewById<Button>(Resource.Id.nearbyeddystonescan);
			nearbyeddystonescan.Click += Nearbyeddystonescan_Click;

			// Built once per activity; the Eddystone handler below is attached before any scan can
			// start.
			beaconManager = new BeaconManager(this);

			beaconManager.Eddystone += (sender, e) =>
			{
				// An empty result returns early, so the rows from the last non-empty scan stay on
				// screen.
				if (e.Eddystones.Count == 0)
				{
					return;
				}

				RunOnUiThread(() =>
				{
					IEnumerable<string> found = e.Eddystones.Select(n => string.Concat("Url: ", n.Url, " Proximity: ", RegionUtils.ComputeProximity(n)));

					// Deferred queries over this event's beacons; OnItemClick reads u later to map
					// a tapped row to its URL.
					u = e.Eddystones.Select(n => n.Url);

					p = e.Eddystones.Select(m => "Proximity: " + RegionUtils.ComputeProximity(m));

					// One model per beacon, with every field turned into a string for display, so
					// a beacon with Rssi -70 gets rssi "-70".
					IEnumerable<EddystoneModel> Nearbyeddystonemodel = e.Eddystones.Select(a => new EddystoneModel()
					{
						url = a.Url,
						proximity = RegionUtils.ComputeProximity(a).ToString(),
						mac = a.MacAddress.ToString(),
						rssi = (a.Rssi).ToString(),
						tx = (a.CalibratedTxPower).ToString(),
					});

					eddystonelist = new List<EddystoneModel>();
					for (int i = 0; i < found.Count(); i++)
					{
						eddystonelist.Insert(i, eddystonemodel);

					}
					System.Console.WriteLine("Found {0} eddystones.", found.Count());

					eRecyclerView = FindViewById<RecyclerView>(Resource.Id.EddystoneData);
					// Make RecyclerView not scrollable
					if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21)
					{
						eRecyclerView.NestedScrollingEnabled = false;
					}
					// The layout manager and adapter are rebuilt on every event, so the list shows
					// only the latest scan.
					eLayoutManager = new LinearLayoutManager(this);
					eRecyclerView.SetLayoutManager(eLayoutManager);
					eAdapter = new EddystoneBeaconRangedAdapter(this, Nearbyeddystonemodel.ToList());
					eAdapter.ItemClick += OnItemClick;
					eRecyclerView.SetAdapter(eAdapter);
					eRecyclerView.SetItemAnimator(new DefaultItemAnimator());
					if (eAdapter.ItemCount == 0)
					{
						SupportActionBar.Subtitle = "Scanning...";
						nearbyeddystonebeaconimage.Visibility = ViewStates.Visible;
						nearbyeddystonebeaconscan.Visibility = ViewStates.Visible;
						nearbyeddystonescan.Visibility = ViewStates.Visible;
					}
					else
					{
						// With 3 beacons, for example, the subtitle reads "Found 3 eddystones."
						// and the empty-state image, text and scan button are hidden.
						SupportActionBar.Subtitle = string.Format("Found {0} eddystones.", eAdapter.ItemCount);
						nearbyeddystonebeaconimage.Visibility = ViewStates.Gone;
						nearbyeddystonebeaconscan.Visibility = ViewStates.Gone;
						nearbyeddystonescan.Visibility = ViewStates.Gone;
					}

				});
			};
			var searchtoolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.anim_toolbar);

			// The toolbar must become the action bar before SupportActionBar is used here and in
			// later callbacks.
			SetSupportActionBar(searchtoolbar);
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			SupportActionBar.SetDisplayShowTitleEnabled(true);
			SupportActionBar.SetHomeButtonEnabled(true);
			// Set up the navigation drawer.

			drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);

			navigationView = FindViewById<NavigationView>(Resource.Id.navigationdrawer);
			if (navigationView != null)
			{
				setupDrawerContent(navigationView);
			}


		}

		/// <summary>
		/// Button on the empty-state view; it starts a scan the same way as the refresh menu item.
		/// </summary>
		private void Nearbyeddystonescan_Click(object sender, EventArgs e)
		{
			SupportActionBar.Subtitle = "Scanning...";
			LookForEddystones();
		}


		/// <summary>
		/// position is the row index raised by the adapter's ItemClick, and it indexes the URLs of
		/// the latest event.
		/// </summary>
		private void OnItemClick(object sender, int position)
		{

			Toast.MakeText(this, "This is beacon number " + position, ToastLength.Short).Show();
			loadpage(u.ToArray()[position].ToString());
		}

		private void loadpage(string url)
		{
			var uri = global::Android.Net.Uri.Parse(url);

			if (!url.StartsWith("http://") && !url.StartsWith("https://"))
			{
				uri = global::Android.Net.Uri.Parse("http://" + url);
			}

			Intent intent = new Intent(Intent.ActionView, uri);
			intent.SetData(uri);


			StartActivity(intent);

		}

		/// <summary>
		/// Returns at once when no scan is running, so OnStop does nothing while idle. Otherwise it
		/// stops scanning and swaps the refresh item's progress view back to its icon.
		/// </summary>
		void Stop()
		{
			if (!isScanning)
				return;

			isScanning = false;
			beaconManager.StopEddystoneScanning();

			refreshItem.SetActionView(null);
			refreshItem.SetIcon(Resource.Drawable.ic_cast_white_24dp);

		}

		protected override void OnStop()
		{
			base.OnStop();

			Stop();
		}

		/// <summary>
		/// Handles the answer to the Bluetooth-enable prompt. On Ok the scan is retried through
		/// LookForEddystones; otherwise the subtitle reports that Bluetooth is off.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			if (requestCode == REQUEST_ENABLE_BLUETOOTH)
			{
				if (resultCode == Result.Ok)
				{
					SupportActionBar.Subtitle = "Scanning...";
					LookForEddystones();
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
			MenuInflater.Inflate(Resource.Menu.eddystone, menu);

			// Kept so LookForEddystones and Stop can show and clear a progress view on this item.
			refreshItem = menu.FindItem(Resource.Id.eddystone_menu_refresh);
			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				// The up arrow enabled in OnCreate closes this activity.
				case Android.Resource.Id.Home:
					this.Finish();
					return true;

				case Resource.Id.eddystone_menu_refresh:

					LookForEddystones();
					return true;

				case Resource.Id.eddystone_menu_stop:

					Stop();
					return true;

				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		/// <summary>
		/// Every scan starts here. With Bluetooth off it asks the user to enable it and returns,
		/// and OnActivityResult calls back here on success. The flag is set before Connect so
		/// OnServiceReady starts the scan once the service is ready. A second call while a scan is
		/// running does nothing.
		/// </summary>
		void LookForEddystones()
		{
			var adapter = BluetoothAdapter.DefaultAdapter;

			// bluetooth must be enabled
			if (!adapter.IsEnabled)
			{
				// make request
				var intent = new Intent(BluetoothAdapter.ActionRequestEnable);
				StartActivityForResult(intent, REQUEST_ENABLE_BLUETOOTH);
				return;
			}

			if (isScanning)
				return;

			isScanning = true;

			beaconManager.Connect(this);

			refreshItem.SetActionView(Resource.Layout.actionbar_indeterminate_progress);
		}
		public void OnServiceReady()
		{
			// A stop before the service was ready leaves scanning off.
			if (isScanning)
				beaconManager.StartEddystoneScanning();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Releases the service connection made by LookForEddystones.
			beaconManager.Disconnect();
		}
		private void setupDrawerContent(NavigationView navigationView)
		{
			// Selecting a drawer item only checks it and closes the drawer.
			navigationView.NavigationItemSelected += (sender, e) =>
			{
				e.MenuItem.SetChecked(true);
				drawerLayout.CloseDrawers();
			};
		}


	}
	/// <summary>
	/// Holds the views of one Eddystone row and passes taps on its button on as the row position.
	/// </summary>
	public class EddystoneBeaconViewHolder : RecyclerView.ViewHolder
	{

		public ImageView eBeacon_Image { get; private set; }
		public readonly TextView _emacTextView;
		public readonly TextView _emeasuredPowerTextView;
		public readonly TextView _erssiTextView;
		public readonly TextView _edistanceTextView;
		public readonly TextView _eurlTextView;

		public Button Visit_Website { get; set; }
		public CardView cardView { get; set; }


		public EddystoneBeaconViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			eBeacon_Image = itemView.FindViewById<ImageView>(Resource.Id.eddystone_beacon_image);
			_emacTextView = itemView.FindViewById<TextView>(Resource.Id.eMacAddress);
			_emeasuredPowerTextView = itemView.FindViewById<TextView>(Resource.Id.e_measured_power);
			_erssiTextView = itemView.FindViewById<TextView>(Resource.Id.e_rssi);
			_edistanceTextView = itemView.FindViewById<TextView>(Resource.Id.e_distance);
			_eurlTextView = itemView.FindViewById<TextView>(Resource.Id.e_url);
			Visit_Website = itemView.FindViewById<Button>(Resource.Id.visitebeacon);
			cardView = itemView.FindViewById<CardView>(Resource.Id.eddystoneBeaconitems);
			// Position is read at click time, so the reported index matches where the row sits
			// when it is tapped.
			Visit_Website.Click += delegate { listener(Position); };

		}

		/// <summary>
		/// Copies one model into the row's text views; a tx of "-12", for example, shows as "Tx -12
		/// dBm".
		/// </summary>
		public void DisplayEddystone(EddystoneModel eddystonemodel)
		{
			_emacTextView.Text = string.Format("{0}", eddystonemodel.mac);
			_emeasuredPowerTextView.Text = string.Format("Tx {0} dBm", eddystonemodel.tx);
			_erssiTextView.Text = string.Format("RSSI {0} dBm", eddystonemodel.rssi);
			_edistanceTextView.Text = string.Format("{0}", eddystonemodel.proximity);
			_eurlTextView.Text = string.Format("{0}", eddystonemodel.url);
		}
	}
	/// <summary>
	/// RecyclerView adapter over EddystoneModel rows, raising ItemClick with a row's position when
	/// its button is tapped.
	/// </summary>
	public class EddystoneBeaconRangedAdapter : RecyclerView.Adapter
	{
		public EddystoneModel eddystonemodel;
		public List<EddystoneModel> eddystonelist;

		private Context _context;

		public event EventHandler<int> ItemClick;
		private static readonly string Tag = typeof(EddystoneActivity).FullName;

		/// <summary>
		/// The list is stored as given and not copied, so Update also changes the caller's list.
		/// </summary>
		public EddystoneBeaconRangedAdapter(Context context, List<EddystoneModel> _eddystonelist)
		{
			_context = context;
			eddystonelist = _eddystonelist;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.device_item, parent, false);
			var Visit_Website = itemView.FindViewById<Button>(Resource.Id.visitebeacon);
			// OnClick is passed in as the row listener, which links each row's button to
			// ItemClick.
			var vh = new EddystoneBeaconViewHolder(itemView, OnClick) { Visit_Website = Visit_Website };
			Android.Util.Log.Wtf(Tag, "onCreateViewHolder: ");
			return vh;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			EddystoneBeaconViewHolder vh = holder as EddystoneBeaconViewHolder;
			Android.Util.Log.Wtf(Tag, "onBindViewHolder: " + position);

			vh.DisplayEddystone(eddystonelist[position]);
		}

		public override int ItemCount
		{
			get
			{
				return eddystonelist.Count();
			}
		}

		/// <summary>
		/// ItemClick is raised only when something has subscribed to it.
		/// </summary>
		void OnClick(int position)
		{
			if (ItemClick != null)
				ItemClick(this, position);

		}

		/// <summary>
		/// Clears and refills the held list in place, then redraws every row.
		/// </summary>
		public void Update(List<EddystoneModel> estimoteBeacons)
		{
			eddystonelist.Clear();
			eddystonelist.AddRange(estimoteBeacons);
			NotifyDataSetChanged();
		}


	}

	public class EddystoneWebViewClient : WebViewClient
	{
		/// <summary>
		/// Loads the URL in the same WebView and returns true, so links open inside it rather than
		/// in another app.
		/// </summary>
		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			view.LoadUrl(url);
			return true;
		}
	}
	/// <summary>
	/// ListView adapter over Estimote beacon packets; each item id is simply its position.
	/// </summary>
	public class LeDevicesListAdapter : BaseAdapter<EstimoteSdk.Recognition.Packets.Beacon>
	{
		readonly List<EstimoteSdk.Recognition.Packets.Beacon> _beacons;
		readonly LayoutInflater _inflater;

		public LeDevicesListAdapter(Context context)
		{
			_inflater = LayoutInflater.From(context);
			_beacons = new List<EstimoteSdk.Recognition.Packets.Beacon>();
		}


		public override EstimoteSdk.Recognition.Packets.Beacon this[int index]
		{
			get { return _beacons[index]; }
		}

		public override int Count
		{
			get { return _beacons.Count; }
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return _beacons[position];
		}

		/// <summary>
		/// A new row is inflated and its holder stored in Tag, while a recycled row gets its holder
		/// back from Tag. Either way the row is then filled for this position.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			DeviceItemViewHolder holder;
			if (convertView == null)
			{
				convertView = _inflater.Inflate(Resource.Layout.device_item, null);
				holder = new DeviceItemViewHolder(convertView);
				convertView.Tag = holder;
			}
			else
			{
				holder = (DeviceItemViewHolder)convertView.Tag;
			}

			holder.Display(_beacons[position]);

			return convertView;
		}

		/// <summary>
		/// Replaces all beacons with the given ones and tells the list to refresh.
		/// </summary>
		public void Update(IEnumerable<EstimoteSdk.Recognition.Packets.Beacon> estimoteBeacons)
		{
			_beacons.Clear();
			_beacons.AddRange(estimoteBeacons);
			NotifyDataSetChanged();
		}
	}
}
