// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// The cache folder is "cache" under the data folder (XFNG_DATA_DIR).
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(DataFolder.Path, "cache")).FullName;
    }
}
