/*
 * Drives a gateway-picking page that finds gateways by Bluetooth LE scan, QR code or NFC tag, then
 * connects to the chosen one. A Bluetooth scan fills Devices from discovery events, and a timer
 * drops entries that stop advertising. QR results and NFC tags each resolve to a device that is
 * handed to ConnectToGateway. CurrentScanType decides which view is visible and what the bound
 * text, colour and progress properties return, so most setters end by raising PropertyChanged for
 * those derived properties. Connecting wraps the shared BLEGateway in a new GatewayCommunications,
 * and the first status or error event either pushes ScannedGatewayView or resets the page and
 * restarts scanning.
 */
using NextGenerationDataService;
using Plugin.NFC;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;
using LayoutOptions = Xamarin.Forms.LayoutOptions;
using DeviceInfo = XFormsNextGeneration.Models.DeviceInfo;
using System.Collections.Generic;
using ZXing.Mobile;
using Xamarin.Essentials;
using ZXing;
using static XFormsNextGeneration.Models.BLEBase;


namespace XFormsNextGeneration.ViewModels
{
    /// <summary>
    /// View model for the gateway scan page; it owns the BLEGateway used for scanning and publishes
    /// it through Globals.CurrentBle until a connection replaces it with a GatewayCommunications
    /// wrapper.
    /// </summary>
    internal class GatewayScanViewModel : BaseViewModel
    {
        /// <summary>
        /// Set while EstablishBrokerConnectionAsync is pending and cleared by whichever of the
        /// status or error handlers fires first; exposed through IsConnectingToGateway.
        /// </summary>
        bool _connecting = false;
        ZXingScannerView zxing;
        /// <summary>
        /// Resolution chosen by SelectLowestResolutionMatchingDisplayAspectRatio; while it is null,
        /// UpdateZXingScale does nothing.
        /// </summary>
        CameraResolution _cameraResolution;
        /// <summary>
        /// Period of _refreshGWListTimer, so TimeToCheckForLooseGWs sweeps the list every 10
        /// seconds.
        /// </summary>
        const int OLD_DEVICES_INTERVAL_MS = 10000;
        /// <summary>
        /// Each DebugInfo assignment adds this to ConnectionProgress; after ConnectToGateway resets
        /// it to 0, six more messages bring the bar to 1.0.
        /// </summary>
        const double CONNECTION_PROGRESS_STEP = 1.0 / 6.0;

        /// <summary>
        /// Grid supplied by the page; StartQRScanning adds the ZXing view to it on first use, so it
        /// must be set before QR mode starts the scanner.
        /// </summary>
        public Grid QRScannerView;

        /// <summary>
        /// Peripheral that the gateway status handler builds GatewayState from; set by the
        /// SelectedGateway setter and by a successful QR match.
        /// </summary>
        DeviceInfo deviceToConnectTo;

        /// <summary>
        /// Result of the last camera permission check; StartQRScanning does nothing while it is
        /// false.
        /// </summary>
        bool _hasAwaitedCameraPermissions = false;

        public BLEGateway _bleGateway;
        GatewayCommunications _gatewayCommunications;

        public ObservableCollection<GatewayInfo> Devices { get; } = new ObservableCollection<GatewayInfo>();
        private GatewayInfo _selectedGateway;
        /// <summary>
        /// True once NFC listening has been started on Android or iOS; guards EnableNFCEvents
        /// against attaching the message handler twice.
        /// </summary>
        bool eventsEnabled;
        Command _viewQR;
        Command _viewNFC;
        Command _viewBluetooth;
        string _debugInfo;
        /// <summary>
        /// Set when a QR code matches no discovered gateway, so InstructionText shows the
        /// not-in-range message; cleared on the next scan result or mode change.
        /// </summary>
        bool _shouldShowNoGWInRange = false;
        private INFC _nfc = CrossNFC.Current;


        bool _qrScanVisible;
        bool _bluetoothScanVisible;
        bool _isBluetoothScanningActive;


        /// <summary>
        /// Dot count from 0 to 3 shown by ScanningProgress while Bluetooth scanning runs.
        /// </summary>
        private int _scanningProgressPeriods = 0;
        private System.Timers.Timer _scanningProgressTimer;

        /// <summary>
        /// Sweep timer created once in the constructor, then stopped and restarted together with
        /// Bluetooth scanning mode.
        /// </summary>
        readonly System.Timers.Timer _refreshGWListTimer;

        /// <summary>
        /// Discovery debug lines already logged, so repeated adverts from one device are logged
        /// once per scan; cleared whenever scanning starts.
        /// </summary>
        List<string> _scannedList = new List<string>();

        /// <summary>
        /// Guards StartBluetoothScanning and StopBluetoothScanning so each runs its setup or
        /// teardown once per scanning session.
        /// </summary>
        bool _isInBluetoothScanningMode = false;

        ScanType _currentScanType;

        public enum ScanType
        {
            QR,
            NFC,
            Bluetooth
        }

        /// <summary>
        /// Marks only the entry that is reference-equal to SelectedGateway; with a null selection
        /// every entry is cleared.
        /// </summary>
        private void UpdateGatewaySelectionState()
        {
            foreach (var device in Devices)
            {
                device.IsSelected = device == SelectedGateway;
            }
        }

        public GatewayInfo SelectedGateway
        {
            get => _selectedGateway;
            // A non-null value records its peripheral as the connection target, flags it as
            // connecting and starts ConnectToGateway without awaiting it, so the setter returns
            // while the connection runs. Null only clears the target and the selection marks,
            // which is how ResetGatewayUIState deselects without connecting.
            set
            {
                _selectedGateway = value;

                if (_selectedGateway != null)
                    deviceToConnectTo = _selectedGateway.Peripheral;
                else
                    deviceToConnectTo = null;

                if (_selectedGateway != null)
                {
                    _selectedGateway.IsConnecting = true;
                    ConnectToGateway(_selectedGateway);
                }
                UpdateGatewaySelectionState();
                OnPropertyChanged(nameof(SelectedGateway));
            }
        }
        public GatewayScanViewModel(INavigation navigation)
        {
            _navigation = navigation;

            // The scanner logs through CommsLog; the same instance is later wrapped by
            // GatewayCommunications when connecting.
            _bleGateway = new BLEGateway(new BLEBase.DebugLog(CommsLog)); 

            Globals.CurrentBle = _bleGateway;

            // Starting in Bluetooth mode only shows the BLE list; scanning itself begins when
            // StartBluetoothScanning is called.
            CurrentScanType = ScanType.Bluetooth;

            // Hooks each gateway added to Devices so that changes to its IsConnecting refresh the
            // activity indicator and the instruction text.
            Devices.CollectionChanged += DevicesCollectionChanged;

            _refreshGWListTimer = new System.Timers.Timer();
            _refreshGWListTimer.Elapsed += TimeToCheckForLooseGWs;
            _refreshGWListTimer.Interval = OLD_DEVICES_INTERVAL_MS;
            // The sweep timer starts enabled here, before any scan; the Bluetooth scanning methods
            // stop and restart it later.
            _refreshGWListTimer.Enabled = true;

            // On each appearance the progress handler is attached to the current
            // GatewayCommunications, if one has been created.
            ThisPage().Appearing += GatewayScanViewModel_Appearing;
            ThisPage().Disappearing += GatewayScanViewModel_Disappearing;
        }

        private void GatewayScanViewModel_Appearing(object sender, EventArgs e)
        {
            AddInGatewayCommsEventHandlers();
        }

        private void AddInGatewayCommsEventHandlers()
        {
            if (_gatewayCommunications != null)
                _gatewayCommunications.RaiseProgressEvent += ProgressInfoReceived;
        }

        private void GatewayScanViewModel_Disappearing(object sender, EventArgs e)
        {
        }

        ScanType CurrentScanType
        {
            get => _currentScanType;
            // Switching mode clears the not-in-range message. Bluetooth and QR each show their own
            // view and hide the other, while NFC leaves both visibilities as they were. The
            // colour, text, progress and indicator properties are re-announced because their
            // getters read this value.
            set
            {
                _currentScanType = value;
                _shouldShowNoGWInRange = false;

                switch (_currentScanType)
                {
                    case ScanType.Bluetooth:
                        BluetoothScanVisible = true;
                        QRScanVisible = false;
                        break;
                    case ScanType.QR:
                        BluetoothScanVisible = false;
                        QRScanVisible = true;
                        break;
                }

                UpdateButtonColours();
                OnPropertyChanged(nameof(InstructionText));
                OnPropertyChanged(nameof(ScanningProgress));
                OnPropertyChanged(nameof(ActivityIndicatorShouldRun));
            }
        }

        public bool QRScanVisible
        {
            get => _qrScanVisible;
            set
            {
                _qrScanVisible = value;
                OnPropertyChanged(nameof(QRScanVisible));
            }
        }

        /// <summary>
        /// True only in QR mode while any listed gateway is connecting, such as one reached through
        /// a scanned code.
        /// </summary>
        public bool QrIsConnecting
        {
            get
            {
                var qrType = CurrentScanType == ScanType.QR;
                var anyConnecting = Devices.Any(d => d.IsConnecting);

                return qrType && anyConnecting;
            }
        }
        public bool BluetoothScanVisible
        {
            get => _bluetoothScanVisible;
            set
            {
                _bluetoothScanVisible = value;
                OnPropertyChanged(nameof(BluetoothScanVisible));
            }
        }

        /// <summary>
        /// The getter picks the active or inactive resource colour from CurrentScanType. The setter
        /// discards its value and only raises PropertyChanged, so bindings re-read the getter; the
        /// other three colour properties work the same way.
        /// </summary>
        public Color TextColorBluetooth
        {
            get => CurrentScanType switch
            {
                ScanType.Bluetooth => (Color)Application.Current.Resources["PinterestButtonTextColorActive"],
                _ => (Color)Application.Current.Resources["PinterestButtonTextColorInactive"],
            };

            set => OnPropertyChanged(nameof(TextColorBluetooth));
        }

        public Color BackgroundColorBluetooth
        {
            get => CurrentScanType switch
            {
                ScanType.Bluetooth => (Color)Application.Current.Resources["PinterestButtonBackgroundColorActive"],
                _ => (Color)Application.Current.Resources["PinterestButtonBackgroundColorInactive"],
            };

            set => OnPropertyChanged(nameof(BackgroundColorBluetooth));
        }

        public Color TextColorQR
        {
            get => CurrentScanType switch
            {
                ScanType.QR => (Color)Application.Current.Resources["PinterestButtonTextColorActive"],
                _ => (Color)Application.Current.Resources["PinterestButtonTextColorInactive"],
            };

            set => OnPropertyChanged(nameof(TextColorQR));
        }

        public Color BackgroundColorQR
        {
            get => CurrentScanType switch
            {
                ScanType.QR => (Color)Application.Current.Resources["PinterestButtonBackgroundColorActive"],
                _ => (Color)Application.Current.Resources["PinterestButtonBackgroundColorInactive"],
            };

            set => OnPropertyChanged(nameof(BackgroundColorQR));
        }

        bool IsBluetoothScanningActive
        {
            get => _isBluetoothScanningActive;
            set
            {
                _isBluetoothScanningActive = value;
                OnPropertyChanged(nameof(IsBluetoothScanningActive));
                // Also announces ActivityIndicatorShouldRun so bindings re-evaluate it when
                // scanning starts or stops.
                OnPropertyChanged(nameof(ActivityIndicatorShouldRun));
            }
        }
        

        /// <summary>
        /// Only QR mode with a connecting gateway runs the indicator; Bluetooth mode shows the
        /// ScanningProgress dots instead, and NFC never shows it.
        /// </summary>
        public bool ActivityIndicatorShouldRun
        {
            get => CurrentScanType switch
            {
                ScanType.NFC => false,
                ScanType.QR => Devices.Any(t => t.IsConnecting),
                _ => false
            };
        }

        /// <summary>
        /// In Bluetooth mode the dots cycle through '', '.', '..', '...' from
        /// _scanningProgressPeriods and vanish while any gateway is connecting; the other modes
        /// show nothing.
        /// </summary>
        public string ScanningProgress
        {
            get => CurrentScanType switch
            {
                ScanType.QR => "",
                ScanType.Bluetooth =>
                     Devices.Any(t => t.IsConnecting)
                     ? "" : new string('.', _scanningProgressPeriods),
                _ => "",
            };
        }

        public string InstructionText
        {
            get
            {
                // In QR mode the not-in-range message takes priority over the connecting message,
                // which takes priority over the plain QR instruction; Bluetooth always shows its
                // instruction, and NFC shows an empty string.
                switch (CurrentScanType)
                {
                    case ScanType.QR:
                        if (_shouldShowNoGWInRange)
                            return Resources.SCAN_GATEWAY_NO_GW_IN_RANGE;
                        else if (Devices.Any(t => t.IsConnecting))
                            return Resources.SCAN_GATEWAY_INSTRUCTION_CONNECTING;
                        else
                            return Resources.SCAN_GATEWAY_INSTRUCTION_QR;
                    case ScanType.Bluetooth:
                        return Resources.SCAN_GATEWAY_INSTRUCTION_BLE;
                    default:
                        return "";
                }
            }
        }

        public string DebugInfo
        {
            get => _debugInfo;
            // Each assignment logs the text and then advances ConnectionProgress by one sixth, so
            // status messages also act as progress ticks, even outside a connection; the value is
            // not capped here.
            internal set
            {
                _debugInfo = value;
                Globals.Logger?.Add(value);
                OnPropertyChanged(nameof(DebugInfo));
                ConnectionProgress += CONNECTION_PROGRESS_STEP;
                OnPropertyChanged(nameof(ConnectionProgress));
            }
        }

        public bool IsConnectingToGateway { get => _connecting; }

        /// <summary>
        /// Reset to 0 in ConnectToGateway and advanced by DebugInfo; code that sets it must raise
        /// PropertyChanged itself.
        /// </summary>
        public double ConnectionProgress { get; set; }

        public Command ViewBluetooth
        {
            get
            {
                // Created on first read; it can run only while IsBusy is false, and
                // SetControlIsBusy re-checks that condition.
                _viewBluetooth = _viewBluetooth ??
                    new Command(() => { SwitchToBluetooth(); }, () => !IsBusy);
                return _viewBluetooth;
            }
        }

        public Command ViewQR
        {
            get
            {
                _viewQR = _viewQR ?? new Command(() => { SwitchToQR(); }, () => !IsBusy);
                return _viewQR;
            }
        }
        public Command ViewNFC
        { 
            get
            {
                // Unlike the Bluetooth and QR commands, this one is not refreshed by
                // SetControlIsBusy.
                _viewNFC = _viewNFC ?? new Command(() => { SwitchToNFC(); }, () => !IsBusy);
                return _viewNFC;
            }
        }

        /// <summary>
        /// Changes to QR mode, then asks IAppPermissions for camera access on the main thread. If
        /// access is granted the scanner starts; if it is refused the page falls back to Bluetooth
        /// mode. Bluetooth scanning is not stopped, so Devices keeps filling and
        /// Handle_OnScanResult can match codes against it. With no IAppPermissions registered, the
        /// mode changes but no scanner starts.
        /// </summary>
        void SwitchToQR()
        {
            if (CurrentScanType == ScanType.QR)
                return;

            CurrentScanType = ScanType.QR;

            var permissions = DependencyService.Get<IAppPermissions>();
            if (permissions != null)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    _hasAwaitedCameraPermissions = await permissions.CheckCameraPermissions();

                    if (_hasAwaitedCameraPermissions == true)
                        StartQRScanning();
                    else
                        SwitchToBluetooth();
                });
            }
        }

        /// <summary>
        /// Pauses camera analysis but keeps the ZXing view for reuse, then restarts the BLE scan
        /// without awaiting the returned task.
        /// </summary>
        void SwitchToBluetooth()
        {
            if (CurrentScanType == ScanType.Bluetooth)
                return;

            CurrentScanType = ScanType.Bluetooth;

            StopQRAnalyzing();
            StartBluetoothScanning();
        }
        
        /// <summary>
        /// NFC mode only starts tag listening; a tag read later triggers a targeted BLE scan in
        /// OnNfcMessageReceived.
        /// </summary>
        void SwitchToNFC()
        {
            if (CurrentScanType == ScanType.NFC)
                return;

            CurrentScanType = ScanType.NFC;
            EnableNFCEvents();        
        }

        private void ScanningProgressTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Timer callbacks arrive on a pool thread, so the counter update and its notification
            // run on the main thread; each 750 ms tick steps the count 0, 1, 2, 3, 0.
            Device.BeginInvokeOnMainThread(() =>
            {
                _scanningProgressPeriods = (_scanningProgressPeriods + 1) % 4;
                OnPropertyChanged(nameof(ScanningProgress));
            });
        }

        public async Task StartBluetoothScanning()
        {
            // Returns at once if a scanning session is already open. Otherwise it subscribes to
            // Bluetooth turning on, so the scan also starts by itself when the radio is
            // re-enabled.
            if (_isInBluetoothScanningMode)
                return;
            
            // Need to do this just in case Bluetooth is turned off during a QR code scan
            MessagingCenter.Subscribe<IBluetoothStateListener>(this, "StateChangedOn",
                 d => StartBluetoothScanningHelper());

            // On Android a disabled radio prompts the user. Accepting calls Enable, and the scan
            // then starts from the StateChangedOn message rather than here; declining starts
            // nothing.
            if (Device.RuntimePlatform == Device.Android)
            {
                var bluetoothListener = DependencyService.Get<IBluetoothStateListener>();

                if (!bluetoothListener.IsEnabled) 
                {
                    if(await Application.Current.MainPage.DisplayAlert(Resources.BLUETOOH_DISABLED, Resources.ENABLE_BLUETOOTH, Resources.ENABLE, Resources.CANCEL))
                    {
                        bluetoothListener.Enable();
                        // Assuming we are Android, we will get the message that it has been turned on
                        // and subnsequently get the scan going
                    }
                }
                else
                    StartBluetoothScanningHelper();
            }
            else
                StartBluetoothScanningHelper();

            // Set even when the scan is waiting for the radio, so a later StopBluetoothScanning
            // still removes the message subscription.
            _isInBluetoothScanningMode = true;
        }

        /// <summary>
        /// Starts the 750 ms dot timer and empties Devices and the logged-line list. It then
        /// attaches the discovery and finish handlers, restarts the sweep timer and runs
        /// ScanForDevices on a pool thread without awaiting it. Each call creates a new dot timer.
        /// </summary>
        private void StartBluetoothScanningHelper()
        {
            DebugInfo = "Scanning started";
            _scanningProgressTimer = new System.Timers.Timer(750);
            _scanningProgressTimer.Elapsed += ScanningProgressTimerElapsed;
            _scanningProgressTimer.AutoReset = true;
            _scanningProgressTimer.Start();
            IsBluetoothScanningActive = true;

            Devices.Clear();

            _scannedList.Clear();
            _bleGateway.DeviceDiscoveredEvent += Bluetooth_DeviceDiscoveredEvent;
            _bleGateway.ScanningFinished += Bluetooth_ScanningFinished;
            _refreshGWListTimer.Start();

             Task.Run(async () => {
                await _bleGateway.ScanForDevices();
            });
        }

        /// <summary>
        /// Undoes StartBluetoothScanningHelper: message subscription, dot timer, scanner, event
        /// handlers and sweep timer. Any exception is reported through DebugInfo instead of being
        /// thrown, and in that case the mode flag stays set.
        /// </summary>
        public void StopBluetoothScanning()
        {
            try
            {
                if(!_isInBluetoothScanningMode)
                    return;

                MessagingCenter.Unsubscribe<IBluetoothStateListener>(this, "StateChangedOn");

                _scanningProgressPeriods = 0;
                _scanningProgressTimer.Stop();
                OnPropertyChanged(nameof(ScanningProgress));

                DebugInfo = "Scanning finished";
                IsBluetoothScanningActive = false;
                _bleGateway.CancelScan();
                _bleGateway.ScanningFinished -= Bluetooth_ScanningFinished;
                _bleGateway.DeviceDiscoveredEvent -= Bluetooth_DeviceDiscoveredEvent;
                
                _refreshGWListTimer.Stop();

                _isInBluetoothScanningMode = false;
            }
            catch(Exception e)
            {
                DebugInfo = "Exception stopping BLE scanning: " + e.Message;
            }
        }

        /// <summary>
        /// Runs only in QR mode after camera permission was granted. Scanner setup is delayed by a
        /// 250 ms one-shot timer. The first call builds the ZXing view and adds it to
        /// QRScannerView; later calls only resume analysis on the existing view.
        /// </summary>
        public void StartQRScanning()
        {
            if (CurrentScanType != ScanType.QR)
                return;

            if(!_hasAwaitedCameraPermissions)
                return;

            // Give the QR scanner a little time to start up if we
            // need to get permissions asynchronously first. This is
            // a bit of a hack - surely there is a way to wait for something
            // to declare itself "ready" to start work?

            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Elapsed += (sender1, e1) =>
            {
                // Disposing the timer inside its first Elapsed stops it from firing again, so this
                // body runs once.
                timer.Dispose();
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (zxing != null)
                    {
                        zxing.IsAnalyzing = true;
                    }
                    else
                    {
                        zxing = new ZXingScannerView
                        {
                            HorizontalOptions = LayoutOptions.Fill,
                            VerticalOptions = LayoutOptions.Fill,
                            IsScanning = true,
                            IsAnalyzing = true
                        };

                        // Only QR codes are decoded, and the resolution selector reports its
                        // choice back so UpdateZXingScale can fit the preview.
                        var options = new MobileBarcodeScanningOptions
                        {
                            PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE },
                            CameraResolutionSelector = SelectLowestResolutionMatchingDisplayAspectRatio,
                            DelayBetweenAnalyzingFrames = 5,
                            DelayBetweenContinuousScans = 5
                        };
                        zxing.Options = options;
                        zxing.OnScanResult += Handle_OnScanResult;
                        // The preview is rescaled on every size change, because UpdateZXingScale
                        // reads the view's current width and height.
                        zxing.SizeChanged += (object sender, EventArgs e) =>
                        {
                            UpdateZXingScale();
                        };

                        QRScannerView.Children.Add(zxing);
                    }
                });
            };
            timer.Interval = 250;
            timer.Enabled = true;

            QRScanVisible = true;
        }

        public void StopQRAnalyzing()
        {
            if (zxing != null)
                zxing.IsAnalyzing = false;
        }

        void UpdateButtonColours()
        {
            // Each assignment only triggers PropertyChanged for that colour property; the setters
            // discard the Accent value itself.
            TextColorBluetooth = Color.Accent;
            TextColorQR = Color.Accent;

            BackgroundColorBluetooth = Color.Accent;
            BackgroundColorQR = Color.Accent;
        }

        private void Bluetooth_ScanningFinished(object sender, EventArgs e)
        {
            // The scan ending only clears the active flag; the list, timers and handlers stay
            // until StopBluetoothScanning.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBluetoothScanningActive = false;
            });
        }

        private void TimeToCheckForLooseGWs(System.Object source, System.Timers.ElapsedEventArgs e)
        {
            // Iterates over a copy so entries can be removed during the loop, and removes each
            // entry whose NotSeen is true. A not-seen entry that is connecting ends the whole
            // sweep, leaving any later entries for the next tick.
            Device.BeginInvokeOnMainThread(() =>
            {
                foreach (var d in Devices.ToList())
                {
                    if (d.NotSeen())
                    {
                        if (d.IsConnecting)
                            return;

                        DebugInfo = String.Format("Removing GW, not seen for > {0} sec", 20);
                        Devices.Remove(d);
                    }
                }
            });
        }



        private void Bluetooth_DeviceDiscoveredEvent(object sender, DeviceDiscoveredEventArgs e)
        {
            // Discovery events arrive off the UI thread, so all handling runs on the main thread
            // and Devices is only changed there.
            Device.BeginInvokeOnMainThread(() =>
            {
                foreach (var d in Devices)
                {
                    // A known DeviceId only refreshes its last-seen time and RSSI, so each
                    // peripheral appears once in Devices.
                    if (e.Peripheral.DeviceId.Equals(d.Peripheral.DeviceId))
                    {
                        d.JustSeen();
                        d.AddRSSIValue(e.Peripheral.Rssi);
                        return;
                    }
                }

                DeviceInfo di = e.Peripheral;

                // This generates a lot of debug messages... Enable on Android only until we vet a change to fix it
                if (Device.RuntimePlatform == Device.Android)
                {
                    string newLine = $"Discovered device: {(String.IsNullOrEmpty(di.Name) ? String.Empty : String.Format("{0} ", di.Name))}[{MacAddressUtils.MacAddressAsString(di.DeviceId, true)}]";
                    // On Android, each distinct line is logged once per scan through _scannedList.
                    if (!_scannedList.Contains(newLine))
                    {
                        DebugInfo = newLine;
                        _scannedList.Add(newLine);
                    }
                }
                var advert = BLEBase.DefaultAdvert(di);

                // Adverts that yield no default advert are logged as errors and dropped without
                // being listed.
                if (advert == null)
                {
                    Globals.Logger.Add(LogFile.Error, "Device.DefaultAdvert is null");
                    return;
                }

                di.HardwareId = MacAddressUtils.GuidFromMacAddress(advert.HardwareId);


                // Only NG gateway adverts are listed. A gateway advert that is not a GatewayAdvert
                // is still listed, with no route gateway and as uncommissioned.
                if (advert.DeviceType == BaseAdvert.CalnoraBleDeviceType.NG_Gateway)
                {
                    bool isCommissioned = false;
                    NGGateway gw = null;
                    if (advert is GatewayAdvert gwAdvert)
                    {
                        // Route matching is first by hardware ID; if nothing matches, or the match
                        // has a different virtual ID, it retries by virtual ID, and a virtual-ID
                        // match carrying another non-empty UID is discarded. Example: an advert
                        // with hardware A and virtual 7, and a route gateway with UID A and
                        // virtual 5, falls through to virtual 7. That gateway's UID B differs from
                        // A, so gw ends null; had its UID been empty, it would have been kept.
                        gw = Globals.Route?.Gateways.FirstOrDefault(gw => MacAddressUtils.MatchingUid(gw.GatewayUID, advert.HardwareId));

                        if ((gw == null) || (gw.Configuration.VirtualID != gwAdvert.VirtualID))
                        {
                            gw = Globals.Route?.FindGatewayByVirtualId(gwAdvert.VirtualID);
                        }
                        if (gw != null && !String.IsNullOrEmpty(gw.GatewayUID))
                        {
                            if (!MacAddressUtils.MatchingUid(gw.GatewayUID, advert.HardwareId))
                            {
                                gw = null;
                            }
                        }

                        isCommissioned = gwAdvert.IsCommissioned();

                        DebugInfo = $"Gateway: manufacturer ID {di.ManufacturerId()}" +
                          $" hardware ID {MacAddressUtils.MacAddressAsString(gwAdvert.HardwareId, false)}" +
                          $" BLE address {MacAddressUtils.MacAddressAsString(e.Peripheral.DeviceId, false)}" +
                          $" virtual ID {gwAdvert.VirtualID}, status [{gwAdvert.StatusSummary().Replace(Environment.NewLine, "/")}]";

                            if (gw != null)
                        {
                            // The message name itself carries the route ID and hardware MAC joined
                            // by a dash, so only subscribers registered for that exact key receive
                            // it.
                            var messageAndKey = $"{gw.ID}-{MacAddressUtils.MacAddressAsString(gwAdvert.HardwareId, false)}";
                            DebugInfo = "Sending message: " + messageAndKey;
                            MessagingCenter.Send<GatewayScanViewModel>(this, messageAndKey);
                            
                        }
                    }

                    // The route gateway and commissioned flag travel with the entry;
                    // ConnectToGateway uses them to refuse commissioned gateways missing from the
                    // route.
                    this.Devices.Add(new GatewayInfo(di, gw, isCommissioned));
                }
            });
        }

        public void Handle_OnScanResult(ZXing.Result result)
        {
            // Scan results arrive from the camera side, and all handling runs on the main thread.
            // An unparseable code pauses analysis while the error alert is open and resumes it
            // afterwards. A valid code is matched by address against the gateways already found by
            // the BLE scan.
            Device.BeginInvokeOnMainThread(() =>
            {
                _shouldShowNoGWInRange = false;
                String qrCode = QRParser.Parse(result.Text);

                if (qrCode == null)
                {
                    zxing.IsAnalyzing = false;

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.DisplayAlert(Resources.ERROR, Resources.INVALID_QR_CODE, Resources.CLOSE);
                        zxing.IsAnalyzing = true;
                    });
                    return;
                }

                // Let the user know we've picked up the code
                SoundPlayer.PlaySound(440.0, 250);

                GatewayInfo found = FindGatewayInfoInList(qrCode);

                // A valid code with no BLE match keeps the camera analysing and switches the
                // instruction to the not-in-range message, so the user can rescan once the gateway
                // has been discovered.
                if (found == null)
                {
                    DebugInfo = "QR scan result but no matching gateway found yet in BLE scan!";
                    _shouldShowNoGWInRange = true;
                    OnPropertyChanged(nameof(InstructionText));
                    return;
                }

                // Another read of the same code while its connection runs is ignored.
                if (found.IsConnecting)
                {
                    DebugInfo = "Already trying to connect to this gateway...";
                    return;
                }

                // Set before connecting because the status handler builds GatewayState from
                // deviceToConnectTo.
                deviceToConnectTo = found.Peripheral;

                StopQRAnalyzing();
                QRScanVisible = false;

                found.IsConnecting = true;
                OnPropertyChanged(nameof(QrIsConnecting));
                ConnectToGateway(found);
            });
        }

        /// <summary>
        /// Linear search by Address; returns the first match, or null when none matches.
        /// </summary>
        private GatewayInfo FindGatewayInfoInList(String macAddress)
        {
            foreach (var d in Devices)
                if (d.Address == macAddress)
                    return d;
            return null;
        }

        private DeviceInfo FindDeviceInfoInList(String macAddress)
        {
            foreach (GatewayInfo d in Devices)
                if (d.Address == macAddress)
                    return d.Peripheral;
            return null;
        }

        /// <summary>
        /// Returns true only when listening starts on Android or iOS. If NFC is already enabled
        /// here, unsupported, unavailable or switched off, it returns false, and the last three
        /// cases write the reason to DebugInfo. On other platforms the handler is attached and
        /// listening starts, but the flag stays false.
        /// </summary>
        public bool EnableNFCEvents()
        {
            if (!eventsEnabled)
            {
                if (CrossNFC.IsSupported)
                {
                    if (_nfc.IsAvailable && _nfc.IsEnabled)
                    {
                        _nfc.OnMessageReceived += OnNfcMessageReceived;
                        _nfc.StartListening();
                        DebugInfo = String.Format("NFC started listening: tag writing supported? {0}", _nfc.IsWritingTagSupported);
                        switch (Device.RuntimePlatform)
                        {
                            case Device.Android:
                                eventsEnabled = true;
                                return true;
                            case Device.iOS:
                                eventsEnabled = true;
                                return true;
                        }
                    }
                    else
                        DebugInfo = (!_nfc.IsAvailable) ? "NFC scanning is not available" : "NFC scanning is not enabled";
                }
                else
                    DebugInfo = "NFC scanning is not supported";
            }
            return false;
        }

        private void OnNfcMessageReceived(ITagInfo iTagInfo)
        {
            // An empty tag only clears eventsEnabled. Otherwise the tag's address starts a
            // single-device BLE scan, and DeviceDiscoveredEvent handles its first discovery; any
            // exception from parsing or scanning is reported through DebugInfo.
            DebugInfo = String.Format("NFC Message Received - S/N {0}: Empty? {1}", iTagInfo.SerialNumber, iTagInfo.IsEmpty);

            if (iTagInfo.IsEmpty)
            {
                eventsEnabled = false;
                return;
            }

            try
            {
                CurrentScanType = ScanType.NFC;

                UpdateButtonColours();

                var networkObjectId = SensorNdef.FindAddress(iTagInfo);
                DebugInfo = String.Format("MAC Address read from NFC: {0}", networkObjectId);

                // Directly scan for the MAC address read by NFC.
                _bleGateway.DeviceDiscoveredEvent += DeviceDiscoveredEvent;

                _bleGateway.ScanForDevice(networkObjectId);
            }
            catch (Exception ex)
            {
                DebugInfo = String.Format("Error processing tag: {0}", ex.Message);
            }
        }

        private void DeviceDiscoveredEvent(object sender, DeviceDiscoveredEventArgs e)
        {
            // Detaches itself first, so only one discovery per tag is acted on. The device is
            // wrapped with no route gateway and as uncommissioned, which lets it pass
            // ConnectToGateway's commissioned check.
            _bleGateway.DeviceDiscoveredEvent -= DeviceDiscoveredEvent;

            Device.BeginInvokeOnMainThread(() =>
            {
                // Default advert will fill in the beacon advert from the company data field.
                DeviceInfo di = e.Peripheral;
                di.Advert = DefaultAdvert(di);

                // Display this information on the period screen so it disappears when other activities
                // begin (e.g. the connection to the gateway), otherwise the information just hides
                // which cold be confusing to the user.
                DebugInfo = "Please wait: connecting to gateway...";

                // Setting SelectedGateway already calls ConnectToGateway.
                SelectedGateway = new GatewayInfo(di, null, false);
            });
        }

        public void DisableNFCEvents()
        {
            // Detaches the tag handler only if EnableNFCEvents recorded that listening was
            // started.
            if (eventsEnabled)
            {
                _nfc.OnMessageReceived -= OnNfcMessageReceived;
                eventsEnabled = false;
            }
        }

        void ResetGatewayUIState()
        {
            // Clearing SelectedGateway deselects all entries without starting a connection. The
            // loop then clears the connecting flags, which refreshes the indicator and the text
            // through GatewayPropertyChanged.
            SelectedGateway = null;

            foreach (var d in Devices)
            {
                d.IsConnecting = false;
            }
        }

        /// <summary>
        /// Refuses commissioned gateways that are not in the current route, showing an alert.
        /// Otherwise the page goes busy, scanning stops and any previous BLE link is dropped before
        /// a new GatewayCommunications wraps the shared BLEGateway. The method returns once
        /// EstablishBrokerConnectionAsync completes, and the status and error events deliver the
        /// outcome. Only an exception resets the page and restarts scanning here.
        /// </summary>
        public async Task ConnectToGateway(GatewayInfo gatewayInfo)
        {
            // allow reconnection to already commissioned gateways
            if (gatewayInfo.IsCommissioned && gatewayInfo.Gateway == null)
            {
                DebugInfo = "Connecting to gateway: Cannot connect to gateway as it is not in the route";
                await Application.Current.MainPage.DisplayAlert(Resources.ERROR, Resources.GATEWAY_WRONG_BROKER_TEXT, Resources.CLOSE);
                ResetGatewayUIState();
                return;
            }

            DebugInfo = "Connecting to gateway...";
            IsBusy = true;

            StopBluetoothScanning();

            DisconnectBle();

            // Now it's connected, create a gateway object that we can use to remember the connectivity
            DeviceInfo gateway = gatewayInfo.Peripheral;

            // Default advert will fill in the beacon advert from the company data field.
            BaseAdvert advert = DefaultAdvert(gateway);

            // Save the beacon advert MAC address.
            gateway.HardwareId = MacAddressUtils.GuidFromMacAddress(advert.HardwareId);

            DebugInfo = "MAC address picked up from manufacturer data: " + gateway.ShortId;

            // Hand over the previously created  gateway communication controller to the handler.
            // It will use it for all future communication with the gateway.
            _gatewayCommunications = new GatewayCommunications(_bleGateway);

            // From here on, code reading Globals.CurrentBle gets the communications wrapper
            // instead of the bare scanner.
            Globals.CurrentBle = _gatewayCommunications;

            AddInGatewayCommsEventHandlers();

            try
            {
                // If a route update task exists, connecting waits for it to complete first.
                if (Globals.RouteUpdated != null)
                {
                    await Globals.RouteUpdated.Task;
                }

                // Create the event handling for the Gateway comms.
                // This is when the connection gets completed. The page will complete asynchornously
                // when the connection is made.
                _gatewayCommunications.RaiseGatewayStatusEvent += _gatewayCommunications_RaiseGatewayStatusEventAsync;
                _gatewayCommunications.RaiseConnectionError += _gatewayCommunications_RaiseConnectionError;

                // The scanning-mode flag makes this repeat call a no-op when scanning has already
                // stopped above.
                StopBluetoothScanning();

                // Show the progress bar.
                // Buttons should be disabled now.
                DebugInfo = "Connecting to gateway...";
                _connecting = true;

                // The DebugInfo assignment just above has already advanced the progress, so it is
                // set back to 0 here before the bar is shown.
                ConnectionProgress = 0.0;
                OnPropertyChanged(nameof(ConnectionProgress));

                OnPropertyChanged(nameof(IsConnectingToGateway));

                // Now connect to the gateway
                await _gatewayCommunications.EstablishBrokerConnectionAsync(gateway);
            }
            catch (Exception e)
            {
                // Timeout, there was a problem connecting.

                DebugInfo = e.Message;

                // Cleared before the reset so the mode commands become available again.
                IsBusy = false;

                // Reset UI state
                ResetGatewayUIState();

                // Return to the BLE scanner.
                await StartBluetoothScanning();
            }
        }

        /// <summary>
        /// Removes both connection handlers first, so later events from this attempt are ignored.
        /// It then awaits the disconnect on the main thread before checking the connection.
        /// </summary>
        private void _gatewayCommunications_RaiseConnectionError(object sender, BluetoothProgressEventArgs e)
        {

            _gatewayCommunications.RaiseGatewayStatusEvent -= _gatewayCommunications_RaiseGatewayStatusEventAsync;
            _gatewayCommunications.RaiseConnectionError -= _gatewayCommunications_RaiseConnectionError;

            // Cleared on the event's thread, before the disconnect below has finished.
            _connecting = false;
            OnPropertyChanged(nameof(IsConnectingToGateway));

            Device.BeginInvokeOnMainThread(async () =>
            {
                var returnResult = await _gatewayCommunications.DisconnectGatewayAsync("_gatewayCommunications_RaiseConnectionError");

                // Only when the link is really gone is the user told, the page reset and Bluetooth
                // scanning restarted.
                if (_gatewayCommunications.NoConnection())
                {
                    DebugInfo = String.Format("Unable to connect to gateway: {0}", e.ProgressInfo);

                    // This value also becomes the alert title below.
                    DebugInfo = Resources.UNABLE_CONNECT_GATEWAY;
                    IsBusy = false;
                    // The alert appears only while this page is on top, so a failure after
                    // navigating away resets the page silently.
                    if (ThisIsTopPage())
                        await Application.Current.MainPage.DisplayAlert(DebugInfo, e.ProgressInfo, Resources.OK);

                    DebugInfo = "Disconnected from gateway";
                    // Reset the UI state when we go back into scanning mode
                    ResetGatewayUIState();

                    // Return to the BLE scanner.
                    await StartBluetoothScanning();
                }
                else
                    DebugInfo = "We don't expect to be here";

                // rescan QR code instead
                StartQRScanning();
            });
        }

        /// <summary>
        /// Handles a successful connection. It detaches both handlers so a later error from this
        /// attempt is ignored. Then, on the main thread, it builds GatewayState from
        /// deviceToConnectTo and its advert and pushes ScannedGatewayView. A missing short ID is
        /// passed to the error handler, which resets the page and restarts scanning.
        /// </summary>
        private void _gatewayCommunications_RaiseGatewayStatusEventAsync(object sender, GatewayStatusEventArgs e)
        {
            _gatewayCommunications.RaiseGatewayStatusEvent -= _gatewayCommunications_RaiseGatewayStatusEventAsync;
            _gatewayCommunications.RaiseConnectionError -= _gatewayCommunications_RaiseConnectionError;
            _connecting = false;

            OnPropertyChanged(nameof(IsConnectingToGateway));

            Device.BeginInvokeOnMainThread(async () =>
            {
                if (deviceToConnectTo == null)
                {
                    DebugInfo = "Null device in gateway status callback";
                    return;
                }

                // The cast requires the target's default advert to be a GatewayAdvert.
                var advert = (GatewayAdvert)DefaultAdvert(deviceToConnectTo);

                // The short ID comes from the BLE DeviceId, not from the HardwareId set during
                // connection.
                var shortId = MacAddressUtils.MacAddressFromGuid(deviceToConnectTo.DeviceId);
                if (String.IsNullOrEmpty(shortId))
                {
                    _gatewayCommunications_RaiseConnectionError(this, new BluetoothProgressEventArgs("ID missing in device", BluetoothProgressData.NoInformation));
                    return;
                }
                var state = new GatewayState(shortId, advert.VirtualID)
                {
                    Bluetooth = _gatewayCommunications,
                    GatewayDevice = deviceToConnectTo,
                    Advert = advert
                };

                // Reset UI state: page is now deactivated, but when the user comes back it
                // needs to restart indicating as not busy and with no gateways selected
                IsBusy = false;
                // Resetting before the push means that returning to this page shows no selection
                // and no busy state.
                ResetGatewayUIState();

                // We don't need BLE anymore until someone speaks to us.
                await _navigation.PushAsync(new ScannedGatewayView(state));
            });
        }

        private void ProgressInfoReceived(object sender, BluetoothProgressEventArgs e)
        {
            // Progress messages from GatewayCommunications feed DebugInfo, so each one also
            // advances ConnectionProgress.
            DebugInfo = e.ProgressInfo;
        }


        private void DevicesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Keeps a PropertyChanged subscription on each gateway added and drops it for each one
            // removed; no other collection action is handled.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (GatewayInfo newItem in e.NewItems)
                    {
                        // Watch for changes in a GW item's IsConnecting property: refresh this layout when that happens
                        newItem.PropertyChanged += GatewayPropertyChanged;
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (System.Object removeItem in e.OldItems)
                    {
                        ((GatewayInfo)removeItem).PropertyChanged -= GatewayPropertyChanged;
                    }
                    break;
            }
         }

        private void GatewayPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsConnecting matters here, because ActivityIndicatorShouldRun and
            // InstructionText read it.
            if(e.PropertyName == nameof(GatewayInfo.IsConnecting))
            {
                OnPropertyChanged(nameof(ActivityIndicatorShouldRun));
                OnPropertyChanged(nameof(InstructionText));
            }
        }

        protected override void SetControlIsBusy()
        {
            // Re-evaluates the !IsBusy condition of the Bluetooth and QR commands so their buttons
            // follow the busy state.
            ViewBluetooth.ChangeCanExecute();
            ViewQR.ChangeCanExecute();
        }


        void UpdateZXingScale()
        {
            // Skips work until a camera resolution is known and the view has been laid out; before
            // layout, the width and height are negative.
            if (_cameraResolution == null || zxing.Width < 0 || zxing.Height < 0)
                return;

            double previewAspectRatio = zxing.Width / zxing.Height;

            int w = _cameraResolution.Width;
            double h = _cameraResolution.Height;
            double cameraResolutionAspectRatio = h / w;

            // Ratio of the preview's shape to the camera's height-over-width shape. Example: a
            // 400×600 view gives 0.667, and a 640×480 camera gives 0.75, so scaleL is 0.889.
            double scaleL = previewAspectRatio / cameraResolutionAspectRatio;

            // Display size in device-independent units: pixels divided by density.
            double windowH = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            double windowW = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;

            double scaleR;
            // Fills the screen height if the vertically corrected preview would fall short,
            // otherwise matches the screen width. Example: on an 800-unit-tall screen, 600×0.889
            // is 533, so scaleR is 1.5, giving ScaleY 1.333 and ScaleX 1.5.
            if (zxing.Height * scaleL < windowH)
                scaleR = windowH / (zxing.Height * scaleL);
            else
                scaleR = windowW / zxing.Width;

            zxing.ScaleY = scaleL * scaleR;
            zxing.ScaleX = scaleR;
        }

        public CameraResolution SelectLowestResolutionMatchingDisplayAspectRatio(List<CameraResolution> availableResolutions)
        {
            // Returns the first offered resolution, or null for an empty list. It records the
            // choice on the main thread and rescales there, so the scale is applied after the
            // camera already has its answer.
            CameraResolution result = availableResolutions.FirstOrDefault();

            Device.BeginInvokeOnMainThread(() =>
            {
                _cameraResolution = result;
                UpdateZXingScale();
            });
            return result;
        }
    }
}
