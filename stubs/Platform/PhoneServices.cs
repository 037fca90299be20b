// A stand-in of the phone platform's own services (what the Android platform project registers with
// DependencyService), written for this project: toasts and sounds are shown as notices on the printed
// screen, permissions are granted, Bluetooth is on, and certificates are saved in the data folder.
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using XFormsNextGeneration.Interfaces;
using XFormsNextGeneration.Models;

namespace Platform
{
    public static class PhoneServices
    {
        public static void Register()
        {
            DependencyService.Register<IShare, XFormsNextGeneration.Droid.Share>();
            DependencyService.Register<IToast, ToastService>();
            DependencyService.Register<IAppPermissions, AppPermissions>();
            DependencyService.Register<IBluetoothStateListener, BluetoothStateListener>();
            DependencyService.Register<IPlatformSoundPlayer, SoundPlayer>();
            DependencyService.Register<ICertificates, Certificates>();
            DependencyService.Register<INordicBleAdaptor, Ble.Radio>();
        }
    }

    public class ToastService : IToast
    {
        public void Show(string message, bool isLong) => Host.Notices.Enqueue("toast: " + message);
    }

    public class AppPermissions : IAppPermissions
    {
        public Task<bool> CheckBluetoothPermissions() => Task.FromResult(true);
        public Task<bool> CheckNfcPermissions() => Task.FromResult(true);
        public Task<bool> CheckCameraPermissions() => Task.FromResult(true);
    }

    /// <summary>The adapter is on; turning it on tells the app as Android's state broadcast does.</summary>
    public class BluetoothStateListener : IBluetoothStateListener
    {
        public bool IsEnabled => true;
        public void Enable() => MessagingCenter.Send<IBluetoothStateListener>(this, "StateChangedOn");
    }

    public class SoundPlayer : IPlatformSoundPlayer
    {
        public void PlaySound(int samplingRate, byte[] pcm16) => Host.Notices.Enqueue("sound: " + pcm16.Length * 500 / samplingRate + " ms");
    }

    /// <summary>Saves a certificate to install as a file under certificates/ in the data folder.</summary>
    public class Certificates : ICertificates
    {
        public bool SaveCertificate(CertificateMimeType type, byte[] certificate)
        {
            var folder = Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "certificates")).FullName;
            File.WriteAllBytes(Path.Combine(folder, type + ".crt"), certificate);
            Host.Notices.Enqueue("certificate saved: " + type);
            return true;
        }
    }
}
