// Stand-in of Android.Bluetooth.BluetoothAdapter: the device's Bluetooth switch (Device.Bluetooth),
// and the system's enable prompt, which the ActionRequestEnable intent opens: it waits for the
// user's allow or deny, turns Bluetooth on when allowed and answers the caller's OnActivityResult.
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Host;

namespace Android.Bluetooth
{
    public sealed partial class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        public bool IsEnabled => Device.Bluetooth;

        public bool Disable()
        {
            Device.Bluetooth = false;
            return true;
        }

        [ModuleInitializer]
        internal static void RegisterPrompt() => Device.SystemHandlers.Add(EnablePrompt);

        static bool EnablePrompt(Context from, Intent intent, int requestCode)
        {
            if (intent.Action != ActionRequestEnable) return false;
            new Prompt(from as Activity, "An app wants to turn on Bluetooth.", allowed =>
            {
                if (allowed) Device.Bluetooth = true;
                return allowed ? Result.Ok : Result.Canceled;
            }, requestCode).Show();
            return true;
        }
    }
}
