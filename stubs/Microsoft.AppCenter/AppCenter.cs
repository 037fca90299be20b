// A stand-in for Microsoft.AppCenter (AppCenter.Start, Analytics, Crashes), written for this project.
// Nothing is sent anywhere: Start only records the secret and the services it was given.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly object _lock = new object();
        private static string _appSecret;
        private static readonly List<Type> _services = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            lock (_lock)
            {
                _appSecret = appSecret;
                foreach (var service in services ?? new Type[0])
                    if (!_services.Contains(service))
                        _services.Add(service);
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    /// <summary>The analytics service, named to AppCenter.Start.</summary>
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>The crash reporting service, named to AppCenter.Start.</summary>
    public static class Crashes
    {
    }
}
