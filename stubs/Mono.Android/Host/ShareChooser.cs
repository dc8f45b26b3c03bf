// Stand-in of the Android system's share chooser: an ActionSend intent wrapped by
// Intent.CreateChooser opens it with its title; it receives the type, subject and text the app
// shares, which the screen text shows until the device starts again.
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;

namespace Android.Host
{
    static class ShareChooser
    {
        [ModuleInitializer]
        internal static void Register() => Device.SystemHandlers.Add(Open);

        static bool Open(Context from, Intent intent, int requestCode)
        {
            if (intent.Action != Intent.ActionChooser || !(intent.Extras.Get(Intent.ExtraIntent) is Intent target) || target.Action != Intent.ActionSend) return false;
            var text = target.GetStringExtra(Intent.ExtraText) ?? "";
            var lines = text.Split('\n').Select(l => l.Length == 0 ? "" : "    " + l);
            Device.System.Add("share chooser \"" + intent.GetStringExtra(Intent.ExtraTitle) + "\" (" + target.Type + ")\n"
                + "  subject: " + target.GetStringExtra(Intent.ExtraSubject) + "\n"
                + "  text:\n" + string.Join("\n", lines));
            return true;
        }
    }
}
