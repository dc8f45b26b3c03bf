// Stand-in of the Android host: the app's resources. The app's Resource class is found through
// its ResourceDesigner attribute; ids map to names by reflection, and a name to the files under
// the app's Resources folder (layout/, menu/, values/).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Host
{
    public static class AppResources
    {
        public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string Folder { get; private set; }

        internal static void Load(Assembly app, string folder)
        {
            names.Clear(); ids.Clear(); values.Clear();
            Folder = folder ?? Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
            var attr = app.GetCustomAttribute<ResourceDesignerAttribute>();
            var resource = attr == null ? null : app.GetType(attr.FullName);
            if (resource != null)
                foreach (var kind in resource.GetNestedTypes())
                {
                    var byId = names[kind.Name] = new Dictionary<int, string>();
                    var byName = ids[kind.Name] = new Dictionary<string, int>();
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int v = (int)f.GetValue(null);
                        byId.TryAdd(v, f.Name);
                        byName[f.Name] = v;
                    }
                }
            var dir = Path.Combine(Folder, "values");
            if (Directory.Exists(dir))
                foreach (var file in Directory.GetFiles(dir, "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        var name = (string)e.Attribute("name");
                        if (name == null) continue;
                        // Text is kept as written in the file, unlike Android, which collapses
                        // whitespace and turns escapes such as \n and \' into their characters
                        // when it builds the resources.
                        values[e.Name.LocalName + "/" + name] = e.HasElements ? string.Join("\n", e.Elements().Select(i => i.Value)) : e.Value;
                    }
        }

        /// <summary>The name of a resource id of a kind (Layout, Id, String, Color, Menu, Drawable, ...).</summary>
        public static string Name(string kind, int id)
            => names.TryGetValue(kind, out var m) && m.TryGetValue(id, out var n) ? n : null;

        public static string IdName(int id) => id == Android.Resource.Id.Home ? "home" : Name("Id", id) ?? (id == 0 ? "" : id.ToString());

        public static int Id(string kind, string name)
            => ids.TryGetValue(kind, out var m) && m.TryGetValue(name, out var v) ? v : 0;

        /// <summary>A value of values/*.xml: kind is the element name (string, color, ...).</summary>
        public static string Value(string kind, string name)
            => values.TryGetValue(kind + "/" + name, out var v) ? v : null;

        public static string String(int id)
        {
            var name = Name("String", id) ?? throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            return Value("string", name) ?? throw new Android.Content.Res.Resources.NotFoundException("String resource " + name);
        }

        public static int Color(int id)
        {
            var name = Name("Color", id) ?? throw new Android.Content.Res.Resources.NotFoundException("Color resource ID #0x" + id.ToString("x"));
            var v = Value("color", name) ?? throw new Android.Content.Res.Resources.NotFoundException("Color resource " + name);
            return ParseColor(v);
        }

        /// <summary>
        /// Only #RRGGBB and #AARRGGBB read right here, unlike Android's colour resources, which
        /// also take the short #RGB and #ARGB forms.
        /// </summary>
        public static int ParseColor(string v)
        {
            v = v.TrimStart('#');
            if (v.Length == 6) v = "FF" + v;
            return unchecked((int)Convert.ToUInt32(v, 16));
        }

        /// <summary>The XML file of a layout or menu id: field name in lower case.</summary>
        public static XElement Xml(string kind, int id)
        {
            var name = Name(kind, id) ?? throw new Android.Content.Res.Resources.NotFoundException(kind + " resource ID #0x" + id.ToString("x"));
            var path = Path.Combine(Folder, kind.ToLowerInvariant(), name.ToLowerInvariant() + ".xml");
            if (!File.Exists(path)) throw new Android.Content.Res.Resources.NotFoundException(kind + " resource file " + name.ToLowerInvariant() + ".xml");
            return XDocument.Load(path).Root;
        }

        /// <summary>"@+id/name" or "@id/name" to the id; "@string/x" to its text; else the text itself.</summary>
        public static int RefId(string value)
        {
            if (value == null) return 0;
            int slash = value.IndexOf('/');
            return slash < 0 ? 0 : Id("Id", value.Substring(slash + 1));
        }

        public static string Text(string value)
        {
            if (value != null && value.StartsWith("@string/")) return Value("string", value.Substring(8));
            return value;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}
