using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using static Tests.Platform.Phone;

namespace Tests.Platform
{
    /// <summary>Runs a server stand-in of stubs/ (its program beside the tests, with its data file) as its own process on a free loopback port.</summary>
    class StandIn : IDisposable
    {
        readonly Process _process;

        public int Port { get; } = FreePort();

        protected StandIn(string program, params string[] arguments)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, program + ".dll"));
            start.ArgumentList.Add(Port.ToString());
            foreach (var argument in arguments) start.ArgumentList.Add(argument);
            _process = Process.Start(start);
            var first = _process.StandardOutput.ReadLine();
            if (first == null || !first.Contains(" listening")) throw new InvalidOperationException(program + " did not start: " + first);
            Task.Run(() => _process.StandardOutput.ReadToEnd());
        }

        public void Dispose()
        {
            _process.Kill(true);
            _process.WaitForExit();
            _process.Dispose();
        }
    }

    /// <summary>stubs/Backend, the backend stand-in, with its backend.json, and its TLS endpoint on a port of its own.</summary>
    sealed class Backend : StandIn
    {
        public int TlsPort { get; }

        public Backend() : this(FreePort()) { }

        Backend(int tlsPort) : base("Backend", Path.Combine(AppContext.BaseDirectory, "backend.json"), tlsPort.ToString()) => TlsPort = tlsPort;
    }
}
