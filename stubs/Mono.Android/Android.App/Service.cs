// Stand-in of Android.App.Service and Context.StartService/StopService: the host makes the service
// the intent names once per device (OnCreate), then hands it each start (OnStartCommand), as Android
// does; a stop destroys it (OnDestroy) and the next start makes a new one.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;

namespace Android.App
{
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public abstract partial class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
        public abstract Android.OS.IBinder OnBind(Intent intent);
    }
}

namespace Android.OS
{
    public partial interface IBinder : Android.Runtime.IJavaObject { }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public virtual void StartService(Intent service) => Device.Ui.Invoke(() => Device.StartService(service));
        public virtual bool StopService(Intent service) => Device.Ui.Invoke(() => Device.StopService(service));
    }
}

namespace Android.Host
{
    public static partial class Device
    {
        static UiLooper servicesOf;
        static readonly Dictionary<Type, (Android.App.Service Service, int Starts)> services = new Dictionary<Type, (Android.App.Service, int)>();

        static void FreshServices()
        {
            if (servicesOf == Ui) return;
            services.Clear();
            servicesOf = Ui;
        }

        internal static void StartService(Android.Content.Intent intent)
        {
            FreshServices();
            if (!services.TryGetValue(intent.Component, out var running))
            {
                var service = (Android.App.Service)Activator.CreateInstance(intent.Component);
                running = (service, 0);
                services[intent.Component] = running;
                service.OnCreate();
            }
            services[intent.Component] = (running.Service, running.Starts + 1);
            // The StartCommandResult is thrown away and flags are always none. On Android the
            // result decides whether the system restarts a service it has killed.
            running.Service.OnStartCommand(intent, 0, running.Starts + 1);
        }

        internal static bool StopService(Android.Content.Intent intent)
        {
            FreshServices();
            if (!services.Remove(intent.Component, out var running)) return false;
            running.Service.OnDestroy();
            return true;
        }
    }
}
