/*
 * Finds a sensor and connects to it. An NFC tag read gives an address, which starts a BLE scan for
 * that one device; an empty tag, or the BLE scan button, opens a modal list to pick a sensor
 * instead. The found or picked device is then connected over BLE. It either opens in a
 * ScannedSensorView or, for offline commissioning of an assigned sensor, is switched into mesh
 * mode and checked. CrossNFC and BLE callbacks are moved to the main thread with
 * Device.BeginInvokeOnMainThread. One BLESensor is shared through Globals.CurrentBle, and two
 * static fields are shared by every instance.
 */
using Plugin.NFC;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    internal class SensorScanViewModel : BaseViewModel
    {
        /// <summary>
        /// Reuses the shared sensor and stores it back, so later pages talk to the same BLESensor.
        /// CheckIfBluetoothEnabled is not awaited, so the constructor returns while the Android
        /// prompt may still be open.
        /// </summary>
        public SensorScanViewModel(INavigation navigation)
        {
            _navigation = navigation;
            // The as-cast gives null when the global is unset or holds another type, and then a
            // new BLESensor is made with CommsLog as its debug log.
            _bleSensor = (Globals.CurrentBle as BLESensor) ?? new BLESensor(new BLEBase.DebugLog(CommsLog));
            Globals.CurrentBle = _bleSensor;
            _bleSensor.CancelScan();
            CheckIfBluetoothEnabled();
            ScanningButtonVisible = false;
        }

        public bool IsViewActive { get; set; }

        #region Progress and Debug

        private string _progressInfo;
        public string ProgressInfo
        {
            get
            {
                return _progressInfo;
            }
            internal set
            {
                // Every progress message also goes through DebugInfo, so it is logged and shown
                // with the debug prefix.
                _progressInfo = value;
				DebugInfo = value;
				OnPropertyChanged("ProgressInfo");
            }
        }

        private string _debugInfo;
        public string DebugInfo
        {
            get
            {
                return _debugInfo;
            }
            internal set
            {
                // Only the stored text gets the prefix; the logger gets the raw value. For
                // example, "NFC is disabled" is logged as is but reads "dbg: NFC is disabled"
                // through the getter.
                _debugInfo = "dbg: " + value;
                Globals.Logger?.Add(value);
                OnPropertyChanged("DebugInfo");
            }
        }

        private string _sensorUid;
        public string ScannedSensorUid
        {
            get
            {
                return _sensorUid;
            }
            set
            {
                _sensorUid = value;
                // When this page is not on top, the value is also passed to the
                // SensorScanViewModel bound to the page ThisPage() returns, so that page shows the
                // same text.
                if (!ThisIsTopPage())
                {
                    if (ThisPage().BindingContext is SensorScanViewModel contextVm)
                    {
                        contextVm.ScannedSensorUid = value;
                        contextVm.OnPropertyChanged("ScannedSensorUid");
                    }
                }
                OnPropertyChanged("ScannedSensorUid");
            }
        }
        #endregion

        #region NFC
        /// <summary>
        /// True once handlers are attached and listening has started; DisableNFCEvents clears it.
        /// </summary>
        private bool _eventsEnabled;
        /// <summary>
        /// Set while a chosen device is being connected. It stops DeviceDiscoveredEvent from
        /// starting a second connection and keeps RestoreScannedSensors and the view-disappearing
        /// handler from acting.
        /// </summary>
        private bool _goingOnToConnect;
        private BLESensor _bleSensor;
        private SensorState _state;
        private DeviceInfo _selectedDeviceInfo;
        /// <summary>
        /// Set when a tag message arrives. While it is false, an iOS listening stop restarts
        /// listening.
        /// </summary>
        private bool _messsageReceived;
        
        /// <summary>
        /// Always resets the one-tag guard and the modal flag first. Returns true only when
        /// listening was started here. It returns false when NFC is unsupported, unavailable or
        /// disabled, or when events were already enabled; in that last case iOS only calls
        /// StartListening again.
        /// </summary>
        public bool EnableNFCEvents()
        {
            _singleDeviceDiscovered = false;
            DebugInfo = "_singleDeviceDiscovered = false";
            ModalSelectionViewActive = false;

            if (!_eventsEnabled)
            {
                if (CrossNFC.IsSupported)
                {
                    if (!CrossNFC.Current.IsAvailable)
                    {
                        DebugInfo = "NFC is not available";
                        return false;
                    }

                    NfcIsEnabled = CrossNFC.Current.IsEnabled;
                    if (!NfcIsEnabled)
                    {
                        DebugInfo = "NFC is disabled";
                        return false;
                    }

                    _bleSensor.CancelScan();
                    // Goes through the setter, so the cleared text also reaches the page's view
                    // model.
                    ScannedSensorUid = string.Empty;
                    
                    // Handlers are attached by one view model at a time, so no NFC event runs twice: a
                    // later page's takes over from the one before (it kept them once per process, on the
                    // first view model, whose BLESensor a later BLEBase's constructor cut off its events).
                    if (_nfcEventsAdded != this)
                    {
                        // The previous owner detaches only if its _eventsEnabled is still true.
                        _nfcEventsAdded?.DisableNFCEvents();
                        CrossNFC.Current.OnTagConnected += Current_OnTagConnected;
                        CrossNFC.Current.OnTagDisconnected += Current_OnTagDisconnected;
                        CrossNFC.Current.OnMessageReceived += OnNfcMessageReceived;
                        CrossNFC.Current.OnTagDiscovered += Current_OnTagDiscovered;
                        CrossNFC.Current.OnMessagePublished += Current_OnMessagePublished;
                        CrossNFC.Current.OniOSReadingSessionCancelled += Current_OniOSReadingSessionCancelled;
                        CrossNFC.Current.OnNfcStatusChanged += Current_OnNfcStatusChanged;
                        CrossNFC.Current.OnTagListeningStatusChanged += Current_OnTagListeningStatusChanged;
                        _nfcEventsAdded = this;
                    }
                    // Cleared before listening so an iOS session that ends without a read is
                    // restarted by Current_OnTagListeningStatusChanged.
                    _messsageReceived = false;

                    CrossNFC.Current.StartListening();
                    DebugInfo = "NFC scanning started";

                    DebugInfo = $"NFC tag writing supported? {CrossNFC.Current.IsWritingTagSupported}";
                    // Takes IsEnabled as reported after StartListening. If it is false, the next
                    // call runs this branch again but does not reattach handlers, because
                    // _nfcEventsAdded already points here.
                    _eventsEnabled = CrossNFC.Current.IsEnabled;
                    return true;
                }
                else
                {
                    DebugInfo = "NFC scanning is not supported";
                }
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                CrossNFC.Current.StartListening();
            }
            return false;
        }

        private void Current_OnNfcStatusChanged(bool isEnabled)
        {
            DebugInfo = $"OnNfcStatusChanged: Enabled {isEnabled}";
        }

        private void Current_OnTagDisconnected(object sender, EventArgs e)
        {
            DebugInfo = $"OnTagDisconnected";
        }

        private void Current_OnMessagePublished(Plugin.NFC.ITagInfo tagInfo)
        {
            DebugInfo = $"OnMessagePublished: Serial number {tagInfo.SerialNumber}";
        }

        private void Current_OnTagConnected(object sender, EventArgs e)
        {
            DebugInfo = $"OnTagConnected";
        }

        private void Current_OniOSReadingSessionCancelled(object sender, EventArgs e)
        {
            DebugInfo = $"OniOSReadingSessionCancelled";
        }

        private bool _nfcScanning;

        /// <summary>
        /// Tracks listening for the StartScanning command's CanExecute. On iOS, a session that
        /// stops before any message is restarted; after a message it stays stopped.
        /// </summary>
        private void Current_OnTagListeningStatusChanged(bool isListening)
        {
            DebugInfo = $"OnTagListeningStatusChanged: isListening {isListening} - events enabled {_eventsEnabled}";
            _nfcScanning = isListening;

            if (!isListening & !_messsageReceived)
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    CrossNFC.Current.StartListening();
                }
            }
        }

        /// <summary>
        /// Removes the handlers but leaves the static holder of the handlers set, so a later
        /// EnableNFCEvents of the same view model does not attach them again.
        /// </summary>
        public void DisableNFCEvents()
        {
            // StopListening runs after the handlers are removed, so its listening-status event no
            // longer reaches this view model and cannot trigger the iOS restart.
            if (_eventsEnabled)
            {
                DebugInfo = "NFC scanning stopped";
                CrossNFC.Current.OnTagConnected -= Current_OnTagConnected;
                CrossNFC.Current.OnTagDisconnected -= Current_OnTagDisconnected;
                CrossNFC.Current.OnMessageReceived -= OnNfcMessageReceived;
                CrossNFC.Current.OnTagDiscovered -= Current_OnTagDiscovered;
                CrossNFC.Current.OnMessagePublished -= Current_OnMessagePublished;
                CrossNFC.Current.OniOSReadingSessionCancelled -= Current_OniOSReadingSessionCancelled;
                CrossNFC.Current.OnNfcStatusChanged -= Current_OnNfcStatusChanged;
                CrossNFC.Current.OnTagListeningStatusChanged -= Current_OnTagListeningStatusChanged;
                CrossNFC.Current.StopListening();
                _eventsEnabled = false;
            }
        }

        /// <summary>
        /// Only logs; the early return when writing is unsupported changes nothing else.
        /// </summary>
        internal void Current_OnTagDiscovered(Plugin.NFC.ITagInfo tagInfo, bool format)
        {
            DebugInfo = $"OnTagDiscovered: Serial number {tagInfo.SerialNumber}. Format? {format}";

            if (!CrossNFC.Current.IsWritingTagSupported)
            {
                DebugInfo = "Writing tag is not supported on this device";
                return;
            }
        }

        /// <summary>
        /// The handler moves the work to the main thread. An empty tag opens the selection list. A
        /// tag with content starts a BLE scan for the address read from it, unless a scan started
        /// by an earlier tag is still pending.
        /// </summary>
        internal void OnNfcMessageReceived(Plugin.NFC.ITagInfo iTagInfo)
        {
            Device.BeginInvokeOnMainThread(async () => {
                DebugInfo = $"NFC Message Received - S/N {iTagInfo.SerialNumber}: Empty? {iTagInfo.IsEmpty}";
                _messsageReceived = true;

                if (Device.RuntimePlatform == Device.iOS)
                {
                    // On iOS, listening stops after a read;
                    // DeviceDisconnectedAfterSettingModeEvent and the listening-status handler are
                    // the places that restart it.
                    CrossNFC.Current.StopListening();
                }

                // Clears the last choice so the discovery or the modal list supplies a new one.
                _selectedDeviceInfo = null;
                if (iTagInfo.IsEmpty)
                {
                    ScannedSensorUid = string.Empty;
                    await ShowSelectSensor();
                }
                else
                {
                    try
                    {
                        _goingOnToConnect = false;
                        SetBusy(true);
                        // Only the first tag read is acted on until EnableNFCEvents, or a scan that
                        // finds no sensor, clears the static flag; later taps while a scan runs are
                        // dropped.
                        if (!_singleDeviceDiscovered)
                        {
                            _singleDeviceDiscovered = true;
                            DebugInfo = "_singleDeviceDiscovered = true";

                            string uid = SensorNdef.FindAddress(iTagInfo);
                            DebugInfo = $"Sensor UID read from NFC: {uid}";

                            DebugInfo = $"Top page? {ThisIsTopPage()}";

                            _sensorUid = uid;
                            // Display form of the address, e.g. address AB12 shows as "ID: AB12";
                            // the setter also passes it to the top page's view model.
                            ScannedSensorUid = $"ID: {uid}";

                            // Both handlers are subscribed before ScanForDevice starts, so an
                            // early discovery or finish is not missed; DeviceDiscoveredEvent
                            // removes itself after its first call.
                            _bleSensor.DeviceDiscoveredEvent += DeviceDiscoveredEvent;
                            _bleSensor.ScanningFinished += BLESensor_ScanningSingleDeviceFinished;
                            await _bleSensor.ScanForDevice(uid);
                        }
                    }
                    catch (Exception e)
                    {
                        DebugInfo = $"Error processing tag: {e.Message}";
                    }
                }
            });
        }

        /// <summary>
        /// Runs on the main thread and unsubscribes itself. With zero devices it frees the guard
        /// and the busy state and shows an alert. With one or more, the connection path started by
        /// DeviceDiscoveredEvent handles busy.
        /// </summary>
        private void BLESensor_ScanningSingleDeviceFinished(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() => {
                _bleSensor.ScanningFinished -= BLESensor_ScanningSingleDeviceFinished;
                DebugInfo = $"BLE scanning finished ({_bleSensor.DiscoveredDevices.Count} devices found)";
                if (_bleSensor.DiscoveredDevices.Count == 0)
                {
                    // The tag can be tapped again after the sensor was not found.
                    _singleDeviceDiscovered = false;
                    SetBusy(false);
                    Application.Current.MainPage.DisplayAlert(null, Resources.SENSOR_NOT_FOUND, Resources.CLOSE);
                }
            });
        }
        #endregion

        #region Scanning

        // Click start scanning, show available sensors, and connect to one (if selected)

        private bool _commissionEnabled;
        public bool CommissionEnabled
        {
            get { return _commissionEnabled; }
            set
            {
                _commissionEnabled = value;
                OnPropertyChanged("CommissionEnabled");
            }
        }
        public bool ModalSelectionViewActive { get; private set; }
        public bool CancelConnection { get; set; }
        
        /// <summary>
        /// Skipped while a connection is going on, so the sensor mode is not reset under it.
        /// </summary>
        public void RestoreScannedSensors()
        {
            if (!_goingOnToConnect)
            {
                _bleSensor.RestoreCurrentSensorMode(true);
            }
        }
        
        /// <summary>
        /// Acts only on Android: if Bluetooth is off, it asks the user and enables it when they
        /// accept.
        /// </summary>
        private async Task CheckIfBluetoothEnabled()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                IBluetoothStateListener stateListener = DependencyService.Get<IBluetoothStateListener>();
                if (!stateListener.IsEnabled)
                {
                    if (await Application.Current.MainPage.DisplayAlert(Resources.BLUETOOH_DISABLED, Resources.ENABLE_BLUETOOTH, Resources.ENABLE, Resources.CANCEL))
                    {
                        stateListener.Enable();
                    }
                }
            }
        }

        /// <summary>
        /// Disconnects any current sensor first, even when a list is already open and the method
        /// returns. A picked device is shown and connected; no pick restores the sensor mode and
        /// re-enables NFC.
        /// </summary>
        private async Task ShowSelectSensor()
        {
            if (_bleSensor != null)
            {
                await _bleSensor.Disconnect();
            }

            if (ModalSelectionViewActive)
            {
                return;
            }

            _goingOnToConnect = false;
            ModalSelectionViewActive = true;

            // Passes ScanningDeviceDiscoveredEvent so the list's scan is logged here, along with
            // the current shown address text.
            SelectSensorViewModel vm = new SelectSensorViewModel(ThisPage().Navigation, _bleSensor, ScanningDeviceDiscoveredEvent, ScannedSensorUid);
            await ThisPage().Navigation.PushModalAsync(new SelectSensorView(vm));

            _selectedDeviceInfo = await vm.SelectSensor();

            await ThisPage().Navigation.PopModalAsync();
            ModalSelectionViewActive = false;
            if (_selectedDeviceInfo != null)
            {
                _goingOnToConnect = true;

                ShowManufacturerInfo(_selectedDeviceInfo);
                await ConnectToSensorWithBle();
            }
            else
            {
                RestoreScannedSensors();
                EnableNFCEvents();
            }
        }

        private void ScanningDeviceDiscoveredEvent(object sender, DeviceDiscoveredEventArgs e)
        {
            DebugInfo = $"Scanning for sensors: {e.Peripheral.DeviceId} discovered";
        }

        /// <summary>
        /// Unsubscribes first, so only the first device reported by ScanForDevice is used. The
        /// connection is started without being awaited, and only when none is already under way.
        /// </summary>
        private void DeviceDiscoveredEvent(object sender, DeviceDiscoveredEventArgs e)
        {
            _bleSensor.DeviceDiscoveredEvent -= DeviceDiscoveredEvent;
            _selectedDeviceInfo = e.Peripheral;
            if (!_goingOnToConnect)
            {
                ConnectToSensorWithBle();
            }
        }

        /// <summary>
        /// Resets the retry flag, so each new connection gets one silent retry. When a sensor is
        /// still connected, its disconnect event continues the connection; otherwise it continues
        /// at once.
        /// </summary>
        private async Task ConnectToSensorWithBle()
        {
            _bleSensor.CancelScan();
            _automaticRetry = false;
            if (_bleSensor.IsConnected)
            {
                _bleSensor.DeviceDisconnectedEvent += DeviceDisconnectedEventBeforeConnection;
                await _bleSensor.Disconnect();
            }
            else
            {
                await ContinueConnection();
            }
        }

        private void DeviceDisconnectedEventBeforeConnection(object sender, DeviceInfoEventArgs e)
        {
            DebugInfo = "Previous sensor disconnected";
            _bleSensor.DeviceDisconnectedEvent -= DeviceDisconnectedEventBeforeConnection;
            ContinueConnection();
        }

        private async Task ContinueConnection()
        {
            string uid = MacAddressUtils.MacAddressAsString(_selectedDeviceInfo.DeviceId, false);

            // The state is built with the MAC string. Its UID is then set to the ShortId, and
            // DoTheConnection sets it back to the MAC string before connecting.
            _state = new SensorState(uid)
            {
                BLEPayload = _bleSensor,
                DeviceInformation = _selectedDeviceInfo
            };
            _state.DeviceInformation = _selectedDeviceInfo;
            _state.UID = _state.DeviceInformation.ShortId;

            await DoTheConnection();
        }

        /// <summary>
        /// Example: the first failure sets this and retries silently; the second asks the user. Try
        /// Again calls DoTheConnection without resetting it, so every later failure asks again.
        /// </summary>
        private bool _automaticRetry;

        /// <summary>
        /// The null check is outside the try, so its exception reaches the caller. The catch only
        /// covers starting the connect; the result arrives later through DeviceConnectedEvent. On
        /// an exception, busy is cleared and NFC is re-enabled.
        /// </summary>
        private async Task DoTheConnection()
        {
            if (_state == null | _bleSensor == null)
                throw new ArgumentNullException();

            _bleSensor.CancelScan();
            try
            {
                SetBusy(true);
                CancelConnection = false;
                _state.UID = MacAddressUtils.MacAddressAsString(_selectedDeviceInfo.DeviceId, false);
                if (_state.DeviceInformation == null)
                {
                    _state.DeviceInformation = _selectedDeviceInfo;
                }

                ProgressInfo = Resources.CONNECTING_TO_SENSOR;
                _goingOnToConnect = true;
                await _bleSensor.Connect(_state.DeviceInformation, DeviceConnectedEvent);
            }
            catch (Exception e)
            {
                SetBusy(false);
                _goingOnToConnect = false;
                EnableNFCEvents();
                DebugInfo = $"Exception connecting to sensor: {e.Message}";
            }
        }

        private void HandleScannedSensorViewDisappearing(object sender, EventArgs e)
        {
            if (sender is ScannedSensorView view)
            {
                if (view.BindingContext is ScannedSensorViewModel vm)
                {
                    // Both flags must be false: the BLE link is dropped only when neither a new
                    // connection nor commissioning follows.
                    if (!_goingOnToConnect & !vm.GoingOnToCommission)
                    {
                        DisconnectBle();    // Only when fully cancelled
                    }
                }
            }
        }

        /// <summary>
        /// Handles the BLE connect result on the main thread. Results for another device are
        /// ignored. A cancel restores the sensor mode and returns before the closing NFC or button
        /// step. Success either opens the scanned sensor page or starts mesh mode; failure retries
        /// once, then asks the user.
        /// </summary>
        private void DeviceConnectedEvent(object sender, SuccessEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () => 
            {
                DebugInfo = $"DeviceConnectedEvent: Device [{e.Device.ShortId}] Success? {e.Success}";
                // Only events whose sender is a BLESensor are checked against the selected
                // ShortId.
                if (sender is BLESensor && e.Device.ShortId != _selectedDeviceInfo.ShortId)
                {
                    DebugInfo = "DeviceConnectedEvent for wrong sensor [" + e.Device.ShortId + "] - ignoring";
                    return;
                }
                if (Device.RuntimePlatform == Device.Android && !CancelConnection)
                {
                    // On Android, the connection counts as cancelled when ThisPage() no longer has
                    // the scan-sensor title; it stays set until DoTheConnection clears it.
                    CancelConnection = ThisPage().Title != Resources.SCAN_SENSOR_TITLE;
                }
                if (CancelConnection)
                {
                    DebugInfo = "CancelConnection and restore current sensor mode";
                    _bleSensor.RestoreCurrentSensorMode(true);
                    SetBusy(false);
                    return;
                }
                else
                {
                    _goingOnToConnect = false;
                    if (e.Success)
                    {
                        UpdateStateInfo(_bleSensor, _state);

                        if (Globals.User.OfflineCommissioning && _state.Assigned())
                        {
                            if (!await _bleSensor.SetIntoMode(BLESensor.SensorModes.MeshMode, CheckMeshModeEvent))
                            {
                                SetBusy(false);
                                await DisplayMeshModeError();
                            }
                        }
                        else
                        {
                            ScannedSensorView scannedSensorView = new ScannedSensorView(_state);
                            IsViewActive = false;

                            // The page is taken before the push, so busy is cleared on the view
                            // model of that earlier page.
                            Page page = ThisPage();
                            await ThisPage().Navigation.PushAsync(scannedSensorView);
                            if (page.BindingContext is BaseViewModel contextVm)
                            {
                                contextVm.IsBusy = false;
                            }
                            SetBusy(false);
                        }
                    }
                    else
                    {
                        if (_bleSensor != null)
                        {
                            _bleSensor.RestoreCurrentSensorMode(true);
                        }

                        if (!CancelConnection)
                        {
                            if (!_automaticRetry)
                            {
                                _automaticRetry = true;
                                ProgressInfo = "First automatic retry of connection to sensor";
                                // The retry's own result comes through another
                                // DeviceConnectedEvent, and this call still runs the closing step
                                // below.
                                await DoTheConnection();
                            }
                            else
                            {
                                bool tryAgain = await Application.Current.MainPage.DisplayAlert(Resources.CONNECTION_FAILED, Resources.SENSOR_SOMETHING_WENT_WRONG, Resources.TRY_AGAIN, Resources.CANCEL);
                                SetBusy(false);
                                if (tryAgain)
                                {
                                    await DoTheConnection();
                                }
                            }
                        }
                    }
                }

                // Android listens for the next tag at once; other platforms show the scan button
                // and refresh the command states.
                if (Device.RuntimePlatform == Device.Android)
                {
                    EnableNFCEvents();
                }
                else
                {
                    ScanningButtonVisible = true;
                    SetControlIsBusy();
                }


            });
        }

        /// <summary>
        /// A successful write is confirmed by reading the last mode back; a failed write shows the
        /// error.
        /// </summary>
        private void CheckMeshModeEvent(object sender, CharacteristicWriteEventArgs e)
        {
            if (e.Success)
            {
                Device.BeginInvokeOnMainThread(async () => {
                    DebugInfo = "Mesh mode has been set; reading back to confirm";
                    if (!(await _bleSensor.ReadLastMode(LastModeReadResult)))
                    {
                        DisplayMeshModeError();
                    }
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () => await DisplayMeshModeError());
            }
        }

        private void LastModeReadResult(object sender, CharacteristicReadEventArgs e)
        {
            if (e.Success)
            {
                // Confirmation needs exactly two bytes with the second equal to 83; any other
                // reply shows the error.
                if (e.Data.Length == 2 && e.Data[1] == 83)
                {
                    DebugInfo = "Sensor has been placed into mesh mode for offline commissioning";
                    // The disconnect handler is attached before Disconnect so its event is not
                    // missed.
                    _bleSensor.DeviceDisconnectedEvent += DeviceDisconnectedAfterSettingModeEvent;
                    _bleSensor.Disconnect();
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () => await DisplayMeshModeError());
                }

            }
            else
            {
                Device.BeginInvokeOnMainThread(async () => await DisplayMeshModeError());
            }
        }

        /// <summary>
        /// The alert shows DebugInfo, so its text carries the "dbg: " prefix. The sensor is then
        /// disconnected if still connected, and busy is cleared.
        /// </summary>
        private async Task DisplayMeshModeError()
        {
            DebugInfo = "Failed to send start mesh command to sensor";
            await Application.Current.MainPage.DisplayAlert(Resources.ERROR, DebugInfo, Resources.CLOSE);
            if (_bleSensor.IsConnected)
            {
                await _bleSensor.Disconnect();
            }
            SetBusy(false);
        }

        /// <summary>
        /// Unsubscribes itself, tells the user the sensor is in mesh mode, and on iOS restarts the
        /// listening that stopped when the tag was read.
        /// </summary>
        private void DeviceDisconnectedAfterSettingModeEvent(object sender, DeviceInfoEventArgs e)
        {
            DebugInfo = "Disconnected from sensor following setting it into mesh mode for offline commissioning";
            _bleSensor.DeviceDisconnectedEvent -= DeviceDisconnectedAfterSettingModeEvent;
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Application.Current.MainPage.DisplayAlert(Resources.SUPPORT_OFFLINE_COMMISSIONING, $"Sensor {_state.DeviceInformation.ShortId} ({_state.HierarchyName}) has been placed into mesh mode.{Environment.NewLine}{Environment.NewLine}Click OK to install another sensor.", Resources.OK);
                SetBusy(false);

                if (Device.RuntimePlatform == Device.iOS)
                {
                    CrossNFC.Current.StartListening();
                }
            });
        }

        /// <summary>
        /// Logs the advert fields only when the advert is a SensorAdvert. Exceptions are logged and
        /// swallowed, so the connection goes on. Hardware and firmware versions are printed as
        /// two-digit hex.
        /// </summary>
        private void ShowManufacturerInfo(DeviceInfo d)
        {
            try
            {
                BaseAdvert advert = BLEBase.DefaultAdvert(d);
                if (advert is SensorAdvert sensorAdvert)
                {
                    Log($"Manufacturer info for device {d.ShortId}: manufacturer ID {sensorAdvert.ManufacturerId}, type {sensorAdvert.SensorType}, hardware ID {MacAddressUtils.MacAddressAsString(advert.HardwareId, false)}, sensor mode {sensorAdvert.State}, virtual ID {sensorAdvert.VirtualID} hw {sensorAdvert.HardwareVersion:X2} fw {sensorAdvert.GetFirmwareVersion():X2}");
                }
            }
            catch (Exception e)
            {
                Log(e.Message);
            }
        }

        private void Log(string iMessage)
        {
            DebugInfo = iMessage;
        }

        private void UpdateStateInfo(BLESensor _iCommunications, SensorState iState)
        {
            if (iState == null)
            {
                throw new ArgumentNullException("iState");
            }

            // When RouteUpdated is set, Result blocks the calling thread until its task completes,
            // so the state is updated only after that.
            if (Globals.RouteUpdated != null)
            {
                object routeSite = Globals.RouteUpdated.Task.Result;
            }
            iState.UpdateStateInfo(_iCommunications);
        }

        /// <summary>
        /// Goes through ProgressInfo, so the text is also logged as debug info.
        /// </summary>
        private void ProgressInfoReceived(object sender, BleProgressEventArgs e)
        {
            ProgressInfo = e.ProgressInfo;
        }

        private void DebugInfoReceived(object sender, BleProgressEventArgs e)
        {
            DebugInfo = e.ProgressInfo;
        }

        #endregion
        /// <summary>
        /// Mirrors IsBusy into CommissionEnabled and has both commands re-check CanExecute, so the
        /// bound buttons update.
        /// </summary>
        protected override void SetControlIsBusy()
        {
            CommissionEnabled = !IsBusy;
            StartScanning.ChangeCanExecute();
            StartBleScanning.ChangeCanExecute();
        }

        #region NFC Command Handlers
        /// <summary>
        /// The &amp;&amp; order checks IsSupported first, so Current is not touched on devices
        /// without NFC.
        /// </summary>
        public bool NfcScanningAvailable { get { return (CrossNFC.IsSupported) && (CrossNFC.Current.IsAvailable) && (CrossNFC.Current.IsEnabled); } }

        public bool ScanningButtonVisible { get; set; }

        private Command _startScanning;
        public Command StartScanning
        {
            get
            {
                // Created once on first get and reused. It can run only when NFC is usable and not
                // already listening; the listening-status handler keeps _nfcScanning current.
                _startScanning = _startScanning ?? new Command(() => 
                {
                    StartNfcScanning();
                }, () => 
                {
                    bool nfcOK = (NfcScanningAvailable) & !_nfcScanning;
                    return nfcOK;
                });
                return _startScanning;
            }
        }

        public bool NfcIsEnabled { get; private set; }

        private void StartNfcScanning()
        {
            EnableNFCEvents();
        }
        #endregion

        #region BLE Command Handlers

        /// <summary>
        /// The BLE button is offered only when NFC scanning is not available.
        /// </summary>
        public bool BleScanningButtonVisible { get { return !NfcScanningAvailable; } }

        private Command _startBleScanning;
        public Command StartBleScanning
        {
            get
            {
                _startBleScanning = _startBleScanning ?? new Command(() => 
                {
                    StartBleScan();
                }, () => 
                {
                    return !IsBusy;
                });
                return _startBleScanning;
            }
        }

        private void StartBleScan()
        {
            // ShowSelectSensor is not awaited, so the command returns while the modal list is
            // still open.
            ShowSelectSensor();
        }
        #endregion

        /// <summary>
        /// Static, so these are shared by every instance of this view model: the one-tag guard and
        /// the view model whose NFC handlers are attached.
        /// </summary>
        private static bool _singleDeviceDiscovered;
        private static SensorScanViewModel _nfcEventsAdded;

        /// <summary>
        /// Sets busy on the view model bound to ThisPage(), which may be another instance. An
        /// exception there is logged with its stack trace, and this instance's IsBusy is still set.
        /// </summary>
        private void SetBusy(bool iBusy)
        {
            if (ThisPage().BindingContext is BaseViewModel contextVm)
            {
                try
                {
                    contextVm.IsBusy = iBusy;
                }
                catch (Exception e)
                {
                    Log($"Exception in SetBusy {iBusy}: {e.Message} {e.StackTrace}");
                }
            }
            IsBusy = iBusy;
        }
    }
}
