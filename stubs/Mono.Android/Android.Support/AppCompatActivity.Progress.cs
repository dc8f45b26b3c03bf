// Stand-in of AppCompatActivity's window progress indicator: with a Toolbar as the action bar
// AppCompat shows none, so the call changes nothing.
namespace Android.Support.V7.App
{
    public partial class AppCompatActivity
    {
        public void SetSupportProgressBarIndeterminateVisibility(bool visible) { }
    }
}
