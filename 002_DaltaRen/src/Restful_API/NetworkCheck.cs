/*
 * Judges connectivity in two ways. IsInternet asks the Android connectivity service whether a
 * Wi-Fi or mobile network is connected, without touching the network. CheckForInternetConnection
 * opens the API's base address and blocks until that succeeds or fails. The first can return true
 * while the server is unreachable.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Net;
using System.Net.NetworkInformation;


namespace DaltaRen.Restful_API
{
    public class NetworkCheck
    {
        public static bool IsInternet()
        {
            bool Is4G = false;
            bool IsWifi = false;
            ConnectivityManager cm = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
            NetworkInfo[] netInfo = cm.GetAllNetworkInfo();
            // Every reported network is checked, and a connected Wi-Fi or mobile entry sets its
            // flag. Other types, such as Ethernet or Bluetooth, are ignored, so a device online
            // only through them returns false.
            foreach (NetworkInfo ni in netInfo)
            {
                if (ni.Type.Equals(ConnectivityType.Wifi))
                {
                    if (ni.IsConnected)
                    {
                        IsWifi = true;
                    }
                }
                if (ni.Type.Equals(ConnectivityType.Mobile))
                {
                    if (ni.IsConnected)
                    {
                        Is4G = true;
                    }
                }
            }
            return Is4G || IsWifi;
        }

        /// <summary>
        /// Blocks until the web API's base page (ApiSettings.BaseUrl) opens or fails. Only the
        /// response stream is opened; the body is never read. Any exception, including a timeout,
        /// returns false.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                using (var client = new WebClient())
                {
                    using (client.OpenRead(ApiSettings.BaseUrl))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
