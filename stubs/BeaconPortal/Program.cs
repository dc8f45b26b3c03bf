// Stand-in of the app's web API (BeaconPortal): the command-line start.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

namespace BeaconPortal
{
    /// <summary>
    /// dotnet run --project stubs/BeaconPortal [--urls http://127.0.0.1:5080] [--data PATH]
    /// </summary>
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var app = Portal.Build(args);
            await app.StartAsync();
            foreach (var url in app.Urls)
            {
                Console.WriteLine("BeaconPortal listening on " + url);
            }
            await app.WaitForShutdownAsync();
        }
    }
}
