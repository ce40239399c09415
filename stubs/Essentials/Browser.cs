// Stand-in for Xamarin.Essentials' Android build: only Browser.OpenAsync; its browser prints the address.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        public static async Task OpenAsync(string uri, BrowserLaunchMode launchMode) => Console.WriteLine($"[navegador] {uri}");
    }
}
