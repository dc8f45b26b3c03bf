/*
 * Scans a barcode full-screen with ZXing's MobileBarcodeScanner, using an overlay that has a torch
 * toggle, and lists the result in a RecyclerView through QRAdapter. OnCreate initialises the
 * scanner library with the Application before the scanner object is created, and OnCreateView
 * wires the scan button. Each scan replaces the list with one entry, or with none if nothing was
 * read. Tapping a row's button opens its text in a browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;

using Android.Content;
using Android.OS;

using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.ViewModels;
using ZXing.Mobile;

namespace DaltaRen.Fragments
{
    public class QRcameraFragment : Android.Support.V4.App.Fragment

    {
        private Button buttonScanCustomView;
        /// <summary>
        /// Created once in OnCreate and reused by every scan and by the torch button.
        /// </summary>
        private MobileBarcodeScanner scanner;
        private Button flashButton;

        private View zxingOverlay;

        // Getting RecycleView Variables
        private RecyclerView qrRecyclerView;
        private RecyclerView.LayoutManager qrLayoutManager;
        private QRAdapter qrAdapter;
        private List<QRViewModel> qrmodel;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Initialize is called before the scanner is constructed, with the Application as its
            // argument.
            MobileBarcodeScanner.Initialize(Activity.Application);

            scanner = new MobileBarcodeScanner();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            // Use this to return your custom view for this Fragment

            View view = inflater.Inflate(Resource.Layout.fragment_qraction, container, false);

            qrRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.qrRecyclerView);

            buttonScanCustomView = view.FindViewById<Button>(Resource.Id.buttonScanCustomView);

            buttonScanCustomView.Click += async delegate
            {
                scanner.UseCustomOverlay = false;

                // You can customize the text shown by the scanner!
                scanner.TopText = "Place a barcode in the camera viewfinder to scan it. Barcode will scan automatically.";

                // The text displayed on the bottom of the fullscreen scanner
                scanner.BottomText = "Try to avoid shadows and glare. Hold the device back aabout 6 inches from the barcode.";


                // The overlay and its torch button are inflated again on each click, so each scan
                // gets a fresh overlay bound to the same scanner.
                zxingOverlay = LayoutInflater.FromContext(Context).Inflate(Resource.Layout.zxing_overlay_activity_custom, null);
                flashButton = zxingOverlay.FindViewById<Button>(Resource.Id.flashButtonBarcode);
                flashButton.Click += (sender, e) =>
                {
                    //Toggle Flash
                    scanner.ToggleTorch();
                };



                scanner.CustomOverlay = zxingOverlay;
                var options = new MobileBarcodeScanningOptions
                {
                    AutoRotate = true,
                };
                // The await resumes when scanning ends; a null or empty result is treated as a
                // cancelled scan in HandleScanResult.
                var result = await scanner.Scan(options);



                HandleScanResult(result);
            };



            return view;

        }



        /// <summary>
        /// Builds a new list on each call, with one QRViewModel when text was read and none
        /// otherwise, and binds it to a new adapter on the UI thread.
        /// </summary>
        private void HandleScanResult(ZXing.Result result)

        {
            // Initialize ViewModel First

            qrmodel = new List<QRViewModel>();

            string msg = "";

            // A missing result and a result with empty text are both handled as a cancelled scan.
            if (result != null && !string.IsNullOrEmpty(result.Text))
            {

                msg = "Found Barcode: " + result.Text;
                //Update Model
                QRViewModel qr = new QRViewModel();
                qr.text = result.Text;
                qr.format = result.BarcodeFormat.ToString();
                // The type is always set to "PRODUCT", whatever the barcode format.
                qr.type = "PRODUCT";
                qr.time = result.Timestamp.ToString();
                // The null-conditional leaves metadata null when the result carries no metadata.
                qr.metadata = (result.ResultMetadata)?.ToString();

                //Add QRModelView to the Initialized ViewModel
                qrmodel.Add(qr);

                Console.WriteLine($"Timestamp: {result.ResultMetadata}");



            }

            else

            {

                msg = "Scanning Canceled!";

            }

            ((Android.App.Activity)this.Context).RunOnUiThread(() =>
            {
                // Run on UIThread.   


                qrLayoutManager = new LinearLayoutManager(qrRecyclerView.Context);
                qrRecyclerView.SetLayoutManager(qrLayoutManager);

                // The new adapter replaces the previous one, so only the latest scan is listed.
                qrAdapter = new QRAdapter(qrmodel);
                qrAdapter.ItemClick += OnItemClick;
                qrRecyclerView.SetAdapter(qrAdapter);


            });

        }
        private void OnItemClick(object sender, int position)
        {
            int photoNum = position + 1;

            var QRurl = qrmodel[position].text.ToString();

            loadpage(QRurl);          
                }







        private void loadpage(string url)
        {
            var uri = Android.Net.Uri.Parse(url);

            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
            {
                uri = Android.Net.Uri.Parse("http://" + url);
            }
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
            intent.SetData(uri);
            StartActivity(intent);
        }


    }
}
