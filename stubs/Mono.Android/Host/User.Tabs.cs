// Stand-in of the Android host: the user picking a tab of the TabLayout on the screen.
using System;
using System.Linq;
using Android.Support.Design.Widget;

namespace Android.Host
{
    public static partial class User
    {
        /// <summary>Selects the tab at index (from 0) of the first TabLayout the user can reach.</summary>
        public static void Tab(int index) => Device.Ui.Invoke(() =>
        {
            var tabs = Reachable().OfType<TabLayout>().FirstOrDefault() ?? throw new InvalidOperationException("no tabs on the screen");
            var tab = tabs.GetTabAt(index) ?? throw new InvalidOperationException($"no tab {index}; the tabs are 0 to {tabs.TabCount - 1}");
            tab.Select();
        });
    }
}
