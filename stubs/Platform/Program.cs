// A stand-in of the phone platform (the Android platform project's start), written for this project:
// it starts App.Instance on the stand-in platform and hands the console to the Host.
using System;
using System.IO;
using Xamarin.Essentials;
using XFormsNextGeneration;

namespace Platform
{
    static class Program
    {
        static void Main()
        {
            // The data folder of the Xamarin.Essentials stand-in ($XFNG_DATA_DIR) holds the cache folder.
            var dataFolder = Path.GetDirectoryName(FileSystem.CacheDirectory);
            var host = new Host(Console.In, Console.Out, Console.IsInputRedirected);
            host.Start(dataFolder, () => PhoneServices.Register(dataFolder), () => App.Instance, () => App.Instance.DoBack);
            host.Run();
            Environment.Exit(0);
        }
    }
}
