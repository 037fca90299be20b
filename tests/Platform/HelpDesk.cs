using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>Runs stubs/Zendesk (the Zendesk stand-in, with its zendesk.json) as its own process on a free loopback port.</summary>
    sealed class HelpDesk : IDisposable
    {
        readonly Process _process;

        public int Port { get; } = FreePort();

        /// <summary>The app's setting that points it at this stand-in, for a Phone's environment.</summary>
        public (string, string) Setting => ("XFNG_ZENDESK_URL", "http://127.0.0.1:" + Port + "/api/v2");

        public HelpDesk()
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Zendesk.dll"));
            start.ArgumentList.Add(Port.ToString());
            _process = Process.Start(start);
            var first = _process.StandardOutput.ReadLine();
            if (first == null || !first.StartsWith("Zendesk stand-in listening")) throw new InvalidOperationException("the Zendesk stand-in did not start: " + first);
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
