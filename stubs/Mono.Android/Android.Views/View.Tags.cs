// Stand-in of Android.Views.View.FindViewWithTag as Android declares it (untyped).
namespace Android.Views
{
    public partial class View
    {
        public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTag<View>(tag);
    }
}
