// Stand-in of Android.Locations: the location service answers the device's last known position,
// which the host sets (Device.Location, the start's `location LAT LON` command), or null while
// none is known.
using Android.Content;

namespace Android.Locations
{
    public partial class Location : Java.Lang.Object
    {
        internal Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public partial class LocationManager : Java.Lang.Object
    {
        public const string NetworkProvider = "network";

        public Location GetLastKnownLocation(string provider) =>
            Android.Host.Device.Location is { } at ? new Location(at.Latitude, at.Longitude) : null;
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string LocationService = "location";
    }
}

namespace Android.Host
{
    public static partial class Device
    {
        /// <summary>The device's last known position, or null.</summary>
        public static (double Latitude, double Longitude)? Location;

        static partial void MoreService(string name, Context context, ref Java.Lang.Object service)
        {
            if (name == Context.LocationService) service = new Android.Locations.LocationManager();
        }
    }
}
