/*
 * Sectioned RecyclerView adapter for a store's content. Each dictionary key becomes a collapsible
 * section, headed by the key and a points total. Each Content in that key's list becomes a row
 * with an image, a title and barcode and receipt points. Sections and rows are found by position
 * in the dictionary's enumeration order through ElementAt, so binding and clicks rely on the same
 * order. SectionViewHolder serves headers, footers and rows. A header tap toggles its section, and
 * a row tap opens a barcode screen or a video player according to the media type.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Java.Util;
using DaltaRen.Restful_API.Viewvendorprofile;
using DaltaRen.StoreDetails;
using SectionedRecyclerview.Droid;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Linq;


namespace DaltaRen.StoreDetails
{
    public class StoreContentVendorDetailsAdapter : SectionedRecyclerViewAdapter
    {
        /// <summary>
        /// Holds the row most recently bound by OnBindViewHolder. It is overwritten on every bind,
        /// so it does not track any one row.
        /// </summary>
        public DaltaRen.Restful_API.Viewvendorprofile.Content vendorcontent;
        public RootObject vendorprofile;
        /// <summary>
        /// Used for Picasso loads and for starting activities on row taps. Row taps cast it to
        /// ViewStoreDetailsActivity, so the adapter must be created with that activity.
        /// </summary>
        private Context context;

        public event EventHandler<int> ItemClick;

        private const int IMAGE_TYPE = 2;
        private const int VIDEO_TYPE = 3;

        /// <summary>
        /// Maps each section title to that section's content list. Enumeration order sets the
        /// section order, and the holder reads this directly on taps.
        /// </summary>
        private Dictionary<string, List<DaltaRen.Restful_API.Viewvendorprofile.Content>> vendorcontentList { get; set; }


        public StoreContentVendorDetailsAdapter(RootObject _vendorprofile, Dictionary<string, List<DaltaRen.Restful_API.Viewvendorprofile.Content>> _vendorcontentlist, Context _context)
        {
            this.vendorprofile = _vendorprofile;
            this.vendorcontentList = _vendorcontentlist;
            this.context = _context;
        }

        /// <summary>
        /// One section per dictionary key, so an empty dictionary gives no sections.
        /// </summary>
        public override int SectionCount
        {
            get { return this.vendorcontentList.Keys.Count; }
        }

        /// <summary>
        /// Finds the key at position section in enumeration order, then counts its list. With keys
        /// A and B, section 1 gives the length of B's list. ElementAt walks the keys from the start
        /// on each call.
        /// </summary>
        public override int GetItemCount(int section)
        {
            string key = vendorcontentList.Keys.ElementAt<string>(section);
            return this.vendorcontentList[key].Count();
        }

        /// <summary>
        /// Footers show a generic label with the section index, for example "Section footer 2".
        /// </summary>
        public override void OnBindFooterViewHolder(Java.Lang.Object holder, int section)
        {
            var shv = holder as SectionViewHolder;
            if (null != shv)
            {
                shv.footername.Text = $"Section footer {section}";
            }
        }

        public override void OnBindHeaderViewHolder(Java.Lang.Object holder, int sectionIndex, bool expanded)
        {
            var shv = holder as SectionViewHolder;
            var items = this.vendorcontentList.ElementAt(sectionIndex);
            // The caret points down for an expanded section and right for a collapsed one.
            shv.Caret.SetImageResource(expanded ? Resource.Drawable.CaretDown : Resource.Drawable.CaretRight);
            shv.HeaderGroupName.Text = items.Key;
            shv.MootsCount.Text = $"{items.Value.Count} item(s) listed in this section";
            // The item count is filled in and then hidden, so only the points total shows.
            shv.MootsCount.Visibility = ViewStates.Gone;
            // Null barcode or receipt points count as 0. Items with (5, null) and (null, 10) give
            // "15 Moots".
            shv.points_total.Text = $"{items.Value.Sum(x => (x.vendor_barcode_points ?? 0) + (x.vendor_receipt_points ?? 0))} Moots";

        }

        public override void OnBindViewHolder(Java.Lang.Object holder, int section, int relativePosition, int absolutePosition)
        {
            var shv = holder as SectionViewHolder;

            // section picks the dictionary entry, and relativePosition is the index within its
            // list.
            this.vendorcontent = this.vendorcontentList.ElementAt<KeyValuePair<string, List<DaltaRen.Restful_API.Viewvendorprofile.Content>>>(section).Value[relativePosition];

            // Every media entry loads into the same ImageView. Picasso cancels the earlier request
            // for a target, so the last URL wins. With no media the row shows no image, not the
            // picture of the row its view holder showed before.
            if (vendorcontent.content_media.Count == 0)
            {
                Picasso.With(context).Load((string)null).Placeholder(Resource.Drawable.noimage).Into(shv.storecontentimage);
            }
            foreach (var media in vendorcontent.content_media)
            {
                System.Console.WriteLine("Store content data: " + media.content_media_url);

                Picasso.With(context).Load(media.content_media_url).Error(Resource.Drawable.noimage).Placeholder(Resource.Drawable.avatarholder)
                       .Into(shv.storecontentimage);
            }

            shv.storecontenttitle.Text = vendorcontent.content_title;

            // Both branches set visibility because holders are recycled: a badge shown for one row
            // is hidden again for a row with null or zero points. Invisible keeps the badge's
            // space in the layout.
            if (vendorcontent.vendor_barcode_points == 0 || vendorcontent.vendor_barcode_points == null)
            {
                shv.storebarcodepoints.Visibility = ViewStates.Invisible;
            }
            else
            {
                shv.storebarcodepoints.Visibility = ViewStates.Visible;
                shv.storebarcodepoints.Text = vendorcontent.vendor_barcode_points.ToString();
            }

            if (vendorcontent.vendor_receipt_points == 0 || vendorcontent.vendor_receipt_points == null)
            {
                shv.storereceiptpoints.Visibility = ViewStates.Invisible;
                // _v, found by the id storereceiptpointsimage, is shown and hidden together with
                // the receipt points.
                shv._v.Visibility = ViewStates.Invisible;
            }
            else
            {
                shv.storereceiptpoints.Visibility = ViewStates.Visible;
                shv._v.Visibility = ViewStates.Visible;
                shv.storereceiptpoints.Text = vendorcontent.vendor_receipt_points.ToString(); ;
            }
        }

        /// <summary>
        /// Picks the layout from the view type. Footers and headers get their own layouts, while
        /// empty and item views share the row layout.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var viewholderType = (SectionedRecyclerViewAdapterViewType)viewType;
            int layoutId;
            switch ((int)viewholderType)
            {
                case (int)SectionedRecyclerViewAdapterViewType.Footer:
                    layoutId = Resource.Layout.SectionFooterLayout;
                    break;
                case (int)SectionedRecyclerViewAdapterViewType.Empty:
                    layoutId = Resource.Layout.StoreListViewholder;
                    break;
                case (int)SectionedRecyclerViewAdapterViewType.Header:
                    layoutId = Resource.Layout.HeaderLayout;
                    break;
                default:
                    layoutId = Resource.Layout.StoreListViewholder;
                    break;
            }
            var itemView = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
            // Every view type uses the same holder class, which looks up all its child views by
            // id. Ids that a layout lacks come back null.
            return new SectionViewHolder(itemView, this);
        }


        public override int GetItemViewType(int section, int relativePosition, int absolutePosition)
        {
            if (section == 1)
                return 0;

            return base.GetItemViewType(section, relativePosition, absolutePosition);

        }

        /// <summary>
        /// One holder type for headers, footers and rows. Its header fields and row fields are
        /// filled from whichever layout it wraps.
        /// </summary>
        class SectionViewHolder : SectionedViewHolder, View.IOnClickListener
        {
            private readonly StoreContentVendorDetailsAdapter _adapter;
            public readonly ImageView Caret;
            public TextView HeaderGroupName { get; set; }
            public TextView MootsCount { get; set; }
            public TextView points_total { get; set; }
            public TextView footername { get; set; }
            public ImageView storecontentimage { get; private set; }
            public TextView storecontenttitle { get; private set; }
            public TextView storebarcodepoints { get; private set; }
            public TextView storereceiptpoints { get; private set; }
            public View _v { get; private set; }

            private Toast _toast;

            public SectionViewHolder(View itemView, StoreContentVendorDetailsAdapter storeContentVendor) : base(itemView)
            {
                this.HeaderGroupName = itemView.FindViewById<TextView>(Resource.Id.grouptitle);
                this.MootsCount = itemView.FindViewById<TextView>(Resource.Id.moots);
                this.points_total = itemView.FindViewById<TextView>(Resource.Id.pointstotal);
                this.Caret = itemView.FindViewById<ImageView>(Resource.Id.caret);
                this.footername = itemView.FindViewById<TextView>(Resource.Id.footerviewtitle);
                this.storecontentimage = itemView.FindViewById<ImageView>(Resource.Id.storecontentimageView);
                this.storecontenttitle = itemView.FindViewById<TextView>(Resource.Id.storeContentTitleTextView);
                this.storebarcodepoints = itemView.FindViewById<TextView>(Resource.Id.storeContentBarcodePointsTextView);
                this.storereceiptpoints = itemView.FindViewById<TextView>(Resource.Id.storeContentReceiptPointsTextView);
                this._v = itemView.FindViewById<View>(Resource.Id.storereceiptpointsimage);
                // The whole item view listens for taps, so header, footer and row taps all arrive
                // in OnClick.
                itemView.SetOnClickListener(this);
                _adapter = storeContentVendor;

            }



            /// <summary>
            /// Handles a tap by holder kind. Footer taps do nothing, and header taps expand or
            /// collapse their section. Row taps open the barcode screen for media type 1 or the
            /// video player for type 2, and other types do nothing.
            /// </summary>
            public void OnClick(View v)
            {
                if (this.IsFooter)
                {
                    return;
                }
                if (this.IsHeader) // Sections Header On Click Event
                {
                    _adapter.ToggleSectionExpanded(this.RelativePosition.Section());
                    return;
                }

                // These stay empty strings when never assigned; for example, ContentMediaUrl and
                // ContentID stay empty when the item has no media.
                string ContentMediaUrl = "";
                string ContentTitle = "";
                string ContentDescription = "";
                string ContentID = "";
                string ContentBarcodePoints = "";
                string ContentReceiptPoints = "";
                int content_type = 0;

                // The row is found again from the holder's section and relative position, not from
                // vendorcontent, which may hold a different row.
                var items = _adapter.vendorcontentList.ElementAt(this.RelativePosition.Section());

                var viewtag = items.Value[this.RelativePosition.RelativePos()];

                ContentTitle = viewtag.content_title;
                System.Console.WriteLine("Content Position: " + viewtag.content_title);
                ContentDescription = viewtag.content_category.content_category_name;
                content_type = viewtag.content_media_type;
                // Null points become an empty string through ToString on the nullable.
                ContentBarcodePoints = viewtag.vendor_barcode_points.ToString();
                ContentReceiptPoints = viewtag.vendor_receipt_points.ToString();

                

                // With several media entries, the last one's URL and content id are kept.
                foreach (var media in viewtag.content_media)
                {
                    Console.WriteLine("URL: " + media.content_media_url);
                    ContentMediaUrl = media.content_media_url;
                    ContentID = media.content_id.ToString();

                }

                // Barcode screen: it gets this row's values plus the token, logo and store name
                // from the hosting ViewStoreDetailsActivity. A context of any other type throws
                // InvalidCastException here.
                if (content_type == 1)
                {
                    var viewIntent = new Intent(_adapter.context, typeof(ViewStoreBarcodeActivity));

                    viewIntent.PutExtra("_token", ((ViewStoreDetailsActivity)_adapter.context).tokenaccess);
                    viewIntent.PutExtra("content_ID", ContentID);
                    viewIntent.PutExtra("contentURL", ContentMediaUrl);
                    viewIntent.PutExtra("Title", ContentTitle);
                    viewIntent.PutExtra("Description", ContentDescription);
                    viewIntent.PutExtra("Barcode", ContentBarcodePoints);
                    viewIntent.PutExtra("Receipt", ContentReceiptPoints);
                    viewIntent.PutExtra("logo", ((ViewStoreDetailsActivity)_adapter.context).store_logo);
                    viewIntent.PutExtra("storetitle", ((ViewStoreDetailsActivity)_adapter.context).store_name);  

                    // The transition is overridden right after StartActivity so the slide
                    // animation replaces the default one.
                    _adapter.context.StartActivity(viewIntent);
                    ((ViewStoreDetailsActivity)_adapter.context).OverridePendingTransition(Resource.Animation.pull_right_swipe_in, Resource.Animation.pull_right_swipe_out);

                }
                // Video player: the URL is taken again from the last media entry and sent with the
                // title as the extras that ViewStoreVideoActivity reads.
                if (content_type == 2)
                {

                    ContentTitle = viewtag.content_title;

                    foreach (var media in viewtag.content_media)
                    {

                        ContentMediaUrl = media.content_media_url;
                    }
                    

                    var viewIntent = new Intent(_adapter.context, typeof(ViewStoreVideoActivity));

                    viewIntent.PutExtra("videoURL", ContentMediaUrl);
                    viewIntent.PutExtra("Title", ContentTitle);
                   
                   
                    _adapter.context.StartActivity(viewIntent);
                    ((ViewStoreDetailsActivity)_adapter.context).OverridePendingTransition(Resource.Animation.pull_right_swipe_in, Resource.Animation.pull_right_swipe_out);

                }

            }


        }

    }

}
