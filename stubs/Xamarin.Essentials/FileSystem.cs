// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// The app data folder is the data folder (XFNG_DATA_DIR); the cache folder is "cache" under it.
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory => DataFolder.Path;

        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(DataFolder.Path, "cache")).FullName;
    }
}
