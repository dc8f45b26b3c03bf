using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using DaltaRen.Fontclass;
using Square.Picasso;

namespace DaltaRen.StoreDetails
{
    /// <summary>
    /// One product of a store, as StoreContentVendorDetailsAdapter passes it in its extras: title,
    /// description, image, barcode and receipt points, the store's logo and name. Its receipt
    /// button opens ReceiptCameraActivity for this product.
    /// </summary>
    [Activity(Label = "ViewStoreBarcodeActivity")]
    public class ViewStoreBarcodeActivity : AppCompatActivity
    {
        private string token;
        private string content_id;
        private string content_title;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.StoreContentDetailsLayout);

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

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
