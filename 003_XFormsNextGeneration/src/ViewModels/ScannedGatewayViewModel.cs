/*
 * Drives the page for one gateway reached over Bluetooth. The page shows whether the gateway is
 * commissioned, its network and back-end connection status, and buttons to commission,
 * decommission, update or move on. Status arrives from the Bluetooth layer or from MessagingCenter
 * messages and flows through UpdateStatus, UpdateDetailStatus and a per-network builder that fills
 * up to nine label/value rows, then UpdateStatusBindings and UpdateConnectionControls, which
 * raises the change notifications. _lastStatus, _lastCfg2Result and the two "we" flags are state
 * shared by most helpers. After the commissioning pages return, UpdateView re-reads GatewayState
 * and refreshes every binding. A one-shot timer spins a graphic for two minutes after
 * commissioning, and Bluetooth connection errors pop modals and navigate back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;
using NextGenerationDataService;
using NextGenerationDataService.Gateway;
using NextGenerationDataService.Gateway.GatewayMessages;
using static NextGenerationDataService.NGEnums;

namespace XFormsNextGeneration.ViewModels
{
    /// <summary>
    /// Holds one GatewayState for its whole lifetime, and every read of gateway data, the Bluetooth
    /// link or the commissioning result goes through it. A change made to that state elsewhere
    /// reaches the page only after UpdateView or UpdateStatus runs again.
    /// </summary>
    internal class ScannedGatewayViewModel : BaseViewModel
    {
        /// <summary>
        /// Placeholder shown wherever a value is missing or does not apply, e.g. FirmwareText with
        /// no version, or a detail row whose value is null or empty.
        /// </summary>
        private const string DASH = "-";
        private const string PERIOD = ".";

        // Connection Status images need to have a unique ID for Xamarin's XAML processing
        private const string CONNECTED = "XFormsNextGeneration.Resources.ic_status_ok.svg";
        private const string NOT_CONNECTED = "XFormsNextGeneration.Resources.ic_status_danger.svg";
        private const string CONNECTING = "XFormsNextGeneration.Resources.refresh_graphic.svg";

        /// <summary>
        /// Given in the constructor and never replaced, so the event handler hooked onto its
        /// Bluetooth object stays on the same instance.
        /// </summary>
        private readonly GatewayState _gatewayState;
        /// <summary>
        /// Set true only after a decommission that was not an update and produced a result other
        /// than undefined or Cancelled. It turns the primary button into the scan-next action and
        /// suppresses the plain disconnect alert in Bluetooth_RaiseConnectionError. It is reset to
        /// false when a new commissioning starts.
        /// </summary>
        private bool _weDecommissionedTheGateway;
        /// <summary>
        /// Non-null only while the modal pushed by DecommissionGateway is open; CommissioningBusy
        /// relies on that.
        /// </summary>
        private CommissionGatewayView _commissionGatewayView;
        /// <summary>
        /// Latest status from the Bluetooth layer or a GatewayStatusUpdate message, and it may be
        /// null before the first one arrives. Most private helpers dereference it directly and rely
        /// on their callers having checked.
        /// </summary>
        private NGGatewayStatus _lastStatus;
        /// <summary>
        /// Latest reconfiguration result. A non-zero Code marks a failure whose Reason is added to
        /// the problem text and the details row. This class never clears it.
        /// </summary>
        private NGGatewayConfigurationResult _lastCfg2Result;
        /// <summary>
        /// Set when the commissioning view model posts its update message, or after an update flow.
        /// Together with the commissioning timestamp it opens the two-minute window tested by
        /// IsNewlyCommissioned.
        /// </summary>
        private bool _weCommissionedTheGateway;
        /// <summary>
        /// One-shot timer that drives the spinner. Its own Elapsed handler restarts it while the
        /// window lasts.
        /// </summary>
        private System.Timers.Timer _backendConnectionTimer;
        private double _refreshGraphicAngle;
        private Color _tintColor;

        /// <summary>
        /// Unlike most display properties here, this one raises its own change notification on
        /// every set, so UpdateStatus can assign it without a later notify call.
        /// </summary>
        public Color TintColor
        {
            get => _tintColor;
            set
            {
                _tintColor = value;
                OnPropertyChanged(nameof(TintColor));
            }
        }

        /// <summary>
        /// Two minutes. Example: a gateway commissioned 90 s ago still counts as newly
        /// commissioned, while one commissioned 150 s ago does not.
        /// </summary>
        private readonly TimeSpan _connectionTimeOut = new TimeSpan(0, 2, 0);

        /// <summary>
        /// Maps the raw network status string from FindNetworkStatus to a pair of readable text and
        /// a fault flag. Keys are compared with the default case-sensitive comparer. A status that
        /// is not listed is shown raw and is treated as faulty by NetworkStatusFault.
        /// </summary>
        private readonly Dictionary<string, (string, bool)> NetworkConnectionStatus = new Dictionary<string, (string, bool)>()
        {
            { "No SIM", ("SIM card not inserted", true) },
            { "PIN error", ("PIN required but given code is wrong", true) },
            { "SIM locked", ("SIM is locked. PUK code or other unsupported unlocking mechanism is needed", true) },
            { "PIN OK", ("SIM is unlocked and running", false) },
            { "Unregistered", ("Not registered to any network", true) },
            { "Searching", ("Not registered, but searching", true) },
            { "Denied", ("Registration on network has been denied", true) },
            { "Roaming/nodata", ("Roaming, but data trafic is not allowed", true) },
            { "Online/roaming", ("Roaming with data traffic is allowed", false) },
            { "Online", ("Registered to home network", false) },
            { "cable fault", ("No cable connected", true) },
            { "dhcp-failed", ("DHCP fault", true) },
            { "out-of-range", ("Network/SSID not found", true) },
            { "connect-failed", ("Failed to connect to broker", true) },
            { "login-failed", ("Broker login failed", true) },
            { "auth-failed", ("Authorisation failure", true) },
            { "invalid-key", ("invalid-key", true) },
            { "Input/Output error", ("General error - some parameters are wrong or missing", true) },
        };

        /// <summary>
        /// Back-end connection states mapped to display text. Any state not listed, Undefined for
        /// one, falls back to the enum member name in GetReadableBackendStatus.
        /// </summary>
        private readonly Dictionary<ConnectionStatus, string> GatewayStatusStrings = new Dictionary<ConnectionStatus, string>()
        {
            { ConnectionStatus.Connected, "Connected to backend" },
            { ConnectionStatus.UnknownError, "Unknown error" },
            { ConnectionStatus.UnacceptableProtocol, "Unacceptable protocol" },
            { ConnectionStatus.IdentifierRejected, "Identifier rejected" },
            { ConnectionStatus.ServerUnavailable, "Server unavailable" },
            { ConnectionStatus.BadUsernamePassword, "Bad username or password" },
            { ConnectionStatus.NotAuthorized, "Not authorized" },
            { ConnectionStatus.Timeout, "Time-out" },
            { ConnectionStatus.TCPError, "TCP error" }
        };

        /// <summary>
        /// Back-end status messages that get a longer explanation. Only an exact key match is
        /// replaced.
        /// </summary>
        private readonly Dictionary<string, string> DetailStatusStrings = new Dictionary<string, string>()
        {
            { "timeout", "Time-out connecting to back-end." }
        };

        /// <summary>
        /// These auto-properties, like the DetailRow and ConnectionProblem ones below, raise
        /// nothing when set. The page sees a new value only when UpdateConnectionControls or
        /// UpdateView raises that name, so a new bound property must also be added there.
        /// </summary>
        public string ConnectionStatusIcon { get; set; } = NOT_CONNECTED;
        public string StatusText { get; set; } = DASH;
        public string BackendStatusText { get; set; } = DASH;
        public string DetailRowInfoLabel1 { get; set; } = Resources.SEE_DETAILS;

        /// <summary>
        /// Read once from the application resources at construction, so the resource must exist by
        /// the time the view model is built.
        /// </summary>
        public Color DetailRowColour1 { get; set; } = (Color)Application.Current.Resources["CalnoraPrimaryBlue"];

        /// <summary>
        /// Commissioning flags are read first because UpdateStatus and UpdateRoute both branch on
        /// GatewayIsCommissioned. An uncommissioned gateway skips UpdateStatus and keeps the
        /// default dash text and not-connected icon. The Bluetooth error handler is hooked here,
        /// and every later ClearEventHandlers/CreateEventHanndlers pair keeps it at a single
        /// subscription.
        /// </summary>
        public ScannedGatewayViewModel(INavigation navigation, GatewayState iGatewayState)
        {
            _navigation = navigation;
            _gatewayState = iGatewayState;
            GatewayIsCommissioned = _gatewayState.GatewayIsCommissioned();
            GatewayCanBeUpdated = _gatewayState.CommissionedGatewayCanBeUpdated();
            ConnectionRowVisible = GatewayIsCommissioned;
            // Seeds the status from the Bluetooth layer so NetworkNameText and the status helpers
            // have data before any message arrives; it may still be null.
            _lastStatus = _gatewayState.Bluetooth.Status;
            if (GatewayIsCommissioned)
            {
                UpdateStatus(_lastStatus);
            }
            // The constructor does not use UpdateRoute's return value, which reports whether the
            // route was saved.
            UpdateRoute();
            CreateEventHanndlers();
            // Each later status message from GatewayCommunications runs the whole status pipeline
            // again for this instance.
            MessagingCenter.Subscribe<GatewayCommunications, NGGatewayStatus>(this,
                "GatewayStatusUpdate", (sender, status) =>
                {
                    UpdateStatus(status);
                }
            );
            // Configuration results are only stored here. They show up on screen at the next
            // UpdateStatus or UpdateView.
            MessagingCenter.Subscribe<GatewayCommunications, NGGatewayConfigurationResult>(this,
                "GatewayCfgStatusUpdate", (sender, status) =>
                {
                    UpdateConfig2Status(status);
                }
            );

        }

        /// <summary>
        /// Written only by the constructor and UpdateView, both of which read it from GatewayState.
        /// </summary>
        public bool GatewayIsCommissioned { get; private set; }

        /// <summary>
        /// The constructor sets this without checking the Bluetooth link, whereas UpdateView also
        /// requires ConnectionMade().
        /// </summary>
        public bool GatewayCanBeUpdated { get; private set; }

        public string IDLabelText // e.g. ID: ABC-123-456-789
        {
            // Puts "ID: " in front of the hardware id formatted by MacAddressUtils in its true
            // mode. GatewayIDText returns the same value without the prefix.
            get { return "ID: " + MacAddressUtils.MacAddressAsString(_gatewayState.GatewayDevice.HardwareId, true); }
        }

        public string GatewayStatusText
        {
            get
            {
                if(GatewayIsCommissioned)
                {
                    return Resources.GATEWAY_COMMISSIONED;
                }
                else
                {
                    return Resources.GATEWAY_NOT_COMMISSIONED;
                }
            }
        }

        public Color GatewayStatusTextColour
        {
            get
            {
                if (GatewayIsCommissioned)
                {
                    return _defaultTextColour;
                }
                else
                {
                    return (Color)Application.Current.Resources["RedNotCommissioned"];
                }
            }
        }

        public string GatewayIDText
        {
            get
            {
                return MacAddressUtils.MacAddressAsString(_gatewayState.GatewayDevice.HardwareId, true);
            }
        }

        public string FirmwareText
        {
            get
            {
                // A null or empty version shows as a dash; any other value is shown as it is.
                if (string.IsNullOrEmpty(_gatewayState.FirmwareVersion))
                {
                    return DASH;
                }
                return _gatewayState.FirmwareVersion;
            }
        }

        public string DateAddedText
        {
            get
            {
                // Shows a dash when the gateway is not commissioned, or when the commissioning
                // timestamp's year is at or before the cutoff below. Otherwise it shows the date
                // in the short format of the current culture.
                if(!GatewayIsCommissioned)
                {
                    return DASH;
                }

                if (_gatewayState.CommissioningTimeStamp.Year <= 2000)
                {
                    return DASH;
                }
                return _gatewayState.CommissioningTimeStamp.ToShortDateString();
            }
        }

        /// <summary>
        /// The CommissionGatewayView modal has been shown, and we are not dismissed yet
        /// </summary>
        public bool ModalPageVisible { get; internal set; }

        public string NetworkNameText
        {
            get
            {
                if (GatewayIsCommissioned)
                {
                    // Prefers the network type in the latest status and falls back to the stored
                    // configuration when no status has arrived yet.
                    NetworkType type = _lastStatus == null ? _gatewayState.Gateway.Configuration.NGNetworkConfiguration.ConnectionType : _lastStatus.NGNetworkStatus.ConnectionType;
                    string name = DASH;
                    switch (type)
                    {
                        case NetworkType.Ethernet:
                            name = Resources.ETHERNET;
                            // The DHCP check reads the configuration even when the type came from
                            // the status. Example: Ethernet with DHCP addressing gives the
                            // Ethernet text plus " (DHCP)", using the enum member's name. A type
                            // outside the three cases leaves the dash.
                            if (_gatewayState.Gateway.Configuration.NGNetworkConfiguration.AddressingMethod == AddressingMethod.DHCP)
                            {
                                name += $" ({AddressingMethod.DHCP})";
                            }
                            break;
                        case NetworkType.Wifi:
                            name = Resources.WIFI;
                            break;
                        case NetworkType.MobileLink:
                            name = Resources.MOBILE;
                            break;
                    }
                    return name;
                }
                return DASH;
            }
        }

        public string GatewayText
        {
            get
            {
                if (GatewayIsCommissioned)
                {
                    // A commissioned gateway that has no route entry shows the DEVICE_NOT_IN_ROUTE
                    // text, with its placeholder filled by an empty string.
                    if (_gatewayState.Gateway == null)
                    {
                        return string.Format(Resources.DEVICE_NOT_IN_ROUTE, string.Empty);
                    }
                    return _gatewayState.Gateway.Name;
                }
                return DASH;
            }
        }

        public string GatewayLocation
        {
            get
            {
                if (GatewayIsCommissioned)
                {
                    // Shows the configured location only when the gateway is commissioned and has
                    // a route entry; otherwise a dash.
                    if (_gatewayState.Gateway == null)
                    {
                        return DASH;
                    }
                    return _gatewayState.Gateway.Configuration.LocationString;
                }
                return DASH;
            }
        }


        public bool ConnectionRowVisible { get; set; }
        public string ConnectionProblemText { get; set; }

        public bool ConnectionProblemVisible { get; set; }

        public bool BackendStatusRowVisible { get; set; }
        public bool DetailRowVisible1 { get; set; }

        /// <summary>
        /// Row n shows DetailRowLabeln with DetailRowInfoLabeln. There are nine fixed rows, which
        /// UpdateStatusBindings fills from the arrays built by the Populate methods.
        /// </summary>
        public string DetailRowLabel1 { get; set; }
        public bool DetailRowVisible2 { get; set; }
        public string DetailRowLabel2 { get; set; }
        public string DetailRowInfoLabel2 { get; set; }
        public bool DetailRowVisible3 { get; set; }
        public string DetailRowLabel3 { get; set; }
        public string DetailRowInfoLabel3 { get; set; }
        public bool DetailRowVisible4 { get; set; }
        public string DetailRowLabel4 { get; set; }
        public string DetailRowInfoLabel4 { get; set; }
        public FontAttributes FontAttributes4 { get; set; }
        public bool DetailRowVisible5 { get; set; }
        public string DetailRowLabel5 { get; set; }
        public string DetailRowInfoLabel5 { get; set; }
        public FontAttributes FontAttributes5 { get; set; }
        public bool DetailRowVisible6 { get; set; }
        public string DetailRowLabel6 { get; set; }
        public string DetailRowInfoLabel6 { get; set; }
        public FontAttributes FontAttributes6 { get; set; }
        public bool DetailRowVisible7 { get; set; }
        public string DetailRowLabel7 { get; set; }
        public string DetailRowInfoLabel7 { get; set; }
        public FontAttributes FontAttributes7 { get; set; }
        public bool DetailRowVisible8 { get; set; }
        public string DetailRowLabel8 { get; set; }
        public string DetailRowInfoLabel8 { get; set; }
        public FontAttributes FontAttributes8 { get; set; }
        public bool DetailRowVisible9 { get; set; }
        public string DetailRowLabel9 { get; set; }
        public string DetailRowInfoLabel9 { get; set; }
        public FontAttributes FontAttributes9 { get; set; }
        /// <summary>
        /// Holds the back-end status message, expanded through DetailStatusStrings. It is shown
        /// only while the back end is not connected and the text is non-empty.
        /// </summary>
        public string GatewayStatusString { get; set; }
        public bool GatewayStatusStringVisible { get; set; }

        /// <summary>
        /// Size of every label and value array. The Populate methods index into these arrays, so a
        /// tenth row would need this constant, the reads in UpdateStatusBindings and new DetailRow
        /// properties all raised.
        /// </summary>
        private const int MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES = 9;

        public double RefreshGraphicAngle
        {
            get => _refreshGraphicAngle;
            set
            {
                _refreshGraphicAngle = value;
                OnPropertyChanged(nameof(RefreshGraphicAngle));
            }
        }

        public string PrimaryButtonText
        {
            get
            {
                // Shows scan-next once commissioning succeeded, the gateway is commissioned, or it
                // was just decommissioned, and commission otherwise. PrimaryButtonAsync branches
                // on the same three conditions, so the two must stay in step.
                if (_gatewayState.CommissioningResult == CommissioningResult.commissioned || GatewayIsCommissioned || _weDecommissionedTheGateway)
                {
                    return Resources.SCAN_NEXT;
                }
                return Resources.COMMISSION;
            }
        }

        public string SecondaryButtonText
        {
            get
            {
                if (GatewayIsCommissioned)
                {
                    return Resources.DECOMMISSION;
                }
                // Not commissioned means no decommission action, so the text is empty.
                return string.Empty;
            }
        }

        public string UpdateButtonText
        {
            get
            {
                return Resources.UPDATE_COMMISSIONING;
            }

        }

        public bool UpdateButtonVisible
        {
            get
            {
                return GatewayCanBeUpdated;
            }
        }

        

        private Command _primaryButton;
        public Command PrimaryButtonPress
        {
            get
            {
                // Each command is created on its first read and then cached, so the view and
                // SetControlIsBusy share one instance. CanExecute is re-evaluated only when
                // ChangeCanExecute is called.
                _primaryButton = _primaryButton ?? new Command(async () => await PrimaryButtonAsync(), () => !IsBusy);
                return _primaryButton;
            }
        }

        private async Task PrimaryButtonAsync()
        {
            // In the finished state this disconnects Bluetooth, unhooks the error handler and pops
            // this page. Otherwise it starts commissioning, but only while the BLE link is still
            // up.
            if (_gatewayState.CommissioningResult == CommissioningResult.commissioned || GatewayIsCommissioned || _weDecommissionedTheGateway)
            {
                // The caller tag passed to the Bluetooth layer is this class name joined to the
                // method name.
                await _gatewayState.Bluetooth.DisconnectGatewayAsync($"{this.GetType().Name}.{nameof(PrimaryButtonAsync)}");
                ClearEventHandlers();
                await _navigation.PopAsync();
            }
            else
            {
                // Check we are still connected
                if (_gatewayState.Bluetooth.BLE.IsConnected == false)
                {
                    // The alert title is the gateway id. The message is filled with the
                    // lower-cased gateway word, stripped of colons, and the id. The method returns
                    // without navigating.
                    await Application.Current.MainPage.DisplayAlert(GatewayIDText, string.Format(Resources.DEVICE_NO_LONGER_CONNECTED, Resources.GATEWAY.ToLower().Replace(":", string.Empty), GatewayIDText), Resources.CONTINUE);
                    return;
                }

                // Cleared so that a gateway that was decommissioned and is now being commissioned
                // again is not treated as finished.
                _weDecommissionedTheGateway = false;

                // A one-shot subscription. The commissioning view model's message marks the
                // gateway as newly commissioned and refreshes the view, which can start the
                // spinner through UpdateStatus. The handler then removes itself, so further
                // messages are ignored until the next press.
                MessagingCenter.Subscribe<CommissionGatewayViewModel>(this, SCANNED_GATEWAY_VIEW_UPDATE_MESSAGE, (sender) =>
                {
                    _weCommissionedTheGateway = true;
                    UpdateView();
                    MessagingCenter.Unsubscribe<CommissionGatewayViewModel>(this, SCANNED_GATEWAY_VIEW_UPDATE_MESSAGE);
                });

                // Removing the handler and adding it back around the push keeps exactly one
                // subscription. PushAsync returns once the location page is shown, not when
                // commissioning ends.
                ClearEventHandlers();
                // Commission the gateway, starting with the location selection
                await _navigation.PushAsync(new LocationSelectView(_gatewayState, GatewaySelectViewModel.ModelLayer.Gateways));
                CreateEventHanndlers();
            }
        }

        private Command _secondaryButton;
        public Command SecondaryButtonPress
        {
            get
            {
                // Enabled only when idle, commissioned and Bluetooth reports that a connection was
                // made.
                _secondaryButton = _secondaryButton ?? new Command(async () => await SecondaryButtonAsync(),
                              () => !IsBusy && GatewayIsCommissioned && _gatewayState.Bluetooth.ConnectionMade());
                return _secondaryButton;
            }
        }

        private async Task SecondaryButtonAsync()
        {
            // CanExecute was last evaluated in SetControlIsBusy, so commissioning and the live BLE
            // link are checked again at press time.
            if (GatewayIsCommissioned)
            {
                if (_gatewayState.Bluetooth.BLE.IsConnected == false)
                {
                    await Application.Current.MainPage.DisplayAlert(GatewayIDText, string.Format(Resources.DEVICE_NO_LONGER_CONNECTED, Resources.GATEWAY.ToLower().Replace(":", string.Empty), GatewayIDText), Resources.CONTINUE);
                    return;
                }

                await DecommissionGateway();
            }
        }

        private Command _updateButton;
        public Command UpdateButtonPress
        {
            get
            {
                // Enabled only when idle and GatewayCanBeUpdated is true.
                _updateButton = _updateButton ?? new Command(async () => await UpdateButtonAsync(), () => !IsBusy && GatewayCanBeUpdated);
                return _updateButton;
            }
        }

        private async Task UpdateButtonAsync()
        {
            // Runs the commissioning modal in update mode, with IsBusy set for the whole time the
            // modal is open.
            if (GatewayIsCommissioned)
            {
                IsBusy = true;
                await DecommissionGateway(true);
                IsBusy = false;
            }
        }

        private async Task DecommissionGateway(bool iUpdate = false)
        {
            // The method shows the commissioning modal, with iUpdate selecting update mode, and
            // waits for it to disappear. The Disappearing event sets an auto-reset handle, and the
            // wait runs on a pool thread, so the UI thread stays free to run the modal. The using
            // block disposes the handle only after the wait returns.
            using (var waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset))
            {
                _commissionGatewayView = new CommissionGatewayView(_gatewayState, iUpdate);
                _commissionGatewayView.Disappearing += (object sender2, EventArgs e2) =>
                {
                    // Set on a handle that has already been disposed throws. The catch swallows
                    // that if Disappearing fires after the using block has ended.
                    try
                    {
                        waitHandle.Set();
                    }
                    catch (Exception) { }
                };

                await _navigation.PushModalAsync(_commissionGatewayView, true);
                // Set after the push completes and read by Bluetooth_RaiseConnectionError to know
                // that a modal must be popped.
                ModalPageVisible = true;
                await Task.Run(() => waitHandle.WaitOne());
            }

            ModalPageVisible = false;
            _commissionGatewayView = null;
            // An update counts as a fresh commissioning, so the two-minute spinner window applies.
            // A plain decommission clears the flag.
            _weCommissionedTheGateway = iUpdate;
            // True only for an update whose configured network type differs from the type in the
            // last status. Thanks to the short-circuit, _lastStatus is read only when iUpdate is
            // true. Example: the status says Wifi and the update configured Ethernet, so this is
            // true.
            var missionHasChangedNetow = _weCommissionedTheGateway && 
                                         _lastStatus.NGNetworkStatus.ConnectionType !=
                                         _gatewayState.Gateway.Configuration.NGNetworkConfiguration.ConnectionType;
            // For an undefined or Cancelled result nothing below runs, and the page keeps its
            // previous state.
            if (_gatewayState.CommissioningResult != CommissioningResult.undefined && _gatewayState.CommissioningResult != CommissioningResult.Cancelled)
            {
                _weDecommissionedTheGateway = !iUpdate;

                if (missionHasChangedNetow)
                {
                    // Rewrites the cached status to the new type, so NetworkNameText and
                    // LocalConnected follow the new configuration until a fresh status arrives.
                    _lastStatus.NGNetworkStatus.ConnectionType = _gatewayState.Gateway.Configuration.NGNetworkConfiguration.ConnectionType ;
                }

                UpdateView();
            }
        }

        // Some Android devices cannot be decommissioned during the commissioning process, even though the UI is showing a Busy commissioning...
        public bool CommissioningBusy()
        {
            // True only while the modal exists and its binding context, read as a
            // CommissionGatewayViewModel, reports OperationBegun.
            return _commissionGatewayView != null && (_commissionGatewayView.BindingContext as CommissionGatewayViewModel).OperationBegun;
        }

        private string FormatInfoText(string value)
        {
            // Null or empty becomes a dash; any other value, including whitespace, passes through
            // unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return DASH;
            }
            return value;
        }

        private void UpdateView()
        {
            // The method re-reads commissioning state after other pages return and raises every
            // computed property. With a commissioned gateway and a live link it runs the full
            // status pipeline. Otherwise it hides the connection and detail rows, shows a
            // retrieval message when commissioned without a link, and lets a failed
            // reconfiguration override that text.
            bool bluetoothReady = _gatewayState.Bluetooth.ConnectionMade();
            GatewayIsCommissioned = _gatewayState.GatewayIsCommissioned();
            // Unlike the constructor, this also requires the Bluetooth link to be up.
            GatewayCanBeUpdated = bluetoothReady && _gatewayState.CommissionedGatewayCanBeUpdated();

            OnPropertyChanged(nameof(GatewayIsCommissioned));
            OnPropertyChanged(nameof(GatewayStatusText));
            OnPropertyChanged(nameof(GatewayStatusTextColour));
            OnPropertyChanged(nameof(DateAddedText));
            OnPropertyChanged(nameof(NetworkNameText));
            OnPropertyChanged(nameof(GatewayText));
            OnPropertyChanged(nameof(GatewayLocation));
            OnPropertyChanged(nameof(UpdateButtonText));
            OnPropertyChanged(nameof(UpdateButtonVisible));
            OnPropertyChanged(nameof(SecondaryButtonText));
            OnPropertyChanged(nameof(PrimaryButtonText));

            if (GatewayIsCommissioned && bluetoothReady)
            {
                UpdateStatus(_gatewayState.Bluetooth.Status);
            }
            else
            {
                // UpdateStatusBindings does not run on this branch, so the rows are hidden here
                // and then raised through UpdateConnectionControls.
                ConnectionRowVisible = false;
                ConnectionProblemVisible = GatewayIsCommissioned && !bluetoothReady;
                if (ConnectionProblemVisible)
                {
                    ConnectionProblemText = "Unable to retrieve status";
                    OnPropertyChanged(nameof(ConnectionProblemText));
                }
                // If there was a problem with the reconfiguration session, then display it
                if (_lastCfg2Result != null && _lastCfg2Result.Code != 0)
                {
                    // A failed reconfiguration result shows here even when the gateway is not
                    // commissioned. The text is the status code string and a colon, then a blank
                    // line, then the Reason.
                    ConnectionProblemVisible = true;
                    ConnectionProblemText = GatewayCommunications.StatusCodeString(_lastCfg2Result) + ":" + Environment.NewLine
                        + Environment.NewLine + _lastCfg2Result.Reason;
                    OnPropertyChanged(nameof(ConnectionProblemText));
                }
                DetailRowVisible1 = false;
                DetailRowVisible2 = false;
                DetailRowVisible3 = false;
                DetailRowVisible4 = false;
                DetailRowVisible5 = false;
                DetailRowVisible6 = false;
                DetailRowVisible7 = false;
                DetailRowVisible8 = false;
                DetailRowVisible9 = false;
                GatewayStatusStringVisible = false;
                UpdateConnectionControls();
            }
            // Re-queries CanExecute for the primary and secondary commands.
            SetControlIsBusy();
        }

        /// <summary>
        /// Both lists must hold at least 9 entries, because every index is read. The property
        /// factory returns arrays of null entries for an unknown network type. Row 1
        /// is shown whenever the gateway is commissioned. Rows 2 to 9 are shown only up to
        /// numberOfDetailRows. Rows beyond the count keep the null labels from the array.
        /// </summary>
        private void UpdateStatusBindings(IReadOnlyList<string> detailRowLabels, IReadOnlyList<string> detailRowInfoLabels, int numberOfDetailRows)
        {
            DetailRowLabel1 = detailRowLabels[0];
            DetailRowLabel2 = detailRowLabels[1];
            DetailRowLabel3 = detailRowLabels[2];
            DetailRowLabel4 = detailRowLabels[3];
            DetailRowLabel5 = detailRowLabels[4];
            DetailRowLabel6 = detailRowLabels[5];
            DetailRowLabel7 = detailRowLabels[6];
            DetailRowLabel8 = detailRowLabels[7];
            DetailRowLabel9 = detailRowLabels[8];
            DetailRowInfoLabel1 = FormatInfoText(detailRowInfoLabels[0]);
            DetailRowInfoLabel2 = FormatInfoText(detailRowInfoLabels[1]);
            DetailRowInfoLabel3 = FormatInfoText(detailRowInfoLabels[2]);
            DetailRowInfoLabel4 = FormatInfoText(detailRowInfoLabels[3]);
            DetailRowInfoLabel5 = FormatInfoText(detailRowInfoLabels[4]);
            DetailRowInfoLabel6 = FormatInfoText(detailRowInfoLabels[5]);
            DetailRowInfoLabel7 = FormatInfoText(detailRowInfoLabels[6]);
            DetailRowInfoLabel8 = FormatInfoText(detailRowInfoLabels[7]);
            DetailRowInfoLabel9 = FormatInfoText(detailRowInfoLabels[8]);

            // Connection and first rows follow commissioning alone, whatever the row count.
            ConnectionRowVisible = GatewayIsCommissioned;

            DetailRowVisible1 = GatewayIsCommissioned;
            // Recomputed from the text UpdateDetailStatus has just set, which replaces whatever
            // visibility that method assigned.
            ConnectionProblemVisible = ShowConnectionProblemText();

            DetailRowVisible2 = numberOfDetailRows >= 2;
            DetailRowVisible3 = numberOfDetailRows >= 3;
            DetailRowVisible4 = numberOfDetailRows >= 4;
            DetailRowVisible5 = numberOfDetailRows >= 5;
            DetailRowVisible6 = numberOfDetailRows >= 6;
            DetailRowVisible7 = numberOfDetailRows >= 7;
            DetailRowVisible8 = numberOfDetailRows >= 8;
            DetailRowVisible9 = numberOfDetailRows >= 9;
            // Shown only while the back end is not connected and a message exists.
            GatewayStatusStringVisible = BackendConnectionProblem() && !string.IsNullOrEmpty(GatewayStatusString);
        }

        private void UpdateStatus(NGGatewayStatus iStatus)
        {
            // Stored first because FullConnectionMade, IsNewlyCommissioned and the detail builders
            // all read the field. The header then takes one of three states: fully connected
            // (green, still icon), inside the commissioning window (spinner), or not connected
            // (red). With a null status the details are left as they were, but notifications are
            // still raised.
            _lastStatus = iStatus;

            if (FullConnectionMade())
            {
                StatusText = Resources.CONNECTED;
                ConnectionStatusIcon = CONNECTED;
                RefreshGraphicAngle = 0.0;
                TintColor = (Color)Application.Current.Resources["CalnoraPrimaryGreen"];
            }
            else if (IsNewlyCommissioned())
            {
                // We are connecting to the back end after a successful commissioning process
                StatusText = Resources.CONNECTING_TO_SENSOR;
                ConnectionStatusIcon = CONNECTING;
                // Each pass through this branch creates a new timer. Its ticks stop once the
                // window expires or a full connection is made.
                StartGraphicRotateTimer();
                TintColor = (Color)Application.Current.Resources["Dark50"];
            }
            else
            {
                StatusText = Resources.NOT_CONNECTED;
                ConnectionStatusIcon = NOT_CONNECTED;
                RefreshGraphicAngle = 0.0;
                TintColor = (Color)Application.Current.Resources["CalnoraPrimaryRed"];
            }

            if (iStatus != null)
            {
                UpdateDetailStatus(iStatus);
            }
            UpdateConnectionControls();
        }

        private void UpdateConfig2Status(NGGatewayConfigurationResult iCfgStatus)
        {
            // Only stored, with no notification; the next UpdateStatus or UpdateView reads it.
            _lastCfg2Result = iCfgStatus;
        }

        private bool ShowConnectionProblemText()
        {
            // Hidden when the gateway is not commissioned, when the text is empty, and during the
            // newly-commissioned window while the spinner is shown.
            return GatewayIsCommissioned && !string.IsNullOrEmpty(ConnectionProblemText) && !IsNewlyCommissioned();
        }

        private void StartGraphicRotateTimer()
        {
            // An interval of 100 ms with AutoReset false fires once. The Elapsed handler restarts
            // it while the gateway is still connecting, giving one 60° step roughly every 100 ms.
            _backendConnectionTimer = new System.Timers.Timer(100) {AutoReset = false};
            _backendConnectionTimer.Elapsed += _backendConnectionTimer_Elapsed;
            _backendConnectionTimer.Start();
        }

        /// <summary>
        /// The timer fires on a pool thread; the work is moved to the UI thread, so property
        /// changes raised from here reach the bindings on the main thread.
        /// </summary>
        private void _backendConnectionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // There are three outcomes. Inside the window and not yet connected, it rotates
                // and restarts the timer. Inside the window and connected, it does nothing, so the
                // timer stops. Once the window is over, it calls UpdateStatus with the last
                // status, which picks the connected or not-connected header and resets the angle
                // to 0.
                if (IsNewlyCommissioned())
                {
                    if (!FullConnectionMade())
                    {
                        RotateBackendConnectionGraphic();
                        _backendConnectionTimer?.Start();
                    }
                }
                else
                {
                    UpdateStatus(_lastStatus);
                }
            });
        }

        private void RotateBackendConnectionGraphic()
        {
            // Steps by 60° and wraps only on exactly 360. Trace: 0, 60, 120, 180, 240, 300, 360,
            // 0, which is seven ticks per cycle; 360 and 0 draw the same pose.
            RefreshGraphicAngle = RefreshGraphicAngle == 360.0 ? 0.0 : RefreshGraphicAngle + 60.0;
        }

        private bool IsNewlyCommissioned()
        {
            // Compares DateTime.Now with the stored commissioning timestamp, so the window runs
            // from that timestamp, not from when the flag was set.
            return _weCommissionedTheGateway && DateTime.Now.Subtract(_gatewayState.CommissioningTimeStamp) < _connectionTimeOut;
        }

        private bool LocalConnected()
        {
            // Checks the connection status field that matches the reported network type; any other
            // type counts as not connected. The field must not be null when this runs.
            bool connected = false;
            switch (_lastStatus.NGNetworkStatus.ConnectionType)
            {
                case NetworkType.Ethernet:
                    connected = _lastStatus.NGNetworkStatus.WiredConnectionStatus == ConnectionStatus.Connected;
                    break;
                case NetworkType.Wifi:
                    connected = _lastStatus.NGNetworkStatus.WifiConnectionStatus == ConnectionStatus.Connected;
                    break;
                case NetworkType.MobileLink:
                    connected = _lastStatus.NGNetworkStatus.MobileLinkConnectionStatus == ConnectionStatus.Connected;
                    break;
            }
            return connected;
        }

        private void UpdateConnectionControls()
        {
            // Raises every auto-property the status pipeline writes. It must run after those
            // values are set, or the page shows stale text.
            OnPropertyChanged(nameof(StatusText));
            OnPropertyChanged(nameof(NetworkNameText));
            OnPropertyChanged(nameof(ConnectionStatusIcon));
            OnPropertyChanged(nameof(RefreshGraphicAngle));
            OnPropertyChanged(nameof(DetailRowLabel1));
            OnPropertyChanged(nameof(DetailRowInfoLabel1));
            OnPropertyChanged(nameof(DetailRowLabel2));
            OnPropertyChanged(nameof(DetailRowInfoLabel2));
            OnPropertyChanged(nameof(DetailRowLabel3));
            OnPropertyChanged(nameof(DetailRowInfoLabel3));
            OnPropertyChanged(nameof(DetailRowLabel4));
            OnPropertyChanged(nameof(DetailRowInfoLabel4));
            OnPropertyChanged(nameof(DetailRowLabel5));
            OnPropertyChanged(nameof(DetailRowInfoLabel5));
            OnPropertyChanged(nameof(DetailRowLabel6));
            OnPropertyChanged(nameof(DetailRowInfoLabel6));
            OnPropertyChanged(nameof(DetailRowLabel7));
            OnPropertyChanged(nameof(DetailRowInfoLabel7));
            OnPropertyChanged(nameof(DetailRowLabel8));
            OnPropertyChanged(nameof(DetailRowInfoLabel8));
            OnPropertyChanged(nameof(DetailRowLabel9));
            OnPropertyChanged(nameof(DetailRowInfoLabel9));
            OnPropertyChanged(nameof(ConnectionProblemVisible));
            OnPropertyChanged(nameof(ConnectionRowVisible));
            OnPropertyChanged(nameof(DetailRowVisible1));
            OnPropertyChanged(nameof(DetailRowVisible2));
            OnPropertyChanged(nameof(DetailRowVisible3));
            OnPropertyChanged(nameof(DetailRowVisible4));
            OnPropertyChanged(nameof(DetailRowVisible5));
            OnPropertyChanged(nameof(DetailRowVisible6));
            OnPropertyChanged(nameof(DetailRowVisible7));
            OnPropertyChanged(nameof(DetailRowVisible8));
            OnPropertyChanged(nameof(DetailRowVisible9));
            OnPropertyChanged(nameof(FontAttributes4));
            OnPropertyChanged(nameof(FontAttributes6));
            OnPropertyChanged(nameof(GatewayStatusString));
            OnPropertyChanged(nameof(GatewayStatusStringVisible));
        }

        // Cancel any pending modal
        void Bluetooth_RaiseConnectionError(object sender, BluetoothProgressEventArgs e)
        {
            // The handler unhooks itself first, so it handles one error until CreateEventHanndlers
            // runs again. If this page is neither on top nor a gateway-select context, it returns
            // early and stays unhooked.
            ClearEventHandlers();
            bool isGatewaySelect = false;
            bool isModal = false;

            // The binding context of the page returned by ThisPage() may be the gateway-select
            // view model. Its modal flag then also decides whether a modal is popped.
            GatewaySelectViewModel vm = ThisPage().BindingContext as GatewaySelectViewModel;
            if (vm != null)
            {
                isGatewaySelect = true;
                isModal = vm.ModalPageVisible;
            }

            if (!isGatewaySelect && !ThisIsTopPage())
            {
                return;
            }

            // Alerts and navigation are posted to the main thread. During a modal or
            // gateway-select flow, an indeterminate commissioning outcome gets a warning and any
            // other error gets a lost-connection alert, and then an open modal is popped.
            // Otherwise the disconnect alert is skipped after this page's own decommission. Every
            // branch ends with ReturnToFirstStepPage.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (ModalPageVisible || isGatewaySelect)
                {
                    if (e.Data == BluetoothProgressData.IndeterminateCommissioningSuccess)
                    {
                        Application.Current.MainPage.DisplayAlert(Resources.WARNING, Resources.INDETERMINATE_RESULT, Resources.CLOSE);
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resources.LOST_CONNECTION, Resources.GATEWAY_LOST_CONNECTION_DURING_OP, Resources.OK);
                    }

                    if (ModalPageVisible || isModal)
                    {
                        await _navigation.PopModalAsync(true);
                    }
                }
                else
                {
                    if (!_weDecommissionedTheGateway)
                    {
                        await Application.Current.MainPage.DisplayAlert(Resources.LOST_CONNECTION, Resources.GATEWAY_DISCONNECTED, Resources.OK);
                    }
                }

                await ReturnToFirstStepPage();
            });

        }

        /// <summary>
        /// Each += adds another subscription, so every call must follow a ClearEventHandlers, or
        /// each error would run the handler twice.
        /// </summary>
        private void CreateEventHanndlers()
        {
            _gatewayState.Bluetooth.RaiseConnectionError += Bluetooth_RaiseConnectionError;
        }
        private void ClearEventHandlers()
        {
            _gatewayState.Bluetooth.RaiseConnectionError -= Bluetooth_RaiseConnectionError;
        }

        protected override void SetControlIsBusy()
        {
            // Only the primary and secondary commands are re-queried here; the update command's
            // CanExecute is not.
            PrimaryButtonPress.ChangeCanExecute();
            SecondaryButtonPress.ChangeCanExecute();
        }

        /// <returns>true if the route was modified</returns>
        private bool UpdateRoute()
        {
            // We need to do some data in-filling after the first commissioning, as we only complete the UID and Name
            // next time we connect
            if (GatewayIsCommissioned && string.IsNullOrEmpty(_gatewayState.Gateway.GatewayUID))
            {
                // The UID comes from the advert hardware id formatted in MacAddressUtils' false
                // mode. The result is marked commissioned in both the route entry and the state,
                // and then the route is saved.
                _gatewayState.Gateway.GatewayUID = MacAddressUtils.MacAddressAsString(_gatewayState.Advert.HardwareId, false);
                _gatewayState.Gateway.Result = CommissioningResult.commissioned;
                _gatewayState.CommissioningResult = _gatewayState.Gateway.Result;
                return SaveOrUpdateRoute(Globals.EndPoint.URL, Globals.EndPoint.Port);
            }
            else if (!GatewayIsCommissioned)
            {
                // For an uncommissioned gateway, every NGGateway in the route with the advert's
                // hardware id has its commissioning data reset (minimum date, undefined result,
                // empty UID) before saving; other devices with that id are left untouched. A
                // commissioned gateway that already has a UID falls through to false without
                // saving.
                var gateways = Globals.Route.FindDevicesByUid(_gatewayState.Advert.HardwareIdAsMacAddressString()).ToArray();
                foreach (var g in gateways)
                {
                    if (g is NGGateway)
                    {
                        (g as NGGateway).CommissioningDateTime = DateTime.MinValue;
                        (g as NGGateway).Result = CommissioningResult.undefined;
                        (g as NGGateway).GatewayUID = string.Empty;
                    }
                }
                return SaveOrUpdateRoute(Globals.EndPoint.URL, Globals.EndPoint.Port);
            }
            return false;
        }

        private (int, string[], string[]) GetPropertiesFactory(NGGatewayStatus iStatus)
        {
            // Picks the row builder by the reported network type. An unknown type returns a count
            // of 0 and all-null arrays, so a commissioned gateway shows only row 1, with a null
            // label and a dash value.
            var networkType = iStatus.NGNetworkStatus.ConnectionType;
            switch (networkType)
            {
                case NetworkType.Ethernet:
                    return PopulateWiredProperties(iStatus);
                case NetworkType.Wifi:
                    return PopulateWiFiProperties(iStatus);
                case NetworkType.MobileLink:
                    return PopulateMobileProperties(iStatus);
                default:
                    return (0, new string[MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES], new string[MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES]);
            }
        }

        private (int, string[], string[]) PopulateWiredProperties(NGGatewayStatus iStatus)
        {
            // Six fixed rows (local status, IP, default gateway, two DNS servers, subnet) come
            // first. Broker address and port follow, then details when EthernetStatus is
            // non-empty, giving 8 or 9 rows, which is the array limit.
            string[] labels = new string[MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES];
            string[] info = new string[MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES];

            labels[0] = Resources.LOCAL_STATUS;
            info[0] = iStatus.NGNetworkStatus.WiredConnectionStatus == ConnectionStatus.Connected ? Resources.CONNECTED : Resources.NOT_CONNECTED;

            labels[1] = Resources.IP_ADDRESS;
            info[1] = iStatus.NGNetworkStatus.IPAddress;

            labels[2] = Resources.DEFAULT_GW;
            info[2] = iStatus.NGNetworkStatus.DefaultGateway;

            labels[3] = Resources.PRIMARY_DNS;
            info[3] = iStatus.NGNetworkStatus.PrimaryDNS;

            labels[4] = Resources.SECONDARY_DNS;
            info[4] = iStatus.NGNetworkStatus.SecondaryDNS;

            labels[5] = Resources.SUBNET_MASK;
            info[5] = iStatus.NGNetworkStatus.SubnetMask;

            int trackRows = 6;
            labels[trackRows] = AddColon(Resources.MONITOR_ADDRESS);
            // The post-increment writes the value and then advances, so the returned count equals
            // the number of rows filled: address at 6, port at 7, details at 8, count 9. With no
            // Gateway the ?. chain yields null, which shows as a dash.
            info[trackRows++] = _gatewayState?.Gateway?.Configuration.NGBackendConfiguration.MqttBackendAddress;

            labels[trackRows] = AddColon(Resources.MONITOR_PORT);
            info[trackRows++] = _gatewayState?.Gateway?.Configuration.NGBackendConfiguration.MqttBackendPort.ToString();

            if (!string.IsNullOrEmpty(iStatus.NGNetworkStatus.EthernetStatus))
            {
                labels[trackRows] = Resources.DETAILS;
                info[trackRows++] = AllStatusText();
            }

            return (trackRows, labels, info);
        }

        private (int, string[], string[]) PopulateWiFiProperties(NGGatewayStatus iStatus)
        {
            // Six fixed rows, with details at index 6 only when WiFiStatus is non-empty, giving 6
            // or 7 rows.
            string[] labels = new string[MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES];
            string[] info = new string[MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES];

            labels[0] = Resources.LOCAL_STATUS;
            info[0] = iStatus.NGNetworkStatus.WifiConnectionStatus == ConnectionStatus.Connected ? Resources.CONNECTED : Resources.NOT_CONNECTED;

            labels[1] = Resources.SSID_STATUS;
            info[1] = iStatus.NGNetworkStatus.WifiSSID;

            labels[2] = Resources.RSSI;
            // The custom format "0" prints no fractional digits before the percent sign.
            info[2] = $"{iStatus.NGNetworkStatus.WifiRSSI:0} %";

            labels[3] = Resources.CONNECTION_MODE;
            info[3] = $"{iStatus.NGNetworkStatus.WifiConnectionMode} bps";

            labels[4] = AddColon(Resources.MONITOR_ADDRESS);
            info[4] = _gatewayState?.Gateway?.Configuration.NGBackendConfiguration.MqttBackendAddress;

            labels[5] = AddColon(Resources.MONITOR_PORT);
            info[5] = _gatewayState?.Gateway?.Configuration.NGBackendConfiguration.MqttBackendPort.ToString();

            int trackRows = 6;
            if (!string.IsNullOrEmpty(iStatus.NGNetworkStatus.WiFiStatus))
            {
                labels[trackRows] = Resources.DETAILS;
                info[trackRows++] = AllStatusText();
            }

            return (trackRows, labels, info);
        }

        private (int, string[], string[]) PopulateMobileProperties(NGGatewayStatus iStatus)
        {
            // Status, service type and RSSI come first. The operator row and the details row both
            // depend on hasOperator, so the count is 5 or 7.
            string[] labels = new string[MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES];
            string[] info = new string[MAX_NUMBER_OF_ROWS_DETAILS_PROPERTIES];

            labels[0] = Resources.LOCAL_STATUS;
            info[0] = iStatus.NGNetworkStatus.MobileLinkConnectionStatus == ConnectionStatus.Connected ? Resources.CONNECTED : Resources.NOT_CONNECTED;

            labels[1] = Resources.MOBILE_SERVICE_TYPE;
            info[1] = iStatus.NGNetworkStatus.MobileServiceType == MobileServiceType.MobileServiceOff ? Resources.DISCONNECTED :
                    NGGateway.MobileServiceTypeName(iStatus.NGNetworkStatus.MobileServiceType);

            labels[2] = Resources.RSSI;
            info[2] = $"{iStatus.NGNetworkStatus.MobileRSSI:0} %";

            int trackRows = 3;
            // True when either MobileStatus or MobileOperator is non-empty. With only MobileStatus
            // set, the operator row shows a dash.
            var hasOperator = !string.IsNullOrEmpty(string.Concat(iStatus.NGNetworkStatus.MobileStatus, iStatus.NGNetworkStatus.MobileOperator));
            if (hasOperator)
            {
                labels[trackRows] = Resources.MOBILE_OPERATOR;
                info[trackRows++] = iStatus.NGNetworkStatus.MobileOperator;
            }

            labels[trackRows] = AddColon(Resources.MONITOR_ADDRESS);
            info[trackRows++] = _gatewayState?.Gateway?.Configuration.NGBackendConfiguration.MqttBackendAddress;

            labels[trackRows] = AddColon(Resources.MONITOR_PORT);
            info[trackRows++] = _gatewayState?.Gateway?.Configuration.NGBackendConfiguration.MqttBackendPort.ToString();

            if (hasOperator)
            {
                labels[trackRows] = Resources.DETAILS;
                info[trackRows++] = AllStatusText();
            }

            return (trackRows, labels, info);
        }


        private string AddColon(string iValue)
        {
            // Example: "Address" becomes "Address:", and "Address:" stays as it is.
            if (!iValue.EndsWith(":"))
                return iValue + ":";
            return iValue;
        }


        private void UpdateDetailStatus(NGGatewayStatus iStatus)
        {
            // The order matters. The rows are built first, and AllStatusText reads _lastStatus and
            // _lastCfg2Result while building them. The problem text is set before
            // ShowConnectionProblemText reads it, and only then are the rows copied into
            // properties. Row notifications are left to UpdateConnectionControls, which
            // UpdateStatus calls afterwards.
            var (numberOfDetailRows, detailRowLabels, detailRowInfoLabels) = GetPropertiesFactory(iStatus);
            GatewayStatusString = GetExplanatoryStatusMessage(_lastStatus.NGBackendStatus.StatusMessage);
            if (!FullConnectionMade())
            {
                ConnectionProblemText = DiagnoseEndToEndConnectionProblem();
                ConnectionProblemVisible = ShowConnectionProblemText();
            }
            else
            {
                // On a full connection, the problem text is cleared when there is no reconfiguration
                // result or one that reported code 0. After a failed one, the previous text is kept.
                if (_lastCfg2Result == null || _lastCfg2Result.Code == 0)
                {
                    ConnectionProblemText = string.Empty;
                    ConnectionProblemVisible = false;
                }
            }

            OnPropertyChanged(nameof(ConnectionProblemVisible));
            OnPropertyChanged(nameof(ConnectionProblemText));

            UpdateStatusBindings(detailRowLabels, detailRowInfoLabels, numberOfDetailRows);
        }

        // Statuses sent by the back-end, e.g. "timeout", can be explained in greater detail
        private string GetExplanatoryStatusMessage(string iStatusMessage)
        {
            // The default comparer is case-sensitive: "timeout" is replaced while "Timeout" passes
            // through unchanged.
            if (DetailStatusStrings.TryGetValue(iStatusMessage, out var replacement))
            {
                return replacement;
            }
            return iStatusMessage;
        }

        private string GetGatewayStatusText()
        {
            // Casts the raw status value to GatewayAdvert.GatewayStatus so its text can be looked
            // up.
            return GatewayAdvert.GatewayStatusText((GatewayAdvert.GatewayStatus)_lastStatus.GatewayStatus);
        }

        private string GetReadableNetworkStatus()
        {
            // Uses the readable text when the raw status is listed, otherwise the raw string.
            string NetworkStatus = _lastStatus.FindNetworkStatus();
            if (NetworkConnectionStatus.TryGetValue(NetworkStatus, out var result))
            {
                NetworkStatus = result.Item1;
            }
            return NetworkStatus;
        }

        private bool NetworkStatusFault()
        {
            // An unlisted status counts as a fault, so it appears in the details text.
            string NetworkStatus = _lastStatus.FindNetworkStatus();
            if (NetworkConnectionStatus.TryGetValue(NetworkStatus, out var result))
                return result.Item2;
            return true;
        }

        private string AllStatusText()
        {
            // Joins up to four parts, each ending in "." and separated by newlines: the gateway
            // status when not good, the network status when flagged, the back-end status when
            // reported but not connected, and the reconfiguration Reason when Code is non-zero.
            // Example: a bad gateway status plus an unlisted network status "Xyz" gives the
            // gateway text, a newline, then "Xyz.". Empty when nothing applies.
            string status = string.Empty;

            if(!GatewayAdvert.GatewayStatusGood((GatewayAdvert.GatewayStatus)_lastStatus.GatewayStatus))
            {
                status = GetGatewayStatusText() + ".";
            }

            if(NetworkStatusFault())
            {
                // Need to start a new line?
                if (!string.IsNullOrEmpty(status))
                {
                    status += Environment.NewLine;
                }
                status += GetReadableNetworkStatus() + ".";
            }

            if (BackendConnectionProblem() && BackendStatusIssue())
            {
                // Need to start a new line?
                if (!string.IsNullOrEmpty(status))
                {
                    status += Environment.NewLine;
                }
                status += GetReadableBackendStatus() + ".";
            }

            // Add on any reconfiguration session status
            if(_lastCfg2Result != null && _lastCfg2Result.Code != 0)
            {
                // Add the status on a new line
                if(!string.IsNullOrEmpty(status))
                {
                    status += Environment.NewLine;
                }
                status += _lastCfg2Result.Reason + ".";
            }

            return status;
        }


        /// <summary>
        /// Check if there is a back-end connection problem, such as not being able to connect to the Internet
        /// </summary>
        private bool BackendConnectionProblem()
        {
            return _lastStatus.NGBackendStatus.ConnectionStatus != ConnectionStatus.Connected;
        }

        /// <summary>
        /// Check if the back-end connection status has been reported at all
        /// </summary>
        private bool BackendStatusIssue()
        {
            // Paired with BackendConnectionProblem so that an Undefined back-end state adds no
            // line to the details text.
            return _lastStatus.NGBackendStatus.ConnectionStatus != ConnectionStatus.Undefined;
        }


        /// <summary>
        /// Convert backend connection status to an expanded explanation
        /// </summary>
        private string GetReadableBackendStatus()
        {
            // Undefined is not in the table and would fall back to its enum name, but
            // AllStatusText never asks for it.
            if (GatewayStatusStrings.TryGetValue(_lastStatus.NGBackendStatus.ConnectionStatus, out var result))
            {
                return result;
            }
            return _lastStatus.NGBackendStatus.ConnectionStatus.ToString();
        }

        private string DiagnoseEndToEndConnectionProblem()
        {
            // Empty when fully connected. Otherwise, if the local link is up it blames the back
            // end, and if not it blames the local link; both messages name NetworkNameText.
            var diagoseProblem = string.Empty;
            if (!FullConnectionMade())
            {
                if (LocalConnected())
                {
                    diagoseProblem = string.Format(Resources.CONNECTION_PROBLEM_BACK_END, NetworkNameText);
                }
                else
                {
                    diagoseProblem = string.Format(Resources.CONNECTION_PROBLEM_LOCAL, NetworkNameText);
                }
            }
            return diagoseProblem;
        }

        private bool FullConnectionMade()
        {
            // We always want to display the connection status, not the "Done" part of the sensing session
            if (!GatewayIsCommissioned || _lastStatus == null)
            {
                // An uncommissioned gateway, or one with no status yet, counts as not connected.
                // That also keeps LocalConnected from reading a null status.
                return false;
            }

            // We're OK if both local and back-end is connected, and there hasn't been a firmware fault
            return LocalConnected() && _lastStatus.NGBackendStatus.ConnectionStatus == ConnectionStatus.Connected && _lastStatus.GatewayStatusIsOk();
        }
    }
}
