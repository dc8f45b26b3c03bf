// Stand-in of Android.App.ProgressDialog: an alert dialog with a message and a spinner.
using Android.Content;

namespace Android.App
{
    public partial class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context, int theme) : base(context) { }
        public bool Indeterminate { get; set; }
    }
}
