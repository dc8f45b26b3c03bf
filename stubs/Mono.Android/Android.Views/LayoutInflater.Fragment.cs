// Stand-in of the layout inflater's <fragment> element: android:name (or class) names the
// fragment's class; the fragment makes its view, which takes the element's place and id, and the
// activity's FragmentManager keeps the fragment under that id.
using System;
using System.Xml.Linq;
using Android.Host;

namespace Android.Views
{
    public partial class LayoutInflater
    {
        View BuildFragment(XElement e)
        {
            var name = (string)e.Attribute(AppResources.AndroidNs + "name") ?? (string)e.Attribute("class");
            var type = Android.Runtime.JNIEnv.FindType(name) ?? throw new InvalidOperationException("no fragment class " + name);
            var fragment = (Android.App.Fragment)Activator.CreateInstance(type);
            fragment.Id = AppResources.RefId((string)e.Attribute(AppResources.AndroidNs + "id"));
            var view = fragment.OnCreateView(this, null, null) ?? new Android.Widget.FrameLayout(context);
            view.Id = fragment.Id;
            fragment.View = view;
            (context as Android.App.Activity)?.FragmentManager.Add(fragment);
            return view;
        }
    }
}
