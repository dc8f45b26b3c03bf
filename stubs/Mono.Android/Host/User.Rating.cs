// Stand-in of the Android host: the user setting the stars of a RatingBar (which raises its
// RatingBarChange), as a touch on the bar does.
using System;
using Android.Widget;

namespace Android.Host
{
    public static partial class User
    {
        public static void Rate(string id, float stars, int n = 1) => Device.Ui.Invoke(() =>
        {
            var bar = (RatingBar)Find(id, n);
            if (!bar.Enabled) throw new InvalidOperationException($"[{id}] did nothing");
            bar.Rating = stars;
        });
    }
}
