// A stand-in of the phone platform (the Android platform project's start), written for this project:
// it starts App.Instance on the stand-in platform and hands the console to the Host.
using System;

namespace Platform
{
    static class Program
    {
        static void Main()
        {
            // The app's Documents folder (SpecialFolder.MyDocuments: on the phone the app's own files, where 005
            // queues support requests) is "Documents" under the data folder, which is fixed first.
            var data = Xamarin.Essentials.FileSystem.AppDataDirectory;
            Environment.SetEnvironmentVariable("XFNG_DATA_DIR", data);
            Environment.SetEnvironmentVariable("HOME", data);
            var host = new Host(Console.In, Console.Out, Console.IsInputRedirected);
            host.Start();
            host.Run();
            Environment.Exit(0);
        }
    }
}
