// Stands in for the Estimote cloud: FetchBeaconDetails answers, on the main thread, the name and
// colour registered for a beacon (what the host's Radio knows of it), or fails when the SDK is
// not initialised, the network is off or the cloud knows no such beacon.
using System.Linq;
using Android.Host;

namespace EstimoteSdk.Common.Exception
{
    public partial class EstimoteCloudException : Java.Lang.Throwable
    {
        public EstimoteCloudException(string message) : base(message) { }
    }
}

namespace EstimoteSdk.Cloud.Model
{
    /// <summary>A beacon's colour as the cloud names it, e.g. "Mint Cocktail".</summary>
    public sealed partial class Color : Java.Lang.Object
    {
        readonly string name;
        internal Color(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public partial class BeaconInfo : Java.Lang.Object
    {
        internal BeaconInfo(Java.Util.UUID uuid, int major, int minor, string name, Color color) { Uuid = uuid; Major = major; Minor = minor; Name = name; Color = color; }
        public Java.Util.UUID Uuid { get; }
        public int Major { get; }
        public int Minor { get; }
        public string Name { get; }
        public Color Color { get; }
    }
}

namespace EstimoteSdk.Cloud.Api
{
    public partial interface ICloudCallback : Android.Runtime.IJavaObject
    {
        void Success(Java.Lang.Object result);
        void Failure(EstimoteSdk.Common.Exception.EstimoteCloudException e);
    }

    public partial class EstimoteCloud : Java.Lang.Object
    {
        public static EstimoteCloud Instance { get; } = new EstimoteCloud();

        public void FetchBeaconDetails(Java.Util.UUID proximityUUID, int major, int minor, ICloudCallback callback)
        {
            var looper = Device.Ui;
            var known = Radio.Beacons().LastOrDefault(b => b.Name != null && Java.Util.UUID.FromString(b.Uuid).Equals(proximityUUID) && b.Major == major && b.Minor == minor);
            looper.Enqueue(() =>
            {
                if (EstimoteSdk.Common.Config.Estimote.AppId == null) callback.Failure(new EstimoteSdk.Common.Exception.EstimoteCloudException("Estimote SDK is not initialized"));
                else if (!Device.Network) callback.Failure(new EstimoteSdk.Common.Exception.EstimoteCloudException("No internet connection"));
                else if (known == null) callback.Failure(new EstimoteSdk.Common.Exception.EstimoteCloudException("Beacon " + proximityUUID + ":" + major + ":" + minor + " not found"));
                else callback.Success(new EstimoteSdk.Cloud.Model.BeaconInfo(proximityUUID, major, minor, known.Name, new EstimoteSdk.Cloud.Model.Color(known.Colour ?? "Unknown")));
            });
        }
    }
}
