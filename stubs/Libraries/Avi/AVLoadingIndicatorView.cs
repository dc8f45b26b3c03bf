// Stand-in of AVLoadingIndicatorView (com.wang.avi): a loading spinner view, shown while it is visible.
using Android.Content;
using Android.Views;

namespace Com.Wang.Avi
{
    public partial class AVLoadingIndicatorView : View
    {
        public AVLoadingIndicatorView(Context context) : base(context) { }
    }
}
