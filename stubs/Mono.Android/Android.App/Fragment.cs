// Stand-in of the framework's Android.App.Fragment and FragmentManager: a fragment named by a
// layout's <fragment> element is made by the inflater, makes its view and is kept by the
// activity's FragmentManager under the element's id.
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public partial class Fragment : Java.Lang.Object
    {
        public int Id { get; internal set; }
        internal View View { get; set; }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
    }

    public partial class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> fragments = new List<Fragment>();

        internal void Add(Fragment fragment) => fragments.Add(fragment);

        /// <summary>The fragment added under that id, or null.</summary>
        public T FindFragmentById<T>(int id) where T : Fragment => fragments.LastOrDefault(f => f.Id == id) as T;
    }

    public partial class Activity
    {
        FragmentManager fragmentManager;

        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager();
    }
}
