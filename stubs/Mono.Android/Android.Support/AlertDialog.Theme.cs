// Stand-in of the support AlertDialog.Builder made with a theme (the theme only styles the dialog).
using Android.Content;

namespace Android.Support.V7.App
{
    public partial class AlertDialog
    {
        public partial class Builder
        {
            public Builder(Context context, int themeResId) : this(context) { }
        }
    }
}
