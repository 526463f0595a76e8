// Stand-in for Xamarin.Essentials (the served package only throws on this machine): preferences from the
// device folder's settings store, the machine's real network state, and a browser that prints the address.
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Plugin.Settings;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        public static string Get(string key, string defaultValue) => CrossSettings.Current.GetValueOrDefault(key, defaultValue);
    }

    public enum NetworkAccess { None, Internet }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
    }

    public enum BrowserLaunchMode { SystemPreferred }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine("OPEN " + uri);
            return Task.CompletedTask;
        }
    }
}
