/*
 * Lets a user photograph a receipt for one product and send it to the server for points. Tapping
 * the photo button asks for storage permission. On a grant, takePicture hands a new file to the
 * camera app, and OnActivityResult then loads the saved photo, shows it, and stores a JPEG
 * data-URI string in the static image64. Submit runs receipt on a thread pool thread, which posts
 * the content id, product name and image as JSON with the bearer token. On success it adds the
 * returned points to MainActivity._points. UI work from that thread goes through RunOnUiThread,
 * and the progress dialog it creates is shared by every result and error path.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;
using Android.Provider;
using System.Net;
using System.Net.Http;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using Android.Util;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Support.V7.App;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DaltaRen.Helpers;
using Square.Picasso;
using DaltaRen.Fontclass;
using Android;
using Android.Graphics.Drawables;
using DaltaRen.Restful_API;
using CN.Pedant.SweetAlert;
using Newtonsoft.Json;

namespace DaltaRen.StoreDetails
{
    [Activity(Label = "ReceiptCameraActivity")]
    public class ReceiptCameraActivity : AppCompatActivity
    {
        TextView _productname;
        EditText _amountpaid;
        ImageView _imageView;

        /// <summary>
        /// Holds the success popup so that the delayed action in receipt can dismiss it.
        /// </summary>
        private AlertDialog alert1;
        private static string LOG_TAG = "Text API";
        /// <summary>
        /// FileProvider URI of the current photo file; Picasso reloads the photo from it after the
        /// capture.
        /// </summary>
        private Android.Net.Uri imageUri;
        /// <summary>
        /// Static holders shared across instances: the current photo file, the picture folder, and
        /// the bitmap decoded from the photo, which OnActivityResult clears after encoding it.
        /// </summary>
        public static class App
        {
            public static Java.IO.File _file;
            public static Java.IO.File _dir;
            public static Bitmap bitmap;
        }
        private static int PHOTO_REQUEST = 10;
        /// <summary>
        /// Request code that ties OnRequestPermissionsResult to the storage requests made on this
        /// screen.
        /// </summary>
        const int REQUEST_WRITE_PERMISSION = 20;

        private static string SAVED_INSTANCE_URI = "uri";
        private static string SAVED_INSTANCE_RESULT = "result";
        private string _content_id;
        private string product_name;
        private string amount;
        private string _token;
        /// <summary>
        /// Static, so it outlives a single screen; OnCreate clears it and encodeTobase64 fills it.
        /// </summary>
        private static string image64;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.receiptcameralayout);
            this.RequestedOrientation = ScreenOrientation.Portrait;

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            Toolbarfont.changetoolbarfont(toolbar, this);

            _productname = FindViewById<TextView>(Resource.Id.productname);
            // Without an app that answers the capture intent, the buttons get no handlers and
            // _imageView stays unset, so the screen only shows the product.
            if (IsThereAnAppToTakePictures())
            {
                CreateDirectoryForPictures();
            
                Button button = FindViewById<Button>(Resource.Id.myButton);
                Button submit = FindViewById<Button>(Resource.Id.submit);
                _imageView = FindViewById<ImageView>(Resource.Id.imageView1);
                button.Click += Button_Click;
                submit.Click += Submit_Click;
            }

            // These reads run even when no camera app exists.
            _content_id = Intent.GetStringExtra("content_ID");

            // The "Product Name: " prefix is for display only; the server gets the name itself.
            _productname.Text = "Product Name: " + Intent.GetStringExtra("product_name");
            product_name = Intent.GetStringExtra("product_name");
            Title = Intent.GetStringExtra("product_name");
            _token = Intent.GetStringExtra("_token_");
            // A photo taken on an earlier receipt screen is not this product's.
            image64 = null;

            // On a fresh start, a methodName extra equal to myMethod asks for storage permission
            // at once, so a grant opens the camera just as a tap on the photo button would.
            if (savedInstanceState == null)
            {
                Bundle extras = this.Intent.Extras;
                if (extras != null)
                {
                    string value = extras.GetString("methodName");
                    if (value.Equals("myMethod"))
                    {
                        ActivityCompat.RequestPermissions(this, new String[] { Manifest.Permission.WriteExternalStorage }, REQUEST_WRITE_PERMISSION);
                    }
                }
            }
        }

        /// <summary>
        /// The upload goes to the thread pool so the network wait never holds the UI thread; if no
        /// photo has been encoded yet, image64 is null and is sent as null.
        /// </summary>
        private void Submit_Click(object sender, EventArgs e)
        {
            Console.WriteLine("Final base64: " + image64);
            System.Threading.ThreadPool.QueueUserWorkItem((o) => { submitReceipt(_content_id, product_name, image64, _token); });;
        }

        async void submitReceipt(string id, string pn, string ri, string t)
        {
            await receipt(id, pn, ri, t);
        }

        SweetAlertDialog progressDialog;
        /// <summary>
        /// Only a success reply changes MainActivity._points; every other path ends with an alert
        /// or with the progress dialog dismissed.
        /// </summary>
        async Task receipt(string _id, string _pn, string _ri, string _t)
        {
            try
            {
                // Both checks must pass; otherwise an alert asks the user to check the connection,
                // and no request is sent and no progress dialog is made.
                if (NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection())
                {
                    // Milliseconds since boot, used later to decide how long the success popup
                    // stays up.
                    long startTime = System.Environment.TickCount;

                    //loading alert
                    RunOnUiThread(() => {
                        progressDialog = new SweetAlertDialog(this, SweetAlertDialog.ProgressType);
                        progressDialog.ProgressHelper.BarColor = Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.faintgreen);
                        progressDialog.SetTitleText("Submitting Receipt...");
                        progressDialog.SetCancelable(false);
                        progressDialog.Show();
                    });

                    using HttpClient client = new HttpClient();
                    ReceiptScan.RootObject root = new ReceiptScan.RootObject();

                    root.content_id = _id;
                    root.product_name = _pn;
                    root.receipt_image = _ri;

                    // JsonConvert.ToString quotes and escapes each value and writes null for a
                    // null one; for example, id 42 and name Tea give {"content_id": "42",
                    // "product_name": "Tea", ...}.
                    var json = "{\"content_id\": " + JsonConvert.ToString(root.content_id) + ", \"product_name\": " + JsonConvert.ToString(root.product_name) + ", \"receipt_image\": " + JsonConvert.ToString(root.receipt_image) + "}";

                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    
                    // A new client is made for each call, so the bearer header is added once, for
                    // this request only.
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + _t);
                    
                    using var response = await client.PostAsync(ApiSettings.BaseUrl + "/api/user/store/content/receipt/scan", content);
                    
                    string textresult = await response.Content.ReadAsStringAsync();
                    string result = textresult;

                    System.Console.WriteLine(json);
                    
                    Console.WriteLine("Receipt HTML String: " + response.ToString());
                    Console.WriteLine("Receipt results: " + result);
                    
                    // An error status or a body that contains "error" is a failure.
                    if (!response.IsSuccessStatusCode || result.ToString().Contains("error"))
                    {
                        // The error alert's OK button also closes the progress dialog, which stays
                        // up behind the alert until then.
                        RunOnUiThread(() => {
                            AlertDialog.Builder _dialog = new AlertDialog.Builder(this);
                            AlertDialog alert = _dialog.Create();
                            alert.SetTitle("Error: Something went wrong");
                            alert.SetMessage("Receipt scan points are not available. Try again later.");
                            alert.SetIcon(Resource.Drawable.userfail);
                            alert.SetButton((int)DialogButtonType.Positive, "OK", (object o, DialogClickEventArgs args) => {
                                progressDialog.DismissWithAnimation();
                            });
                            alert.Show();
                        });
                    }
                    else
                    {
                        // The reply's points are the amount earned; the user's total grows by them.
                        string amt_repr = JsonConvert.DeserializeObject<QRScanPointsResults.RootObject>(result).points;
                        // int.Parse turns the points text into a number; for example, a reply of
                        // "15" with a total of 100 shows 15 earned and 115 in all.
                        MainActivity._points += int.Parse(amt_repr);
                        RunOnUiThread(() =>
                        {
                            View alert_view = this.LayoutInflater.Inflate(Resource.Layout.ThumbsAnimationlayout, null);
                            TextView tvAmt = alert_view.FindViewById<TextView>(Resource.Id.amt);
                            TextView tvMoot = alert_view.FindViewById<TextView>(Resource.Id.moots);

                            tvAmt.Text = string.Format("{0} \n Zorvias", amt_repr);
                            tvMoot.Text = string.Format("{0} Zorvias", MainActivity._points);

                            AlertDialog.Builder _dialog = new AlertDialog.Builder(this, Resource.Style.ThumbDialog);
                            _dialog.SetView(alert_view);
                            _dialog.SetCancelable(true);
                            alert1 = _dialog.Create();
                            alert1.Show();
                        });

                        // The popup shows for at least 1.5 seconds before timing stops, so
                        // elapsedTime includes this wait.
                        await Task.Delay(1500);

                        long elapsedTime = System.Environment.TickCount - startTime;
                        Console.WriteLine("Total elapsed http request/response time in milliseconds: " + elapsedTime);

                        RunOnUiThread(() => {
                            Android.OS.Handler handler = new Android.OS.Handler();
                            Action action = () =>
                            {
                                progressDialog.DismissWithAnimation();

                                alert1.Dismiss();
                            };
                            // Both dialogs close elapsedTime after this post; for example, a 700
                            // ms request plus the 1500 ms wait keeps them up about 2.2 seconds
                            // longer.
                            handler.PostDelayed(action, elapsedTime);
                        });
                    }
                    
                }
                else
                {
                    Console.WriteLine("Please connect to the internet");

                    RunOnUiThread(() => {
                        AlertDialog.Builder _dialog = new AlertDialog.Builder(this);
                        AlertDialog alert = _dialog.Create();
                        alert.SetTitle("Error");
                        alert.SetMessage("Please check internet connection");
                        alert.SetIcon(Resource.Drawable.userfail);
                        alert.SetButton((int)DialogButtonType.Positive, "OK", (object o, DialogClickEventArgs args) => {
                        });
                        alert.Show();
                    });
                }
            }
            catch (WebException e)
            {
                // A WebException may come without a response to read an error body from.
                using (var stream = new StreamReader(e.Response?.GetResponseStream() ?? Stream.Null))
                {
                    string errorResult = stream.ReadToEnd();
                    Console.WriteLine(errorResult);
                    Console.WriteLine(e);
                }
                RunOnUiThread(() => progressDialog.Dismiss());
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                Console.WriteLine(e);
                // Transport failures and timeouts from HttpClient close the progress dialog
                // without telling the user.
                RunOnUiThread(() => progressDialog.Dismiss());
            }
            catch (JsonException jeexcep)
            {
                // A reply that cannot be read as points JSON shows a general error, and its OK
                // button closes the progress dialog.
                Console.WriteLine(jeexcep);

                RunOnUiThread(() => {
                    AlertDialog.Builder _dialog = new AlertDialog.Builder(this);
                    AlertDialog alert = _dialog.Create();
                    alert.SetTitle("Error");
                    alert.SetMessage("Something wrong happened");
                    alert.SetIcon(Resource.Drawable.userfail);
                    alert.SetButton((int)DialogButtonType.Positive, "OK", (object o, DialogClickEventArgs args) => {
                        progressDialog.Dismiss();
                });
                    alert.Show();
                });

            }
        }

        /// <summary>
        /// Each tap asks for storage permission again; the answer arrives in
        /// OnRequestPermissionsResult, which opens the camera.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            ActivityCompat.RequestPermissions(this, new String[] { Manifest.Permission.WriteExternalStorage }, REQUEST_WRITE_PERMISSION);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // A denied storage request leaves the camera closed and says so.
            if (requestCode == REQUEST_WRITE_PERMISSION)
            {
                // Only the first result is checked, since only one permission is requested.
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    takePicture();
                }
                else
                {
                    Toast.MakeText(this, "Permission Denied!", ToastLength.Short).Show();
                }
            }
        }
        
        /// <summary>
        /// The only activity started for a result is the capture with request code 0, so any OK
        /// result is taken as a new photo in App._file; a cancelled capture only leads to the
        /// collection at the end.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == Result.Ok)
            {
                // The media scan broadcast lets other apps see the new file in the public Pictures
                // folder.
                Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                Android.Net.Uri contentUri = Android.Net.Uri.FromFile(App._file);
                mediaScanIntent.SetData(contentUri);
                SendBroadcast(mediaScanIntent);

                // Work out how much to scale the image
                int targetHeight = Resources.DisplayMetrics.HeightPixels;
                int targetWidth = _imageView.Height; //image view is rotated to fit in the layout
                
                App.bitmap = BitmapHelpers.LoadAndResizeBitmap(App._file.Path, targetWidth, targetHeight); //swap targetWidth and targetHeight to fix problem of rotated image.
               
                if (App.bitmap != null)
                {
                    // Picasso shows the photo from imageUri turned 90 degrees, while the uploaded
                    // copy comes from the resized bitmap without that turn.
                    Picasso.With(this).Load(imageUri).Rotate(90).Error(Resource.Drawable.userfail).Placeholder(Resource.Drawable.moot).Into(_imageView); //images may look wierd when compressing i.e 3x4
                    encodeTobase64(App.bitmap); //get Base64 string

                    // Clearing the static bitmap after encoding lets its memory be collected.
                    App.bitmap = null;
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Returns plain base64 but stores image64 with a data:image/jpeg;base64, prefix, which is
        /// the form receipt sends. Quality 100 is the highest JPEG setting, so a larger photo gives
        /// a much longer string.
        /// </summary>
        public static string encodeTobase64(Bitmap image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Bitmap lastImage = image;
                lastImage.Compress(Bitmap.CompressFormat.Jpeg, 100, ms); //simply a copy of the image - doesn't interfere with image quality
                byte[] imageBytes = ms.ToArray();

                string base64String = System.Convert.ToBase64String(imageBytes);
                image64 = "data:image/jpeg;base64," + base64String;
                Log.Wtf("ReceiptImageActivity----CROP_FROM_CAMERA imageEncoded-------", base64String ?? "");
                return base64String;
            }
        }

        private void takePicture()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture); //capture image
            // A new GUID in each name means every capture writes a new file instead of replacing
            // the last one.
            App._file = new Java.IO.File(App._dir, String.Format("ReceiptPhoto_{0}.jpg", Guid.NewGuid()));
            
            // A content URI from FileProvider lets the camera app write to the file without being
            // given its file path.
            imageUri = FileProvider.GetUriForFile(this, "com.daltaren.daltaRen.provider", App._file); //Used to hide path from URI for higher security

            intent.PutExtra(MediaStore.ExtraOutput, imageUri);
            StartActivityForResult(intent, 0);
        }

        private void launchMediaScanIntent()
        {
            Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
            mediaScanIntent.SetData(imageUri);
            this.SendBroadcast(mediaScanIntent);
        }
        
        /// <summary>
        /// Receipt photos go in a folder under the shared Pictures directory; Mkdirs also creates
        /// any missing parent folders, and an existing folder is left as it is.
        /// </summary>
        private void CreateDirectoryForPictures()
        {
            //create path to point to folder
            App._dir = new Java.IO.File(
                Android.OS.Environment.GetExternalStoragePublicDirectory(
                    Android.OS.Environment.DirectoryPictures), "ZORVIA");
            if (!App._dir.Exists())
            {
                App._dir.Mkdirs();
            }
        }

        /// <summary>
        /// True when at least one activity can handle the capture intent as a default action.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            var availableActivities = PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// The toolbar's up button closes the screen with a slide animation; other items go to the
        /// base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    this.Finish();
                    OverridePendingTransition(Resource.Animation.slideInLeftAnimation, Resource.Animation.slideOutLeftAnimation);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
