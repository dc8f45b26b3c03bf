// Stand-in of Android.Views.LayoutInflater.FromContext (Xamarin's other name for from(Context)).
using Android.Content;

namespace Android.Views
{
    public partial class LayoutInflater
    {
        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);
    }
}
