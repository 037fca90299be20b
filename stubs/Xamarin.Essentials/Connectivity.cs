// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// The network is reported as reachable (Internet); this machine's connection is not watched.
using System;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;

#pragma warning disable CS0067 // never raised: the reported access does not change
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
#pragma warning restore CS0067
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public NetworkAccess NetworkAccess { get; }
    }

    public enum NetworkAccess
    {
        Local = 2,
        Internet = 4
    }
}
