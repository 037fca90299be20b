// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// There is no camera or photo library: both take the newest file of the folder named by
// XFNG_PICK_DIR and return a copy of it in the cache folder (as the phone does); null (cancelled)
// when the variable is unset or the folder holds no file.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        public static Task<FileResult> CapturePhotoAsync() => PickPhotoAsync();

        public static Task<FileResult> PickPhotoAsync()
        {
            var dir = Environment.GetEnvironmentVariable("XFNG_PICK_DIR");
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return Task.FromResult<FileResult>(null);

            var picked = new DirectoryInfo(dir).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            if (picked == null)
                return Task.FromResult<FileResult>(null);

            var copy = Path.Combine(FileSystem.CacheDirectory, picked.Name);
            picked.CopyTo(copy, true);
            return Task.FromResult(new FileResult(copy));
        }
    }

    public class FileResult
    {
        public FileResult(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }

        public string FileName => Path.GetFileName(FullPath);
    }
}
