// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// The size is the first mode of a connected screen as the kernel lists it (/sys/class/drm),
// else 1920x1080; density 1.
using System.IO;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        /// <summary>
        /// Only stored; unlike Xamarin.Essentials, setting it does not keep the display awake.
        /// </summary>
        public static bool KeepScreenOn { get; set; }

        public static DisplayInfo MainDisplayInfo
        {
            get
            {
                const string drm = "/sys/class/drm";
                var mode = Directory.Exists(drm)
                    ? Directory.GetDirectories(drm)
                        .Where(d => File.Exists(Path.Combine(d, "status")) && File.ReadAllText(Path.Combine(d, "status")).Trim() == "connected")
                        .Select(d => Path.Combine(d, "modes"))
                        .Where(File.Exists)
                        .Select(m => File.ReadLines(m).FirstOrDefault())
                        .FirstOrDefault(m => !string.IsNullOrEmpty(m))
                    : null;
                var size = (mode ?? "1920x1080").Split('x');
                if (size.Length != 2 || !double.TryParse(size[0], out var width) || !double.TryParse(size[1].TrimEnd('i'), out var height))
                    (width, height) = (1920, 1080);
                // Density is always 1 here; Xamarin.Essentials gives the screen's scale.
                return new DisplayInfo(width, height, 1);
            }
        }
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }

        public double Height { get; }

        public double Density { get; }
    }
}
