// A stand-in of the phone platform (Xamarin.Forms' Android platform layer), written for this project:
// it gives Xamarin.Forms its platform services on this machine, with one UI thread, the Android
// runtime platform name, system styles and Application.Properties kept in a file.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Platform
{
    /// <summary>The one UI thread: runs posted work, BeginInvokeOnMainThread and timer callbacks in turn.</summary>
    public sealed class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        readonly Thread _thread;
        volatile bool _busy;
        long _lastWork = Environment.TickCount64;

        public Action<Exception> Crashed;
        public Action AfterEach;

        public UiThread()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        public override void Post(SendOrPostCallback d, object state) => _queue.Add(() => d(state));

        public override SynchronizationContext CreateCopy() => this;

        public void Invoke(Action action)
        {
            if (IsCurrent) { action(); return; }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            _queue.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(error);
        }

        public T Invoke<T>(Func<T> func)
        {
            T result = default;
            Invoke(() => { result = func(); });
            return result;
        }

        /// <summary>True when nothing is queued or running and nothing ran for the last ms milliseconds.</summary>
        public bool Idle(int ms) => _queue.Count == 0 && !_busy && Environment.TickCount64 - Interlocked.Read(ref _lastWork) >= ms;

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                _busy = true;
                // An exception from posted work goes to Crashed and the loop keeps taking work,
                // whereas on Android an exception left unhandled on the main thread ends the app.
                try { action(); AfterEach?.Invoke(); }
                catch (Exception e) { Crashed?.Invoke(e); }
                finally { _busy = false; Interlocked.Exchange(ref _lastWork, Environment.TickCount64); }
            }
        }
    }

    /// <summary>Device.PlatformServices of an Android phone on this machine.</summary>
    public class PhonePlatformServices : IPlatformServices
    {
        readonly UiThread _ui;

        public PhonePlatformServices(UiThread ui) { _ui = ui; }

        public bool IsInvokeRequired => !_ui.IsCurrent;
        /// <summary>
        /// The theme is fixed at Light, whereas on Android it follows the system's dark mode
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => _ui.Post(_ => action(), null);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _ui.Post(__ =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                else timer.Dispose();
            }, null));
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public Ticker CreateTicker() => new UiTicker(_ui);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
            NamedSize.Header => 96, NamedSize.Title => 24, NamedSize.Subtitle => 16, NamedSize.Caption => 12,
            _ => 14,
        };

        /// <summary>
        /// Every name gives Color.Default here, whereas Android's platform services look named
        /// platform colors up and return real colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using var client = new HttpClient();
            var response = await client.GetAsync(uri, cancellationToken);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync() : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage();

        /// <summary>
        /// The address is only written to standard error, whereas Android starts an activity that
        /// opens it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.Error.WriteLine("(the phone opens " + uri + ")");

        public void QuitApplication() => Environment.Exit(0);

        // Nothing is drawn: a view asks for the size its text would take at 8 x 16 per character.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as InputView)?.Text ?? string.Empty;
            return new SizeRequest(new Size(Math.Min(widthConstraint, 8 * text.Length), 16));
        }
    }

    /// <summary>Screen metrics of a 1080 x 1920 phone at 2.625 pixels per unit.</summary>
    public class PhoneDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);
        public override double ScalingFactor => 2.625;
    }

    /// <summary>The animation clock: signals every 16 ms on the UI thread while animations run.</summary>
    public class UiTicker : Ticker
    {
        readonly UiThread _ui;
        Timer _timer;
        public UiTicker(UiThread ui) { _ui = ui; }
        protected override void EnableTimer() => _timer = new Timer(_ => _ui.Post(__ => SendSignals(), null), null, 16, 16);
        protected override void DisableTimer() { _timer?.Dispose(); _timer = null; }
    }

    /// <summary>The system styles: the app uses none of Device.Styles, so none are given.</summary>
    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>Keeps Application.Properties in PropertyStore.forms in the data folder, as Android does.</summary>
    public class PropertiesFile : IDeserializer
    {
        static string Path => System.IO.Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "PropertyStore.forms");
        static DataContractSerializer Serializer => new DataContractSerializer(typeof(Dictionary<string, object>));

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = null;
            if (File.Exists(Path))
            {
                using var stream = File.OpenRead(Path);
                try { properties = (IDictionary<string, object>)Serializer.ReadObject(stream); }
                catch (SerializationException) { }
            }
            return Task.FromResult(properties ?? new Dictionary<string, object>());
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var stream = File.Create(Path))
                Serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }

    /// <summary>The application's isolated storage: the data folder.</summary>
    public class FolderStorage : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, path);
        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.None);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
