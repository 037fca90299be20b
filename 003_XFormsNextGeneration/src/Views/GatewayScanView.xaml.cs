/*
 * Wraps a view model that it creates, binds and hands the scanner control to, forwarding scan
 * results and NFC enabling to it. Appearing drops any BLE connection, keeps the screen awake and
 * starts Bluetooth and QR scanning; disappearing undoes these.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;
using ZXing;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GatewayScanView : ContentPage
    {

        private readonly GatewayScanViewModel reference;

        public GatewayScanView()
        {
            InitializeComponent();
            reference = new GatewayScanViewModel(this.Navigation);
            BindingContext = reference;
            // Must follow InitializeComponent, which creates the XAML-named QRScannerView control.
            reference.QRScannerView = QRScannerView;
        }

        public void Handle_OnScanResult(Result result)
        {
            reference.Handle_OnScanResult(result);
        }

        public void EnableNFCEvents()
        {
            reference.EnableNFCEvents();
        }

        protected override void OnAppearing()
        {
            // Called before scanning starts, so the BLE connection is dropped first.
            BaseViewModel.DisconnectBle();
            Xamarin.Essentials.DeviceDisplay.KeepScreenOn = true;
            base.OnAppearing();
            reference.StartBluetoothScanning();
            reference.StartQRScanning();
        }

        protected override void OnDisappearing()
        {
            // Scanning is stopped here so it does not outlive the page.
            reference.StopBluetoothScanning();
            reference.StopQRAnalyzing();
            Xamarin.Essentials.DeviceDisplay.KeepScreenOn = false;
            base.OnDisappearing();
        }
    }
}
