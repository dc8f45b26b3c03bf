// Stand-in of Android.App.Activity's Application: the application the activity runs in.
using Android.Host;

namespace Android.App
{
    public partial class Activity
    {
        public Application Application => Device.Application;
    }
}
