// A stand-in for the phone's Xamarin.Essentials services, written for this project.
// The one folder the stand-in keeps its files in: XFNG_DATA_DIR, else ~/.local/share/XFormsNextGeneration.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    static class DataFolder
    {
        public static string Path
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("XFNG_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "XFormsNextGeneration");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}
