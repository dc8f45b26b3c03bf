// Stand-in of the Android host: what a user does on the device (tap, type, press a dialog
// button, go back, ...), run on the UI thread as Android delivers input. The start program and
// the tests both act through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public static partial class User
    {
        /// <summary>The views the user can reach now: the top window's when a dialog shows, else the top activity's.</summary>
        static IEnumerable<View> Reachable()
        {
            var window = Device.Shown.LastOrDefault(w => w.ContentView != null);
            if (window != null) return ViewTree.Shown(window.ContentView);
            return ViewTree.Shown(Device.Top?.ContentView);
        }

        /// <summary>The n-th (from 1) shown view with that Resource.Id name.</summary>
        public static View Find(string id, int n = 1)
        {
            int value = AppResources.Id("Id", id);
            if (value == 0) throw new ArgumentException("no id " + id);
            var all = Reachable().Where(v => v.Id == value).ToList();
            if (all.Count < n) throw new InvalidOperationException($"no view [{id}] #{n} on the screen");
            return all[n - 1];
        }

        public static void Tap(string id, int n = 1) => Device.Ui.Invoke(() =>
        {
            var view = Find(id, n);
            if (!view.PerformClick()) throw new InvalidOperationException($"[{id}] did nothing");
        });

        public static void Type(string id, string text) => Device.Ui.Invoke(() => ((TextView)Find(id)).Text = text);

        /// <summary>A dialog button (or a button view of a dialog) with that label, topmost dialog first.</summary>
        public static void Button(string label) => Device.Ui.Invoke(() =>
        {
            foreach (var w in Device.Shown.Reverse())
                if (w.PressButton(label)) return;
            throw new InvalidOperationException("no dialog button " + label);
        });

        /// <summary>An item of the top activity's options menu or of a drawer on its screen.</summary>
        public static void Menu(string id) => Device.Ui.Invoke(() =>
        {
            var top = Device.Top ?? throw new InvalidOperationException("no activity");
            int value = id == "home" ? Android.Resource.Id.Home : AppResources.Id("Id", id);
            var item = top.OptionsMenu?.FindItem(value);
            if (item != null || value == Android.Resource.Id.Home) { top.SelectMenuItem(item ?? new MenuItem(value, "up")); return; }
            foreach (var nav in ViewTree.Shown(top.ContentView).OfType<Android.Support.Design.Widget.NavigationView>())
            {
                item = nav.Menu.FindItem(value);
                if (item != null) { nav.Select(item); return; }
            }
            throw new InvalidOperationException("no menu item " + id);
        });

        /// <summary>The back key: closes a cancelable dialog, else the activity's OnBackPressed.</summary>
        public static void Back() => Device.Ui.Invoke(() =>
        {
            var window = Device.Shown.LastOrDefault();
            if (window != null) { if (window.Cancelable) window.Cancel(); return; }
            Device.Top?.OnBackPressed();
        });

        /// <summary>The home key: the app goes to the background; again, it comes back.</summary>
        public static void Home() => Device.Ui.Invoke(() =>
        {
            var top = Device.Top;
            if (top == null) return;
            if (Device.AtHome) { Device.AtHome = false; top.PerformRestart(); }
            else { Device.AtHome = true; top.PerformPause(); top.PerformStop(); }
        });

        /// <summary>Waits until the screen text holds text; false when the time runs out.</summary>
        public static bool WaitFor(string text, double seconds = 10)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (true)
            {
                if (Device.Screen().Contains(text)) return true;
                if (DateTime.UtcNow > until) return false;
                Thread.Sleep(50);
            }
        }
    }

    public static partial class Device
    {
        public static bool AtHome;
    }
}
