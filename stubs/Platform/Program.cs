// A stand-in of the phone platform (the Android platform project's start), written for this project:
// it starts App.Instance on the stand-in platform and hands the console to the Host.
using System;

namespace Platform
{
    static class Program
    {
        static void Main()
        {
            var host = new Host(Console.In, Console.Out, Console.IsInputRedirected);
            host.Start();
            host.Run();
            Environment.Exit(0);
        }
    }
}
