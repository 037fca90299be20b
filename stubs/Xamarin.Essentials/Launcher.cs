// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// There is no browser to hand the address to: it is printed to the console.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            Console.WriteLine($"Open: {uri}");
            return Task.FromResult(true);
        }
    }
}
