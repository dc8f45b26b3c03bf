// Stands in for the Estimote SDK's set-up (EstimoteSdk.Common.Config.Estimote): the app id and
// token that cloud requests carry, and the SDK's debug logging switch.
using Android.Content;

namespace EstimoteSdk.Common.Config
{
    public static partial class Estimote
    {
        public static string AppId { get; private set; }
        public static string AppToken { get; private set; }
        public static bool DebugLogging { get; private set; }

        public static void Initialize(Context context, string appId, string appToken)
        {
            AppId = appId;
            AppToken = appToken;
        }

        public static void EnableDebugLogging(bool enable) => DebugLogging = enable;
    }
}
