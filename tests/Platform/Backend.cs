using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>Runs stubs/Backend (the backend stand-in, with its backend.json) as its own process on a free loopback port.</summary>
    sealed class Backend : IDisposable
    {
        readonly Process _process;

        public int Port { get; } = FreePort();

        public Backend()
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Backend.dll"));
            start.ArgumentList.Add(Port.ToString());
            _process = Process.Start(start);
            var first = _process.StandardOutput.ReadLine();
            if (first == null || !first.StartsWith("Backend listening")) throw new InvalidOperationException("the backend did not start: " + first);
            Task.Run(() => _process.StandardOutput.ReadToEnd());
        }

        public void Dispose()
        {
            _process.Kill(true);
            _process.WaitForExit();
            _process.Dispose();
        }
    }
}
