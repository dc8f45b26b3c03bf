// Stand-in of Xamarin's ResourceIdManager: once, it calls the app's Resource.UpdateIdValues()
// (found through the ResourceDesigner attribute), so the library Resource classes hold the app's ids.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        static bool done;

        public static void UpdateIdValues()
        {
            lock (typeof(ResourceIdManager))
            {
                if (done) return;
                done = true;
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var attr = a.GetCustomAttribute<ResourceDesignerAttribute>();
                    if (attr == null || !attr.IsApplication) continue;
                    a.GetType(attr.FullName)?.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
                }
            }
        }
    }
}
