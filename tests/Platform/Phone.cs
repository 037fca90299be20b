using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests.Platform
{
    /// <summary>
    /// Runs stubs/Platform (the app on the stand-in phone platform) as its own process on a data folder,
    /// and drives it as a person does: reads each screen up to the prompt and types one command.
    /// </summary>
    sealed class Phone : IDisposable
    {
        readonly Process _process;

        public string Screen { get; private set; }

        public Phone(string dataFolder, params (string Name, string Value)[] environment)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Platform.dll"));
            start.Environment["XFNG_DATA_DIR"] = dataFolder;
            foreach (var (name, value) in environment) start.Environment[name] = value;
            _process = Process.Start(start);
            _process.ErrorDataReceived += (s, e) => { };
            _process.BeginErrorReadLine();
            Screen = Read();
        }

        public static string NewDataFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "xfng-phone-" + Guid.NewGuid().ToString("N"))).FullName;

        string Read()
        {
            var text = new StringBuilder();
            var buffer = new char[8192];
            while (!text.ToString().EndsWith("\n> "))
            {
                var read = _process.StandardOutput.ReadAsync(buffer, 0, buffer.Length);
                if (!read.Wait(TimeSpan.FromSeconds(150))) throw new TimeoutException(text.ToString());
                if (read.Result == 0) throw new EndOfStreamException(text.ToString());
                text.Append(buffer, 0, read.Result);
            }
            return text.ToString();
        }

        public string Do(string command)
        {
            _process.StandardInput.WriteLine(command);
            return Screen = Read();
        }

        /// <summary>A string of the app's string table (XFormsNextGeneration.Resources).</summary>
        public static string R(string name) => Strings.GetString(name);

        static readonly ResourceManager Strings = new ResourceManager("XFormsNextGeneration.Resources", typeof(XFormsNextGeneration.App).Assembly);

        /// <summary>The numbers the screen gives, in order, to the lines that start with this text, after the line holding the anchor text.</summary>
        public List<int> Numbers(string text, string anchor = null)
        {
            var screen = anchor == null ? Screen : Screen.Substring(Screen.IndexOf(anchor, StringComparison.Ordinal));
            return Regex.Matches(screen, @"^\s*\[(\d+)\] (.*)$", RegexOptions.Multiline)
                .Where(m => m.Groups[2].Value.StartsWith(text)).Select(m => int.Parse(m.Groups[1].Value)).ToList();
        }

        public int Number(string text, string anchor = null) =>
            Numbers(text, anchor).DefaultIfEmpty(0).First() is var n && n > 0 ? n : throw new InvalidOperationException("no [N] " + text + " on the screen:\n" + Screen);

        public string Tap(string text, string anchor = null) => Do("tap " + Number(text, anchor));

        public string Type(string entry, string text) => Do("type " + Number(entry) + " " + text);

        /// <summary>Adds a broker on this machine, without TLS unless asked, on the settings screens (no admin password asked) and comes back to the settings.</summary>
        public void AddBroker(string name, int port, bool tls = false)
        {
            Tap(R("ENTER_SYSTEM_SETTINGS"));
            if (Screen.Contains(R("ENTER_ADMIN_PASSWORD"))) Do(R("NO"));
            Tap("button: " + R("SETTINGS_NETWORK"));
            Tap("button: " + R("ADD"));
            Type("entry \"" + R("ENDPOINT_FRIENDLY_NAME") + "\"", name);
            Type("entry \"" + R("ENDPOINT_SERVER_URL") + "\"", "127.0.0.1");
            Type("entry \"" + R("MONITOR_PORT") + "\"", port.ToString());
            if (!tls) Tap("switch: on");
            Tap("button: " + R("ADD"));
        }

        /// <summary>Types the user name and password on the login page and taps Log In; the session notice is acknowledged.</summary>
        public string LogIn(string user, string password)
        {
            Type("entry \"" + R("EMAIL_PLACE_HOLDER") + "\"", user);
            Type("entry \"" + R("PASSWORD_PLACE_HOLDER") + "\"", password);
            Tap("button: " + R("LOGIN_TEXT"));
            return Screen.Contains(R("SESSION_EXPIRATION_INFO")) ? Do(R("OK")) : Screen;
        }

        /// <summary>On a new data folder: adds the backend stand-in as the broker (its plain or its TLS endpoint) and logs in to it.</summary>
        public string LogIn(Backend backend, string user = "ann@example.com", string password = "ann-pass-1", bool tls = false)
        {
            AddBroker("Local", tls ? backend.TlsPort : backend.Port, tls);
            Do("back");
            Tap("button: " + R("LOG_OUT"));
            return LogIn(user, password);
        }

        /// <summary>A loopback port nothing listens on.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            try { _process.StandardInput.Close(); } catch (IOException) { }
            if (!_process.WaitForExit(20000)) _process.Kill(true);
            _process.Dispose();
        }
    }
}
