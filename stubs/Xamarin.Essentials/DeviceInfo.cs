// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// Describes the machine the program runs on.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Model => ReadDmi("product_name");

        public static string Manufacturer => ReadDmi("sys_vendor");

        public static string Name => Environment.MachineName;

        public static Version Version => Environment.OSVersion.Version;

        public static DevicePlatform Platform =>
            new DevicePlatform(RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Windows"
                : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "macOS" : "Linux");

        /// <summary>
        /// Always Desktop in this stub, whatever the machine, unlike Xamarin.Essentials, which
        /// tells phones, tablets and others apart.
        /// </summary>
        public static DeviceIdiom Idiom => new DeviceIdiom("Desktop");

        /// <summary>
        /// Always Physical in this stub, where Xamarin.Essentials reports Virtual on an emulator or
        /// simulator.
        /// </summary>
        public static DeviceType DeviceType => DeviceType.Physical;

        static string ReadDmi(string name)
        {
            var path = Path.Combine("/sys/class/dmi/id", name);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : "Unknown";
        }
    }

    public readonly struct DevicePlatform
    {
        readonly string name;

        internal DevicePlatform(string name) => this.name = name;

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public override bool Equals(object obj) => obj is DevicePlatform other && name == other.name;

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.name == right.name;

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => left.name != right.name;
    }

    public readonly struct DeviceIdiom
    {
        readonly string name;

        internal DeviceIdiom(string name) => this.name = name;

        public override string ToString() => name ?? string.Empty;
    }

    public enum DeviceType
    {
        Physical = 1,
        Virtual = 2
    }
}
