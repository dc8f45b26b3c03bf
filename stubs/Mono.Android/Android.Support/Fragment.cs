// Stand-in of the support library's fragments as Xamarin binds them: Fragment, the
// FragmentActivity's SupportFragmentManager and FragmentPagerAdapter. The manager adds a fragment
// to its activity: OnCreate, then OnCreateView into its container; added fragments resume
// whenever the activity resumes (one that is added to a resumed activity at once).
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    public partial class Fragment : Java.Lang.Object
    {
        bool userVisibleHint = true;

        /// <summary>The activity the fragment is added to; null before.</summary>
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        /// <summary>The view OnCreateView returned.</summary>
        public Android.Views.View View { get; internal set; }
        public string Tag { get; internal set; }

        /// <summary>Whether the fragment is the one its pager shows; the pager sets it.</summary>
        public virtual bool UserVisibleHint
        {
            get => userVisibleHint;
            set => userVisibleHint = value;
        }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnResume() { }

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
    }

    /// <summary>The fragments of one activity.</summary>
    public partial class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly List<Fragment> fragments = new List<Fragment>();
        bool resumed;

        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        public Fragment FindFragmentByTag(string tag) => fragments.FirstOrDefault(f => f.Tag == tag);

        /// <summary>Adds a fragment: it is created, its view goes into the container, and it resumes when the activity has.</summary>
        internal void Add(ViewGroup container, Fragment fragment, string tag)
        {
            fragment.Activity = activity;
            fragment.Tag = tag;
            fragments.Add(fragment);
            fragment.OnCreate(null);
            fragment.View = fragment.OnCreateView(activity.LayoutInflater, container, null);
            if (fragment.View != null) container?.AddView(fragment.View);
            if (resumed) fragment.OnResume();
        }

        internal void DispatchResume()
        {
            resumed = true;
            foreach (var f in fragments.ToList()) f.OnResume();
        }
    }

    public partial class FragmentActivity
    {
        FragmentManager fragmentManager;

        public FragmentManager SupportFragmentManager => fragmentManager ?? (fragmentManager = new FragmentManager(this));

        internal override void DispatchResume() => SupportFragmentManager.DispatchResume();
    }

    /// <summary>A pager adapter whose pages are fragments: each made once by GetItem and kept in the manager.</summary>
    public abstract partial class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        Fragment primary;

        protected FragmentPagerAdapter(FragmentManager fm) { manager = fm; }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var tag = "android:switcher:" + container.Id + ":" + position;
            var fragment = manager.FindFragmentByTag(tag);
            if (fragment == null)
            {
                fragment = GetItem(position);
                manager.Add(container, fragment, tag);
            }
            return fragment;
        }

        /// <summary>The page shown: it becomes visible to the user, the one shown before does not.</summary>
        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == primary) return;
            var before = primary;
            primary = fragment;
            if (before != null) before.UserVisibleHint = false;
            fragment.UserVisibleHint = true;
        }

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }
}
