// Stand-in of Android.Views.View's input focus: the view that last asked for it holds it.
namespace Android.Views
{
    public partial class View
    {
        public bool RequestFocus()
        {
            if (!(Context is Android.App.Activity a) || Visibility != ViewStates.Visible || !Enabled) return false;
            a.FocusedView = this;
            return true;
        }
    }
}

namespace Android.App
{
    public partial class Activity
    {
        internal Android.Views.View FocusedView { get; set; }
    }
}
