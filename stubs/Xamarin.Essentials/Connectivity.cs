// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// The phone is on the network (Internet) until the platform takes it off (SetNetworkAccess, the host's
// `network off`); each change raises ConnectivityChanged, as the phone's network broadcast does.
using System;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess { get; private set; } = NetworkAccess.Internet;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>The platform's side: the phone leaves or joins the network.</summary>
        public static void SetNetworkAccess(NetworkAccess access)
        {
            if (access == NetworkAccess) return;
            NetworkAccess = access;
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(access));
        }
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access) { NetworkAccess = access; }

        public NetworkAccess NetworkAccess { get; }
    }

    public enum NetworkAccess
    {
        None = 1,
        Local = 2,
        Internet = 4
    }
}
