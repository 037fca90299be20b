// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// The app's name and version are read from the running program's entry assembly.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        static Assembly App => Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;

        static Version AssemblyVersion => App.GetName().Version ?? new Version(0, 0, 0, 0);

        public static string Name => App.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? PackageName;

        public static string PackageName => App.GetName().Name;

        public static string VersionString => AssemblyVersion.ToString(3);

        public static string BuildString => Math.Max(AssemblyVersion.Revision, 0).ToString();

        public static Version Version => new Version(VersionString);
    }
}
