/*
 * Shows one store product taken from the intent extras and lets the user earn points for it in two
 * ways. The barcode button scans with ZXing and hands the scanned text to scanbarcode on a pool
 * thread. scanbarcode posts the code, the content id and the last network location to the web API
 * and shows the points earned. The receipt button opens ReceiptCameraActivity with the product's
 * id, name and token. UI work from scanbarcode goes back through RunOnUiThread, and the shared
 * progressDialog field is set in one posted action and dismissed in a later one.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using CN.Pedant.SweetAlert;
using DaltaRen.Fontclass;
using DaltaRen.Restful_API;
using Newtonsoft.Json;
using Square.Picasso;
using ZXing.Mobile;

namespace DaltaRen.StoreDetails
{
    /// <summary>
    /// One product of a store, as StoreContentVendorDetailsAdapter passes it in its extras: title,
    /// description, image, barcode and receipt points, the store's logo and name. Its barcode
    /// button scans the product's barcode for its barcode points; its receipt button opens
    /// ReceiptCameraActivity for this product.
    /// </summary>
    [Activity(Label = "ViewStoreBarcodeActivity")]
    public class ViewStoreBarcodeActivity : AppCompatActivity
    {
        /// <summary>
        /// The bearer token, used as it arrives with no JSON parsing; it is sent with the scan
        /// request and passed on to the receipt screen.
        /// </summary>
        private string token;
        private string content_id;
        private string content_title;
        private MobileBarcodeScanner scanner;
        /// <summary>
        /// Created inside a RunOnUiThread action in scanbarcode and dismissed by a later posted
        /// action, so it is only touched on the UI thread, in the order those actions were posted.
        /// </summary>
        SweetAlertDialog progressDialog;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.StoreContentDetailsLayout);

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            // The extra read here is "_token", while the receipt screen is given the same value
            // under "_token_".
            token = Intent.GetStringExtra("_token");
            content_id = Intent.GetStringExtra("content_ID");
            content_title = Intent.GetStringExtra("Title");
            Title = content_title;
            Toolbarfont.changetoolbarfont(toolbar, this);

            FindViewById<TextView>(Resource.Id.popupstorecontenttitle).Text = content_title;
            FindViewById<TextView>(Resource.Id.popupstorecontentdescription).Text = Intent.GetStringExtra("Description");
            FindViewById<TextView>(Resource.Id.popupstore_vendor_barcode).Text = Intent.GetStringExtra("Barcode");
            FindViewById<TextView>(Resource.Id.popupstore_vendor_receipt).Text = Intent.GetStringExtra("Receipt");
            FindViewById<TextView>(Resource.Id.popupstoretitle).Text = Intent.GetStringExtra("storetitle");

            Picasso.With(this).Load(Intent.GetStringExtra("contentURL")).Error(Resource.Drawable.noimage).Placeholder(Resource.Drawable.avatarholder)
                   .Into(FindViewById<ImageView>(Resource.Id.popupstorecontentimageView));
            Picasso.With(this).Load(Intent.GetStringExtra("logo")).Error(Resource.Drawable.Errorimage).Placeholder(Resource.Drawable.Vendorlogoplaceholder)
                   .Into(FindViewById<ImageView>(Resource.Id.popupstorevendorimageView));

            // ZXing.Net.Mobile on Android needs Initialize with the Application before a scanner
            // can be shown.
            MobileBarcodeScanner.Initialize(Application);
            scanner = new MobileBarcodeScanner();
            FindViewById<Button>(Resource.Id.btnScanbarcode).Click += async (sender, e) =>
            {
                // Scan returns null when the user cancels; a cancelled scan sends nothing.
                var result = await scanner.Scan(new MobileBarcodeScanningOptions { AutoRotate = true });
                // An empty scan text is dropped as well, so scanbarcode never sends an empty
                // barcode_number.
                if (result != null && !string.IsNullOrEmpty(result.Text))
                {
                    // Running scanbarcode on a pool thread starts the connectivity check and the
                    // request away from the UI thread, which is why scanbarcode sends its dialog
                    // work back with RunOnUiThread.
                    System.Threading.ThreadPool.QueueUserWorkItem(o => scanbarcode(result.Text));
                }
            };

            FindViewById<Button>(Resource.Id.btnScanreceipt).Click += (sender, e) =>
            {
                var receiptIntent = new Intent(this, typeof(ReceiptCameraActivity));
                receiptIntent.PutExtra("content_ID", content_id);
                receiptIntent.PutExtra("product_name", content_title);
                receiptIntent.PutExtra("_token_", token);
                // "myMethod" makes the receipt screen ask for the storage permission at once.
                receiptIntent.PutExtra("methodName", "myMethod");
                StartActivity(receiptIntent);
            };
        }

        /// <summary>
        /// Posts the scanned barcode of this content with the user's last known location (empty
        /// when none is known) and shows the points it earns, as a receipt's are shown.
        /// </summary>
        async void scanbarcode(string barcode)
        {
            // Both checks must pass. When they fail, only the error alert appears and no progress
            // dialog is created, so the later dismissals are never reached.
            if (!(NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection()))
            {
                RunOnUiThread(() => showerror("Error", "Please check internet connection"));
                return;
            }
            RunOnUiThread(() =>
            {
                progressDialog = new SweetAlertDialog(this, SweetAlertDialog.ProgressType);
                progressDialog.ProgressHelper.BarColor = Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.faintgreen);
                progressDialog.SetTitleText("Submitting Barcode...");
                progressDialog.SetCancelable(false);
                progressDialog.Show();
            });

            // Only the cached fix from the network provider is read, and no new fix is requested;
            // it is null when the device has none, and then both coordinates are sent as empty
            // strings.
            var location = ((LocationManager)GetSystemService(LocationService)).GetLastKnownLocation(LocationManager.NetworkProvider);
            ScanBarcode.RootObject root = new ScanBarcode.RootObject();
            root.content_id = content_id;
            root.barcode_number = barcode;
            root.user_latitude = location == null ? "" : location.Latitude.ToString();
            root.user_longitude = location == null ? "" : location.Longitude.ToString();

            HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            var content = new StringContent(JsonConvert.SerializeObject(root), Encoding.UTF8, "application/json");
            var response = await client.PostAsync(ApiSettings.BaseUrl + "/api/user/store/content/barcode/scan", content);
            string result = await response.Content.ReadAsStringAsync();
            Console.WriteLine("Barcode results: " + result);

            // The reply is judged by its text, not its status code: any body that contains "error"
            // anywhere counts as a failure, and the progress dialog is closed before the alert
            // shows.
            if (result.Contains("error"))
            {
                RunOnUiThread(() =>
                {
                    progressDialog.DismissWithAnimation();
                    showerror("Error: Something went wrong", "Barcode scan points are not available. Try again later.");
                });
                return;
            }
            // The reply's points are the amount earned; the user's total grows by them.
            string amt_repr = JsonConvert.DeserializeObject<ScanBarcodepoints.RootObject>(result).points;
            MainActivity._points += int.Parse(amt_repr);
            // Declared outside the lambda so the dismissal at the end can reach the same dialog.
            // The action that assigns it is posted before the dismissal action, so it is set by
            // the time that action runs.
            AlertDialog pointsdialog = null;
            RunOnUiThread(() =>
            {
                View alert_view = this.LayoutInflater.Inflate(Resource.Layout.ThumbsAnimationlayout, null);
                // The "\n" puts the amount and the unit on two lines.
                alert_view.FindViewById<TextView>(Resource.Id.amt).Text = string.Format("{0} \n Zorvias", amt_repr);
                alert_view.FindViewById<TextView>(Resource.Id.moots).Text = string.Format("{0} Zorvias", MainActivity._points);

                AlertDialog.Builder _dialog = new AlertDialog.Builder(this, Resource.Style.ThumbDialog);
                _dialog.SetView(alert_view);
                _dialog.SetCancelable(true);
                pointsdialog = _dialog.Create();
                pointsdialog.Show();
            });

            // The points dialog stays 1.5 seconds, then both dialogs close.
            await Task.Delay(1500);
            RunOnUiThread(() =>
            {
                // The progress dialog stays open behind the points dialog until this point.
                progressDialog.DismissWithAnimation();
                pointsdialog.Dismiss();
            });
        }

        /// <summary>
        /// Must be called on the UI thread, and scanbarcode only calls it inside RunOnUiThread. The
        /// OK button does nothing beyond closing the alert.
        /// </summary>
        void showerror(string title, string message)
        {
            AlertDialog alert = new AlertDialog.Builder(this).Create();
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetIcon(Resource.Drawable.userfail);
            alert.SetButton((int)DialogButtonType.Positive, "OK", (object o, DialogClickEventArgs args) => { });
            alert.Show();
        }

        /// <summary>
        /// The toolbar's up arrow finishes the screen and returns to the one below it.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
