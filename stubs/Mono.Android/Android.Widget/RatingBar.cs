// Stand-in of Android.Widget.RatingBar: it holds its rating (stars); setting it raises
// RatingBarChange.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public partial class RatingBar : View
    {
        float rating;
        public RatingBar(Context context) : base(context) { }

        public float Rating
        {
            get => rating;
            // The value is stored as given, unlike Android, which rounds it to the step size and
            // clamps it to the number of stars.
            set { rating = value; RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, value, false)); }
        }

        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

        internal override IEnumerable<string> Marks
        {
            get { yield return "rating " + rating; foreach (var m in base.Marks) yield return m; }
        }

        public partial class RatingBarChangeEventArgs : EventArgs
        {
            public RatingBarChangeEventArgs(RatingBar ratingBar, float rating, bool fromUser) { RatingBar = ratingBar; Rating = rating; FromUser = fromUser; }
            public RatingBar RatingBar { get; }
            public float Rating { get; }
            public bool FromUser { get; }
        }
    }
}
