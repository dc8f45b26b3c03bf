// Stand-in of Android.Webkit.WebView and WebViewClient: a web view holds the URL it loads and
// shows it on the screen; the client may take over loading a link.
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    public partial class WebView : ViewGroup
    {
        public WebView(Context context) : base(context) { }
        public string Url { get; private set; }
        public void LoadUrl(string url) => Url = url;
        internal override string ScreenText => Url;
    }

    public partial class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }
}
