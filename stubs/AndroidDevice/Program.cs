// The start: a console program that does the host's part of an Android device. It starts the
// web API stand-in when DALTAREN_API_URL is unset, launches the app's launcher activity and
// takes a user's actions as typed commands, one a line, printing the screen text after each.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Android.Host;

namespace AndroidDevice
{
    public static class Program
    {
        const string Help = @"screen | tap ID [N] | type ID TEXT | rate ID STARS [N] | check ID [N] | menu ID | home | back
button LABEL | allow | deny | tab N (N from 0) | swipe ID
beacon UUID MAJOR MINOR MAC RSSI TXPOWER [NAME] [COLOUR] | eddystone URL MAC RSSI TXPOWER | clear-beacons
camera TEXT | location LAT LON | network on|off | bluetooth on|off | wait SECONDS | waitfor TEXT [SECONDS] | quit";

        public static int Main(string[] args)
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DALTAREN_API_URL")))
            {
                var portal = BeaconPortal.Portal.Build(new[] { "--urls", "http://127.0.0.1:0" });
                portal.StartAsync().GetAwaiter().GetResult();
                Environment.SetEnvironmentVariable("DALTAREN_API_URL", portal.Urls.First());
            }
            Device.Start(typeof(DaltaRen.Resource).Assembly);
            Device.Launch();
            Settle();
            Console.WriteLine(Device.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line == "quit") break;
                try
                {
                    Run(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + e.Message);
                }
                Settle();
                Console.WriteLine("> " + line);
                Console.WriteLine(Device.Screen());
            }
            return 0;
        }

        /// <summary>Lets the UI thread finish the work a command queued.</summary>
        static void Settle()
        {
            Thread.Sleep(150);
            Device.Ui.Invoke(() => { });
        }

        static void Run(string line)
        {
            var word = line.Split(' ', 2);
            var rest = word.Length > 1 ? word[1].Trim() : "";
            var parts = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int N(int at) => parts.Length > at ? int.Parse(parts[at], CultureInfo.InvariantCulture) : 1;
            switch (word[0])
            {
                case "screen": break;
                case "tap": User.Tap(parts[0], N(1)); break;
                case "check": User.Tap(parts[0], N(1)); break;
                case "type": User.Type(parts[0], rest.Length > parts[0].Length ? rest.Substring(parts[0].Length + 1) : ""); break;
                case "menu": User.Menu(parts[0]); break;
                case "button": User.Button(rest); break;
                case "back": User.Back(); break;
                case "home": User.Home(); break;
                case "network": Device.Network = parts[0] == "on"; break;
                case "bluetooth": Device.Bluetooth = parts[0] == "on"; break;
                case "wait": Thread.Sleep(TimeSpan.FromSeconds(double.Parse(parts[0], CultureInfo.InvariantCulture))); break;
                case "waitfor":
                    double seconds = 10;
                    var text = rest;
                    if (parts.Length > 1 && double.TryParse(parts[parts.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out var s))
                    {
                        seconds = s;
                        text = rest.Substring(0, rest.LastIndexOf(' ')).Trim();
                    }
                    if (!User.WaitFor(text, seconds)) Console.WriteLine("! not seen: " + text);
                    break;
                default:
                    if (!More(word[0], rest, parts)) Console.WriteLine("! unknown command; the commands are:\n" + Help);
                    break;
            }
        }

        /// <summary>The commands of the other jobs (beacons, camera, prompts, tabs ...).</summary>
        static bool More(string command, string rest, string[] parts)
        {
            int N(int at) => int.Parse(parts[at], CultureInfo.InvariantCulture);
            switch (command)
            {
                case "swipe":
                    Device.Ui.Invoke(() => ((Android.Support.V4.Widget.SwipeRefreshLayout)User.Find(parts[0])).Swipe());
                    return true;
                case "beacon":
                    string Words(int at) => parts.Length > at ? parts[at].Replace('_', ' ') : null;
                    Radio.Beacon(parts[0], N(1), N(2), parts[3], N(4), N(5), Words(6), Words(7));
                    return true;
                case "eddystone":
                    Radio.Eddystone(parts[0], parts[1], N(2), N(3));
                    return true;
                case "clear-beacons":
                    Radio.Clear();
                    return true;
                case "rate":
                    User.Rate(parts[0], float.Parse(parts[1], CultureInfo.InvariantCulture), parts.Length > 2 ? N(2) : 1);
                    return true;
                case "allow":
                    User.Allow();
                    return true;
                case "deny":
                    User.Deny();
                    return true;
                case "tab":
                    User.Tab(int.Parse(parts[0], CultureInfo.InvariantCulture));
                    return true;
                case "camera":
                    Device.CameraFrame = rest.Length == 0 ? null : rest;
                    return true;
                case "location":
                    Device.Location = (double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
                    return true;
            }
            return false;
        }
    }
}
