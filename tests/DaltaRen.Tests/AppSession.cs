using System;
using System.Linq;
using System.Threading;
using Android.Host;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaltaRen.Tests
{
    /// <summary>
    /// One run of the app as a user meets it: a fresh BeaconPortal on a free loopback port, the
    /// setting pointed at it, and a fresh device with the app installed.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        readonly WebApplication portal;
        int requests;
        DateTime lastRequest = DateTime.UtcNow;

        /// <summary>Set by a test: answers a request in the portal's place (a dropped connection,
        /// an odd reply) and returns true when it did.</summary>
        public Func<HttpContext, bool> Intercept;

        /// <summary>Cuts off unanswered the requests under these paths, as a dropped connection.</summary>
        public void Drop(params string[] paths) =>
            Intercept = c => { if (!paths.Any(p => c.Request.Path.StartsWithSegments(p))) return false; c.Abort(); return true; };

        public AppSession()
        {
            portal = BeaconPortal.Portal.Build(new[] { "--urls", "http://127.0.0.1:0" });
            portal.Use(async (context, next) =>
            {
                Interlocked.Increment(ref requests);
                try { if (Intercept?.Invoke(context) != true) await next(); }
                finally { lastRequest = DateTime.UtcNow; Interlocked.Decrement(ref requests); }
            });
            portal.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("DALTAREN_API_URL", portal.Urls.First());
            Device.Start(typeof(DaltaRen.Resource).Assembly);
        }

        public string Screen => Device.Screen();

        /// <summary>What the portal holds now.</summary>
        public BeaconPortal.PortalState Portal => portal.Services.GetRequiredService<BeaconPortal.PortalState>();

        /// <summary>Waits for text on the screen and fails with the screen when it does not come.</summary>
        public void See(string text, double seconds = 10)
        {
            Assert.True(User.WaitFor(text, seconds), "not seen: " + text + "\n" + Screen);
        }

        /// <summary>Signs in from the launcher screen and waits for MainActivity and the first load of its first tab.</summary>
        public void SignIn(string email = "ada@mail.example", string password = "secret123")
        {
            Device.Launch();
            User.Type("input_username", email);
            User.Type("input_password", password);
            User.Tap("btn_signin");
            See("== MainActivity");
            // The favourites tab loads in the background: done when its spinner is gone or its alert shows.
            Assert.True(SpinWait.SpinUntil(() => { var s = Screen; return !s.Contains("[favindicator]") || s.Contains("\ndialog:"); }, 10000), Screen);
        }

        public void Dispose()
        {
            Assert.Empty(Device.Crashes);
            // The app's requests under way (a tab loading in the background) end before the portal
            // stops: it stops once it has been quiet a while; new ones find the device offline.
            Device.Network = false;
            var until = DateTime.UtcNow.AddSeconds(5);
            while (DateTime.UtcNow < until && (requests > 0 || DateTime.UtcNow - lastRequest < TimeSpan.FromMilliseconds(300))) Thread.Sleep(20);
            portal.StopAsync().GetAwaiter().GetResult();
            portal.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
