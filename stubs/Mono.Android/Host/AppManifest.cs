// Stand-in of the Android host: what the installed app's manifest declares (its label, the
// permissions it uses, its content providers), read from Properties/AndroidManifest.xml beside the
// app's assembly.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Host
{
    public static class AppManifest
    {
        static XElement Root
        {
            get
            {
                var path = Path.Combine(Path.GetDirectoryName(Device.App.Location), "Properties", "AndroidManifest.xml");
                return File.Exists(path) ? XDocument.Load(path).Root : new XElement("manifest");
            }
        }

        static IEnumerable<string> Values(string element, string attribute)
            => Root.Descendants(element).Select(e => (string)e.Attribute(AppResources.AndroidNs + attribute)).Where(v => v != null);

        public static string Label => Values("application", "label").FirstOrDefault() ?? Device.App.GetName().Name;

        public static bool UsesPermission(string permission) => Values("uses-permission", "name").Contains(permission);

        public static bool HasProvider(string authority) => Values("provider", "authorities").Any(a => a.Split(';').Contains(authority));
    }
}
