/*
 * Builds a User-Agent string on each read from the app version, package name and build number plus
 * the platform and OS version, via Xamarin.Essentials.
 */
using System;
using Xamarin.Essentials;

namespace BrilaNor.Core.Api
{
    public static class UserAgentGenerator
    {
        public static string UserAgent
        {
            get
            {
                var versionString = AppInfo.VersionString;
                var packageName = AppInfo.PackageName;
                var build = AppInfo.BuildString;
                // Any platform other than iOS is labelled Android.
                var platform = DeviceInfo.Platform == DevicePlatform.iOS ? "iOS" : "Android";
                Version version = DeviceInfo.Version;

                return $"BrilaNor/{versionString} ({packageName}; build {build}; {platform} {version})";
            }
        }
    }
}
