/*
 * Shows beacon content items in a RecyclerView, choosing an image card or a video card for each
 * item from its content_media_type and filling the card with the item's title and media URLs, with
 * images loaded by Picasso. The share, highlight, like, rating and review controls on each card
 * pass the card's current position to methods on the hosting GetBeaconContentActivity, so the
 * context given to the adapter must be that activity. One field, beacon_contentmedia, is shared:
 * binding, the item click and the see-all-reviews handlers each overwrite it with the item they
 * are handling. See-all-reviews fetches a content item's reviews from the REST API using the
 * stored bearer token, copies them into the activity and starts ReviewContentActivity with them.
 * reviewtokenadapter replaces that token for later requests.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static DaltaRen.Restful_API.BeaconContentMedia;
using static DaltaRen.Restful_API.ListContentUserReviews;
using Android.Support.V7.App;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.IO;
using Android.Support.V7.Widget;
using DaltaRen.Restful_API;
using Android.Content.Res;
using Android.Support.Design.Widget;

namespace DaltaRen.BeaconContent
{
    /// <summary>
    /// Holds the views of one image card, each found by id in the inflated item layout; the
    /// constructor also wires Content_Button so that a click passes the holder's position to the
    /// listener the adapter supplies, which is its OnClick.
    /// </summary>
    public class BeaconContentViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Content_Image { get; private set; }
        public TextView Content_Title { get; private set; }
        public TextView Content_Body { get; private set; }
        public TextView Content_Url { get; private set; }
        public Button Content_Button { get; set; }

        public ToggleButton like_Button { get; set; }
        public Button share_content { get; set; }
        public CheckBox highlight { get; set; }
        public RatingBar beacon_rate { get; set; }
        public TextView beacon_rate_status { get; set; }
        public TextView beacon_review_title { get; set; }
        public EditText beacon_review_body { get; set; }
        public Button beacon_submit_review { get; set; }
        public Button beacon_all_review { get; set; }

        public BeaconContentViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Content_Image = itemView.FindViewById<ImageView>(Resource.Id.content_image);
            Content_Title = itemView.FindViewById<TextView>(Resource.Id.content_title);
            Content_Button = itemView.FindViewById<Button>(Resource.Id.content_button);

            like_Button = itemView.FindViewById<ToggleButton>(Resource.Id.content_like);
            share_content = itemView.FindViewById<Button>(Resource.Id.content_share);
            highlight = itemView.FindViewById<CheckBox>(Resource.Id.content_highlight);
            beacon_rate = itemView.FindViewById<RatingBar>(Resource.Id.content_rating);
            beacon_rate_status = itemView.FindViewById<TextView>(Resource.Id.rating_status);
            beacon_review_title = this.ItemView.FindViewById<TextView>(Resource.Id.reviewtitle);
            beacon_review_body = itemView.FindViewById<EditText>(Resource.Id.review_body);
            beacon_submit_review = itemView.FindViewById<Button>(Resource.Id.submitreview);
            beacon_all_review = itemView.FindViewById<Button>(Resource.Id.see_all_reviews);

            // Position is read when the click happens, not when the holder is built, so a recycled
            // holder reports the item it is showing at that moment.
            Content_Button.Click += (sender, e) => listener(Position);
        }
    }

    /// <summary>
    /// Video-card counterpart of the image holder: the floating play button, not a content button,
    /// passes the current position to the listener.
    /// </summary>
    public class BeaconContentVideoViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Content_Video { get; private set; }
        public TextView Content_VideoTitle { get; private set; }
        public TextView Content_VideoBody { get; private set; }
        public TextView Content_VideoUrl { get; private set; }
        public ProgressBar Content_VideoProgress { get; private set; }
        public FloatingActionButton Content_VideoPlay { get; set; }

        public ToggleButton videolike_Button { get; set; }
        public Button videoshare_content { get; set; }
        public CheckBox videohighlight { get; set; }
        public RatingBar video_beacon_rate { get; set; }
        public TextView video_beacon_rate_status { get; set; }
        public TextView video_beacon_review_title { get; set; }
        public EditText video_beacon_review_body { get; set; }
        public Button video_beacon_submit_review { get; set; }
        public Button video_beacon_all_review { get; set; }

        public BeaconContentVideoViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Content_Video = itemView.FindViewById<ImageView>(Resource.Id.content_video);
            Content_VideoTitle = itemView.FindViewById<TextView>(Resource.Id.content_videotitle);
            Content_VideoBody = itemView.FindViewById<TextView>(Resource.Id.content_videobody);
            Content_VideoUrl = itemView.FindViewById<TextView>(Resource.Id.content_videourl);
            Content_VideoPlay = this.ItemView.FindViewById<FloatingActionButton>(Resource.Id.content_videoplay);
            
            videolike_Button = itemView.FindViewById<ToggleButton>(Resource.Id.video_like);
            videoshare_content = itemView.FindViewById<Button>(Resource.Id.video_share);
            videohighlight = itemView.FindViewById<CheckBox>(Resource.Id.video_highlight);
            video_beacon_rate = itemView.FindViewById<RatingBar>(Resource.Id.video_rating);
            video_beacon_rate_status = itemView.FindViewById<TextView>(Resource.Id.video_ratingstatus);
            video_beacon_review_title = this.ItemView.FindViewById<TextView>(Resource.Id.video_reviewtitle);
            video_beacon_review_body = itemView.FindViewById<EditText>(Resource.Id.video_reviewbody);
            video_beacon_submit_review = itemView.FindViewById<Button>(Resource.Id.video_submitreview);
            video_beacon_all_review = this.ItemView.FindViewById<Button>(Resource.Id.video_seeallreviews);

            Content_VideoPlay.Click += (sender, e) => listener(Position);
        }
    }

    public class BeaconContentAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Carries the clicked item's id, not its list position; OnClick raises it.
        /// </summary>
        public event EventHandler<int> ItemClick;

        /// <summary>
        /// Starts as the item passed to the constructor and is then replaced by every bind, by
        /// OnClick and by the see-all-reviews handlers.
        /// </summary>
        public DaltaRen.Restful_API.BeaconContentMedia.Content beacon_contentmedia;
        /// <summary>
        /// The items shown; its order fixes the positions used by GetItemViewType,
        /// OnBindViewHolder, OnClick and the card handlers, and a null list makes ItemCount throw.
        /// </summary>
        public List<DaltaRen.Restful_API.BeaconContentMedia.Content> beacon_ContentMediaList;
        public ContentMedia beacon_content;
        public List<ContentMedia> beacon_contentmedialist;
        /// <summary>
        /// Supplies the bearer value for reviewlist's Authorization header; reviewtokenadapter
        /// replaces its access_token.
        /// </summary>
        DaltaRen.Restful_API.Token token;

        /// <summary>
        /// View-type codes returned by GetItemViewType; OnCreateViewHolder tests the literals 0 and
        /// 1, so both places must change together.
        /// </summary>
        const int IMAGE_TYPE = 0;
        const int VIDEO_TYPE = 1;

        /// <summary>
        /// Cast to Activity for RunOnUiThread and to GetBeaconContentActivity for every card action
        /// and for the review list, so any other context makes those casts yield null.
        /// </summary>
        Android.Content.Context context;

        public BeaconContentAdapter(DaltaRen.Restful_API.BeaconContentMedia.Content _beaconcontentmedia,
            List<DaltaRen.Restful_API.BeaconContentMedia.Content> _beaconContentMediaList, Android.Content.Context _context, DaltaRen.Restful_API.Token m_token)
        {
            beacon_contentmedia = _beaconcontentmedia;
            beacon_ContentMediaList = _beaconContentMediaList;
            context = _context;
            token = m_token;
        }

        /// <summary>
        /// Inflates the layout for the view type and wraps it in the matching holder with OnClick
        /// as its listener. Any other type, such as the -1 that GetItemViewType returns for an
        /// unknown media type, falls through to return null.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case 0:
                    View imageview = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.beacon_content_items, parent, false);

                    Button content_button = (Button)imageview.FindViewById<Button>(Resource.Id.content_button);

                    Button content_share = (Button)imageview.FindViewById<Button>(Resource.Id.content_share);                   
                    CheckBox content_highlight = (CheckBox)imageview.FindViewById<CheckBox>(Resource.Id.content_highlight);
                    RatingBar content_rating = (RatingBar)imageview.FindViewById<RatingBar>(Resource.Id.content_rating);
                    Button content_submitreview = (Button)imageview.FindViewById<Button>(Resource.Id.submitreview);
                    Button content_seereviews = (Button)imageview.FindViewById<Button>(Resource.Id.see_all_reviews);

                    // The object initializer runs after the holder's constructor, so these
                    // properties end up holding the views looked up just above by the same ids.
                    BeaconContentViewHolder image_vh = new BeaconContentViewHolder(imageview, OnClick)
                    {
                        Content_Button = content_button,
                        share_content = content_share,
                        highlight = content_highlight,
                        beacon_rate = content_rating,
                        beacon_submit_review = content_submitreview,
                        beacon_all_review = content_seereviews
                    };

                    return image_vh;
                case 1:
                    View videoview = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.beacon_content_video_items, parent, false);

                    FloatingActionButton video_play = (FloatingActionButton)videoview.FindViewById<FloatingActionButton>(Resource.Id.content_videoplay);

                    Button video_share = (Button)videoview.FindViewById<Button>(Resource.Id.video_share);
                    CheckBox video_highlight = (CheckBox)videoview.FindViewById<CheckBox>(Resource.Id.video_highlight);
                    RatingBar video_rating = (RatingBar)videoview.FindViewById<RatingBar>(Resource.Id.video_rating);
                    Button video_submitreview = (Button)videoview.FindViewById<Button>(Resource.Id.video_submitreview);
                    Button video_seereviews = (Button)videoview.FindViewById<Button>(Resource.Id.video_seeallreviews);

                    BeaconContentVideoViewHolder video_vh = new BeaconContentVideoViewHolder(videoview, OnClick)
                    {
                        Content_VideoPlay = video_play,
                        videoshare_content = video_share,
                        videohighlight = video_highlight,
                        video_beacon_rate = video_rating,
                        video_beacon_submit_review = video_submitreview,
                        video_beacon_all_review = video_seereviews
                    };
                    return video_vh;
            }

            return null;
        }

        /// <summary>
        /// Maps content_media_type 1 to IMAGE_TYPE (0) and 2 to VIDEO_TYPE (1); any other value,
        /// for example 3, gives -1, for which no holder is created and the bind switch matches no
        /// case.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            DaltaRen.Restful_API.BeaconContentMedia.Content item = beacon_ContentMediaList[position];

            if (item.content_media_type == 1)
            {
                return IMAGE_TYPE;
            }
            if(item.content_media_type == 2)
            {
                return VIDEO_TYPE;
            }

            return -1;
        }

        /// <summary>
        /// Puts the item for this position into the shared field, then fills the card for its view
        /// type and attaches the card's handlers, each of which looks up its item through the
        /// holder's position when it runs.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            beacon_contentmedia = beacon_ContentMediaList[position];
            int holder_type = GetItemViewType(position);

            switch (holder_type)
            {
                case IMAGE_TYPE:
                    var vh = holder as BeaconContentViewHolder;
                    (context as Activity).RunOnUiThread(() => { vh.Content_Title.Text = beacon_contentmedia.content_title; });

                    // Every media entry is loaded into the same ImageView, and Picasso cancels an
                    // earlier request when a new one targets that view, so with two entries the
                    // second URL's image is shown; image_placeholder appears while loading and
                    // placeholder on failure.
                    foreach (ContentMedia item in beacon_contentmedia.content_media)
                    {
                        Picasso.With(context).Load(item.content_media_url).Error(Resource.Drawable.placeholder).Placeholder(Resource.Drawable.image_placeholder).Into(vh.Content_Image);
                    }

                    // A recycled view that already has a click listener keeps it, so each handler
                    // below is attached only on the first bind of that view; it reads the holder's
                    // current position when it runs.
                    if (!vh.share_content.HasOnClickListeners)
                    {
                        vh.share_content.Click += (sender, e) =>
                        {
                            // Turns the share icon blue, then hands the card's current position to
                            // the activity, which does the sharing.
                            vh.share_content.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.shareblue, 0, 0, 0);

                            (context as GetBeaconContentActivity).sharecontent(vh.Position);
                            
                        };
                    }

                    if (!vh.highlight.HasOnClickListeners)
                    {
                        vh.highlight.Click += (sender, e) =>
                        {
                            // favourite is called only when the box becomes checked; unchecking
                            // just swaps the icon back to fav_empty and tells the activity
                            // nothing.
                            if (vh.highlight.Checked)
                            {
                                (context as GetBeaconContentActivity).favourite(vh.Position);                               
                                vh.highlight.SetButtonDrawable(Resource.Drawable.fav_fill);
                            }

                            if (!vh.highlight.Checked)
                            {                                
                               vh.highlight.SetButtonDrawable(Resource.Drawable.fav_empty);
                            }
                        };                                       
                    }

                    if (!vh.like_Button.HasOnClickListeners)
                    {
                        vh.like_Button.Click += (sender, e) =>
                        {
                            // likecontent is called only on switching the toggle on; switching it
                            // off only restores the ic_notliked background.
                            if (vh.like_Button.Checked)
                            {
                                (context as GetBeaconContentActivity).likecontent(vh.Position);

                                vh.like_Button.SetBackgroundResource(Resource.Drawable.ic_liked);
                            }

                            if (!vh.like_Button.Checked)
                            {
                                vh.like_Button.SetBackgroundResource(Resource.Drawable.ic_notliked);
                            }
                        };
                    }

                    if (!vh.beacon_rate.HasOnClickListeners)
                    {
                        // Any rating change reveals the review status, title, body and submit
                        // button and shows the rating on a 0–10 scale; a rating of 0 hides them
                        // again, so clearing the stars closes the review form.
                        vh.beacon_rate.RatingBarChange += (sender, e) =>
                        {
                            vh.beacon_rate_status.Visibility = ViewStates.Visible;
                            vh.beacon_review_title.Visibility = ViewStates.Visible;
                            vh.beacon_review_body.Visibility = ViewStates.Visible;
                            vh.beacon_submit_review.Visibility = ViewStates.Visible;

                            // Stars are scaled by 10 / 5: 4 stars gives 4 / 5 * 10 = 8, 2.5 stars
                            // gives 5.
                            vh.beacon_rate_status.Text = "Review rating: " + (vh.beacon_rate.Rating / 5f) * 10;

                            if (vh.beacon_rate.Rating == 0)
                            {
                                vh.beacon_rate_status.Visibility = ViewStates.Gone;
                                vh.beacon_review_title.Visibility = ViewStates.Gone;
                                vh.beacon_review_body.Visibility = ViewStates.Gone;
                                vh.beacon_submit_review.Visibility = ViewStates.Gone;
                            }
                        };
                    }

                    if (!vh.beacon_submit_review.HasOnClickListeners)
                    {
                        vh.beacon_submit_review.Click += (sender, e) =>
                        {
                            // Sends the same 0–10 value as the status text, as a string: 4 stars
                            // gives "8". The body is sent as typed, even when empty.
                            string rate = ((vh.beacon_rate.Rating / 5f) * 10).ToString();
                            string description = vh.beacon_review_body.Text;

                            (context as GetBeaconContentActivity).beacon_contentreview(vh.Position, rate, description);
                            // Resetting the stars, hiding the form and clearing both texts return
                            // the card to its unrated state, so the next rating starts a new
                            // review.
                            vh.beacon_rate.Rating = 0.0F;

                            vh.beacon_rate_status.Visibility = ViewStates.Gone;
                            vh.beacon_review_title.Visibility = ViewStates.Gone;
                            vh.beacon_review_body.Visibility = ViewStates.Gone;
                            vh.beacon_submit_review.Visibility = ViewStates.Gone;

                            vh.beacon_review_body.Text = String.Empty;
                            vh.beacon_rate_status.Text = String.Empty;
                        };
                    }                    

                    if (!vh.beacon_all_review.HasOnClickListeners)
                        vh.beacon_all_review.Click += (sender, e) =>
                         {
                             // The card's own item, as OnClick takes it: the shared field holds
                             // whichever item was bound or clicked last.
                             beacon_contentmedia = beacon_ContentMediaList[vh.Position];
                             var name = beacon_contentmedia.content_title;

                             foreach (ContentMedia item in beacon_contentmedia.content_media)
                             {
                                 // Reviewcontent is async void, so this loop does not wait: an
                                 // item with two media entries starts two review requests, and
                                 // each may open its own review screen.
                                 Reviewcontent(item.content_id, name);
                             }
                         };

                    break;
                case VIDEO_TYPE:
                    // The video card mirrors the image card's handlers on its video_ views; only
                    // the content shown differs.
                    var videoholder = holder as BeaconContentVideoViewHolder;

                    (context as Activity).RunOnUiThread(() =>
                    {
                        videoholder.Content_VideoTitle.Text = beacon_contentmedia.content_title;
                        videoholder.Content_VideoBody.Text = beacon_contentmedia.content_body;

                        // Body and URL are filled but kept hidden, so the card shows only the
                        // title, the thumbnail and the controls.
                        videoholder.Content_VideoBody.Visibility = ViewStates.Gone;                      
                        videoholder.Content_VideoUrl.Visibility = ViewStates.Gone;
                    });

                    foreach (ContentMedia item in beacon_contentmedia.content_media)
                    {
                        // Each media entry overwrites the URL text, so it ends holding the last
                        // entry's URL, and the same URL is loaded as an image into the thumbnail
                        // view.
                        videoholder.Content_VideoUrl.Text = item.content_media_url;
                        Picasso.With(context).Load(item.content_media_url).Error(Resource.Drawable.placeholder).Placeholder(Resource.Drawable.image_placeholder).Into(videoholder.Content_Video);
                    }

                    if (!videoholder.videoshare_content.HasOnClickListeners)
                    {
                        videoholder.videoshare_content.Click += (sender, e) =>
                        {
                            // Turns the share icon blue, then asks the activity to share the item
                            // at the card's current position.
                            videoholder.videoshare_content.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.shareblue, 0, 0, 0);

                            (context as GetBeaconContentActivity).sharecontent(videoholder.Position);
                        };
                    }

                    if (!videoholder.videohighlight.HasOnClickListeners)
                    {
                        videoholder.videohighlight.Click += (sender, e) =>
                        {
                            // As on the image card, only checking the box calls favourite;
                            // unchecking only changes the icon.
                            if (videoholder.videohighlight.Checked)
                            {
                                (context as GetBeaconContentActivity).favourite(videoholder.Position);                               
                                videoholder.videohighlight.SetButtonDrawable(Resource.Drawable.fav_fill);
                            }

                            if (!videoholder.videohighlight.Checked)
                            {
                                
                                videoholder.videohighlight.SetButtonDrawable(Resource.Drawable.fav_empty);
                            }
                        };
                    }
                    if (!videoholder.videolike_Button.HasOnClickListeners)
                    {
                        videoholder.videolike_Button.Click += (sender, e) =>
                        {
                            // Only switching the toggle on calls likecontent; switching it off
                            // only resets the background.
                            if (videoholder.videolike_Button.Checked)
                            {
                                (context as GetBeaconContentActivity).likecontent(videoholder.Position);

                                videoholder.videolike_Button.SetBackgroundResource(Resource.Drawable.ic_liked);

                            }

                            if (!videoholder.videolike_Button.Checked)
                            {
                                videoholder.videolike_Button.SetBackgroundResource(Resource.Drawable.ic_notliked);
                            }
                        };
                    }

                    if (!videoholder.video_beacon_rate.HasOnClickListeners)
                    {
                        videoholder.video_beacon_rate.RatingBarChange += (sender, e) =>
                        {
                            videoholder.video_beacon_rate_status.Visibility = ViewStates.Visible;
                            videoholder.video_beacon_review_title.Visibility = ViewStates.Visible;
                            videoholder.video_beacon_review_body.Visibility = ViewStates.Visible;
                            videoholder.video_beacon_submit_review.Visibility = ViewStates.Visible;

                            // Same 0–10 scale as the image card: 4 stars shows 8.
                            videoholder.video_beacon_rate_status.Text = "Review rating: " + (videoholder.video_beacon_rate.Rating / 5f) * 10;

                            if (videoholder.video_beacon_rate.Rating == 0)
                            {
                                videoholder.video_beacon_rate_status.Visibility = ViewStates.Gone;
                                videoholder.video_beacon_review_title.Visibility = ViewStates.Gone;
                                videoholder.video_beacon_review_body.Visibility = ViewStates.Gone;
                                videoholder.video_beacon_submit_review.Visibility = ViewStates.Gone;
                            }
                        };
                    }

                    if (!videoholder.video_beacon_submit_review.HasOnClickListeners)
                    {
                        videoholder.video_beacon_submit_review.Click += (sender, e) =>
                        {
                            // The 0–10 rating and the typed body go to beacon_contentreview with
                            // the card's current position.
                            string rate = ((videoholder.video_beacon_rate.Rating / 5f) * 10).ToString();
                            string description = videoholder.video_beacon_review_body.Text;

                            (context as GetBeaconContentActivity).beacon_contentreview(videoholder.Position, rate, description);

                            // Clearing the stars and texts closes the review form so a later
                            // rating starts empty.
                            videoholder.video_beacon_rate.Rating = 0.0F;

                            videoholder.video_beacon_rate_status.Visibility = ViewStates.Gone;
                            videoholder.video_beacon_review_title.Visibility = ViewStates.Gone;
                            videoholder.video_beacon_review_body.Visibility = ViewStates.Gone;
                            videoholder.video_beacon_submit_review.Visibility = ViewStates.Gone;

                            videoholder.video_beacon_review_body.Text = String.Empty;
                            videoholder.video_beacon_rate_status.Text = String.Empty;
                        };
                    }                       
                    if (!videoholder.video_beacon_all_review.HasOnClickListeners)
                    {
                        videoholder.video_beacon_all_review.Click += (sender, e) =>
                        {
                            // Looks up this card's item again by the holder's position before
                            // reading its title and media.
                            beacon_contentmedia = beacon_ContentMediaList[videoholder.Position];
                            var name = beacon_contentmedia.content_title;

                            foreach (ContentMedia item in beacon_contentmedia.content_media)
                            {                                
                                Reviewcontent(item.content_id, name);
                            }
                        };
                    }

                    break;
            }
        }

        public override int ItemCount
        {
            get
            {
                // ToList copies the list before counting, so the result is simply the number of
                // items in beacon_ContentMediaList.
                return beacon_ContentMediaList.ToList().Count;
            }
        }

        /// <summary>
        /// Stores the clicked item in the shared field and raises ItemClick with its id; with no
        /// subscribers only the field changes.
        /// </summary>
        void OnClick(int position)
        {
            beacon_contentmedia = beacon_ContentMediaList[position];

            if (ItemClick != null)
                ItemClick(this, beacon_contentmedia.id);
        }

        /// <summary>
        /// Fetches the reviews for one content id, which callers pass as position, and shows a
        /// progress dialog during the request. On success it fills the activity's review list and
        /// starts ReviewContentActivity. Failures end with an alert or a log entry instead.
        /// </summary>
        async Task reviewlist(int position, string name)
        {
            // This read comes before the try, so a null token or access_token throws out of the
            // method instead of reaching the catch blocks below.
            string Str = token.access_token.ToString();

            ProgressDialog progressDialog = new ProgressDialog(context, Resource.Style.AppTheme_Dark_Dialog);
            string _webResponse;

            try
            {
                // Checks If Internet is connected and reachable
                if (NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection())
                {
                    // TickCount is in milliseconds; the span runs from here until after the review
                    // screen has been started.
                    long startTime = System.Environment.TickCount;

                    // User has connection to internet... Proceed with your rest of the operation
                    progressDialog.Indeterminate = true;
                    progressDialog.SetMessage("Loading content review");
                    progressDialog.SetCancelable(false);
                    progressDialog.Show();

                    //create http client object
                    using HttpClient httpClient = new HttpClient();
                    // A new HttpClient is made for each call, with a JSON Accept header and the
                    // bearer token set as default headers.
                    httpClient.DefaultRequestHeaders.Accept.Add(
                    new MediaTypeWithQualityHeaderValue("application/json"));

                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + Str);
                    
                    // The id goes into the path: content id 12 requests BaseUrl +
                    // "/api/content/get/12/reviews".
                    using var response = await httpClient.GetAsync(ApiSettings.BaseUrl + "/api/content/get/" + position + "/reviews");
                    // The body is read before the status check, so it is logged on failure as well
                    // as on success.
                    var content = await response.Content.ReadAsStringAsync();

                    _webResponse = content;

                    Console.WriteLine("HTML String: " + response.ToString());
                    Console.WriteLine("Beacon review: " + _webResponse);

                    // The portal answers a failure with an error status, so a review body that
                    // contains "error" is no failure.
                    if (!response.IsSuccessStatusCode)
                    {
                        // On a non-success status the dialog is closed and a generic alert is
                        // shown; no review screen opens.
                        progressDialog.Dismiss();

                        var builder = new Android.Support.V7.App.AlertDialog.Builder(context);

                        Android.Support.V7.App.AlertDialog alert = builder.Create();
                        alert.SetTitle("Error");
                        alert.SetMessage("Something went wrong. Please try again");
                        alert.SetIcon(Resource.Drawable.placeholder);
                        alert.SetButton((int)DialogButtonType.Positive, "OK", (o, args) =>
                        {
                            alert.Dismiss();
                        });
                        alert.Show();

                        return;
                    }

                    // Expects a JSON array of review objects; text that does not parse as one
                    // raises a JsonException, handled below with an alert.
                    var _beaconmedia = JsonConvert.DeserializeObject<List<DaltaRen.Restful_API.ListContentUserReviews.RootObject>>(_webResponse);

                    // Round-trips the token through JSON to get a separate Token object for the
                    // intent extra; only whether its access_token is non-empty is logged.
                    string accesstoken = JsonConvert.SerializeObject(token);
                    var _token = JsonConvert.DeserializeObject<Token>(accesstoken);

                    string accesstoken2 = _token.access_token;
                    System.Console.WriteLine("access token present: " + !string.IsNullOrEmpty(accesstoken2));

                    String _beacon = JsonConvert.SerializeObject(_beaconmedia);

                    (context as GetBeaconContentActivity).list_review = new List<DaltaRen.Restful_API.ListContentUserReviews.RootObject>();

                    // The activity's list is replaced on each call, so it holds only the latest
                    // request's reviews, and each entry copies just the reviewer name and review
                    // body.
                    foreach (DaltaRen.Restful_API.ListContentUserReviews.RootObject rv in _beaconmedia)
                    {
                        (context as GetBeaconContentActivity)._list_rv = new DaltaRen.Restful_API.ListContentUserReviews.RootObject();

                        System.Console.WriteLine("Testing view: " + rv.consumer_review_body);
                        (context as GetBeaconContentActivity)._list_rv.user.name = rv.user.name;
                        (context as GetBeaconContentActivity)._list_rv.consumer_review_body = rv.consumer_review_body;

                        (context as GetBeaconContentActivity).list_review.Add((context as GetBeaconContentActivity)._list_rv);
                    }

                    // ReviewContentActivity receives the full review list and the token as JSON,
                    // plus the item title under "ContentName".
                    var contentreview_intent = new Intent(context, typeof(ReviewContentActivity));
                    contentreview_intent.PutExtra("BeaconReview", JsonConvert.SerializeObject(_beaconmedia));
                    contentreview_intent.PutExtra("Token", JsonConvert.SerializeObject(_token));
                    contentreview_intent.PutExtra("ContentName", name);

                    context.StartActivity(contentreview_intent);

                    // The value is in milliseconds, despite the variable name.
                    long NumberOfSeconds = System.Environment.TickCount - startTime;
                    System.Console.WriteLine("Total elapsed http request/response time in milliseconds: " + NumberOfSeconds);

                    Handler h = new Handler();
                    Action myAction = () =>
                    {
                        progressDialog.Dismiss();
                    };
                    // The dialog closes after a delay equal to the request time: a request that
                    // took 800 ms closes it 800 ms after this call.
                    h.PostDelayed(myAction, NumberOfSeconds);
                }
                else
                {
                    // No Internet Connection
                    System.Console.WriteLine("Please connect to the internet");

                    // Without a reachable connection no request is made and the progress dialog is
                    // never shown; only this alert appears.
                    var builder = new Android.Support.V7.App.AlertDialog.Builder(context);

                    Android.Support.V7.App.AlertDialog alert = builder.Create();
                    alert.SetTitle("Error");
                    alert.SetMessage("Please check internet connection");
                    alert.SetIcon(Resource.Drawable.placeholder);
                    alert.SetButton((int)DialogButtonType.Positive, "OK", (o, args) =>
                    {
                    });
                    alert.Show();
                }
            }
            catch (WebException ex)
            {
                string errorText;
                // Logs the server's error text, or nothing when no response came, together with
                // the exception; the user sees no alert on this path.
                progressDialog.Dismiss();
                // Gets the Stream used for reading the data; there is none when no response came.
                var sr = new StreamReader(ex.Response?.GetResponseStream() ?? Stream.Null);
                try
                {
                    errorText = sr.ReadToEnd();
                    Console.WriteLine(errorText);
                    Console.WriteLine(ex);
                }
                finally
                {
                    //Closes the Stream.
                    sr.Dispose();
                }

            }
            catch (HttpRequestException hex)
            {
                // Transport failures close the dialog and are reported through the activity's
                // requestfailedstatus instead of an alert.
                progressDialog.Dismiss();
                (context as GetBeaconContentActivity).requestfailedstatus();
                System.Console.WriteLine(hex);
            }
            catch (JsonException jex)
            {
                // A response that does not deserialize closes the dialog and shows a generic
                // alert.
                progressDialog.Dismiss();

                var builder = new Android.Support.V7.App.AlertDialog.Builder(context);

                Android.Support.V7.App.AlertDialog alert = builder.Create();
                alert.SetTitle("Error");
                alert.SetMessage("Something wrong happened");
                alert.SetIcon(Resource.Drawable.placeholder);
                alert.SetButton((int)DialogButtonType.Positive, "OK", (o, args) =>
                {
                    alert.Dismiss();
                });
                alert.Show();

                System.Console.WriteLine(jex);
            }
        }

        /// <summary>
        /// Entry point for the see-all-reviews handlers. It is async void, so callers cannot await
        /// it, and an exception that reviewlist does not catch does not return to the caller.
        /// </summary>
        public async void Reviewcontent(int index, string _name)
        {
            await reviewlist(index, _name);
            
        }

        /// <summary>
        /// Later reviewlist calls send the new value; a request already running keeps the token it
        /// read when it started.
        /// </summary>
        public void reviewtokenadapter(string _Token)
        {
            token.access_token = _Token;
            System.Console.WriteLine("Review Adapter token updated");
        }
    }
}
