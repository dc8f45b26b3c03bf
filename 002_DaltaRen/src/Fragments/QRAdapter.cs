using System;
using System.Collections.Generic;
using System.Linq;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DaltaRen.RecyclerViewList;
using DaltaRen.ViewModels;

namespace DaltaRen.Fragments

{
    /// <summary>
    /// Holds the text views of one scan result card; only the open button, not the card, reports
    /// taps.
    /// </summary>
    public class QRViewHolder : RecyclerView.ViewHolder
    {
        public TextView QRText { get; private set; }
        public TextView QRFormat { get; private set; }
        public TextView QRType { get; private set; }
        public TextView QRTime { get; private set; }
        public TextView QRMetadata { get; private set; }
        public Button QRContent { get; private set; }

        public QRViewHolder(View itemView, Action<int> listener)
            : base(itemView)
        {

            QRText = itemView.FindViewById<TextView>(Resource.Id.qrfeed_text);
            QRFormat = itemView.FindViewById<TextView>(Resource.Id.qrfeed_format);
            QRType = itemView.FindViewById<TextView>(Resource.Id.qrfeed_type);
            QRTime = itemView.FindViewById<TextView>(Resource.Id.qrfeed_time);
            QRMetadata = itemView.FindViewById<TextView>(Resource.Id.qrfeed_metadata);
            QRContent = itemView.FindViewById<Button>(Resource.Id.qrfeed_button);

            QRContent.Click += (sender, e) => listener(base.Position);

        }

        public void DisplayQR(QRViewModel qrmodel)
        {
            
            QRText.Text = $"{qrmodel.text}";
            QRFormat.Text = string.Format("Format {0}", qrmodel.format);
            QRType.Text = string.Format("Type {0}", qrmodel.type);
            QRTime.Text = string.Format("Time {0}", qrmodel.time);
            QRMetadata.Text = string.Format("Metadata {0}", qrmodel.metadata);

            var strQRText = QRText.Text;

           // hide the button when the text is not a web address.
            if (!strQRText.StartsWith("http://") && !strQRText.StartsWith("https://"))
                {
                    QRContent.Visibility = ViewStates.Gone;
                }
            else
                {
                    QRContent.Visibility = ViewStates.Visible;
                }

        }
    }

    /// <summary>
    /// Binds scan results to cards; time and metadata are always hidden after binding.
    /// </summary>
    public class QRAdapter : RecyclerView.Adapter
    {
        public List<QRViewModel> qrmodel;

        public QRAdapter(List<QRViewModel> _qrmodel)
        {
            qrmodel = _qrmodel;
        }

        // Event handler for item clicks:
        public event EventHandler<int> ItemClick;

        // Create ViewHolder:
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.qr_feedpage_view, parent, false);

            // Create a ViewHolder to find and hold these view references, and 
            // register OnClick with the view holder:
            QRViewHolder vh = new QRViewHolder(itemView, OnClick);
            return vh;
        }

        // Fill in the contents of the scan result card (invoked by the layout manager):
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only QRViewHolder is created by this adapter, so the cast holds for every row.
            QRViewHolder vh = holder as QRViewHolder;
            // Set the TextViews in this ViewHolder's CardView 


            vh.DisplayQR(qrmodel[position]);

            //irrelevant

            vh.QRTime.Visibility = ViewStates.Gone;
            // Hidden after DisplayQR so the text is still filled in but never shown.
            vh.QRMetadata.Visibility = ViewStates.Gone;

        }

        // Return the number of scan results:
        public override int ItemCount
        {
            get { return qrmodel.Count(); }
        }

        // Raise an event when the item-click takes place:
        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

       
    }
}
