// Stand-in of Google Maps for Android as Xamarin binds it (Android.Gms.Maps): a MapFragment whose
// view is the map; GetMapAsync hands the GoogleMap to the callback later on the UI thread. The map
// keeps its UI settings, camera and markers, and its view shows them on the screen text (the
// device has no map tiles to draw).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public partial interface IOnMapReadyCallback : Android.Runtime.IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public partial class MapFragment : Android.App.Fragment
    {
        MapView mapView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
            => mapView = new MapView(inflater.Context);

        /// <summary>The map is handed to the callback once the current work of the UI thread is done.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            var map = mapView.Map;
            Device.Ui.Enqueue(() => callback.OnMapReady(map));
        }
    }

    /// <summary>The view that draws the map: here its state as marks on the screen text.</summary>
    public partial class MapView : FrameLayout
    {
        public MapView(Context context) : base(context) { }

        internal GoogleMap Map { get; } = new GoogleMap();

        internal override IEnumerable<string> Marks
        {
            get
            {
                foreach (var m in Map.Describe()) yield return m;
                foreach (var m in base.Marks) yield return m;
            }
        }
    }

    public sealed partial class GoogleMap : Java.Lang.Object
    {
        readonly List<Marker> markers = new List<Marker>();
        internal GoogleMap() { }

        public UiSettings UiSettings { get; } = new UiSettings();

        // Where the camera looks: the whole world until it is moved.
        LatLng target = new LatLng(0, 0);
        float zoom = 2;

        public void MoveCamera(CameraUpdate update) { target = update.Target; zoom = update.Zoom; }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options.Position, options.Title);
            markers.Add(marker);
            return marker;
        }

        internal IEnumerable<string> Describe()
        {
            yield return "map camera " + target + " zoom " + zoom.ToString(CultureInfo.InvariantCulture);
            if (UiSettings.ZoomControlsEnabled) yield return "zoom controls";
            if (UiSettings.CompassEnabled) yield return "compass";
            if (UiSettings.RotateGesturesEnabled) yield return "rotate gestures";
            foreach (var m in markers) yield return "marker \"" + m.Title + "\" at " + m.Position;
        }
    }

    public sealed partial class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
        public bool CompassEnabled { get; set; } = true;
        public bool RotateGesturesEnabled { get; set; } = true;
    }

    public sealed partial class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        internal LatLng Target { get; }
        internal float Zoom { get; }
    }

    public sealed partial class CameraUpdateFactory : Java.Lang.Object
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(latLng, zoom);
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed partial class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        internal double Latitude { get; }
        internal double Longitude { get; }
        public override string ToString() => Latitude.ToString(CultureInfo.InvariantCulture) + "," + Longitude.ToString(CultureInfo.InvariantCulture);
    }

    public sealed partial class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position { get; private set; }
        internal string Title { get; private set; }
        public MarkerOptions SetPosition(LatLng latlng) { Position = latlng; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
    }

    public sealed partial class Marker : Java.Lang.Object
    {
        internal Marker(LatLng position, string title) { Position = position; Title = title; }
        internal LatLng Position { get; }
        internal string Title { get; }
    }
}
