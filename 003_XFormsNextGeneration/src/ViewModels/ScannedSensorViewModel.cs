/*
 * Backs the screen shown after a sensor or relay is scanned over Bluetooth, turning the shared
 * SensorState into display strings, colours and button states. The constructor reads the
 * commissioning status from the hierarchy assignment and brings the stored route in line with it.
 * The primary and secondary commands either leave the screen or push location selection for a leaf
 * node or a relay, and decommissioning waits on a modal page. After any change, UpdateView
 * recomputes SensorIsCommissioned and re-raises the bound properties. Once the device is
 * commissioned it is disconnected, and the disconnect handler switches the buttons to their
 * finished state.
 */
using NextGenerationDataService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using XFormsNextGeneration.Views;
using XFormsNextGeneration.Models;

namespace XFormsNextGeneration.ViewModels
{
    class ScannedSensorViewModel : BaseViewModel
    {
        /// <summary>
        /// Placeholder shown in detail fields that have nothing to show, mostly while the device is
        /// not commissioned.
        /// </summary>
        private const string DASH = "-";
        /// <summary>
        /// Battery text turns red at or below this level: 21 percent uses the default colour, while
        /// 20 percent is red.
        /// </summary>
        private const byte BATTERY_STATE_THRESHOLD_PERCENT = 20;
        /// <summary>
        /// Embedded resource name pattern; BatteryImage fills the placeholder with the level
        /// rounded down to tens, so 47 percent gives battery_40.
        /// </summary>
        private const string BATTERY_IMAGE = "XFormsNextGeneration.Resources.battery_{0}.svg";
        private Command _primaryButton;
        private Command _secondaryButton;
        private readonly SensorState _sensorState;
        /// <summary>
        /// Set only by the disconnect handler after a commissioning change on this screen. From
        /// then on the primary button reads Done, and the back button and offline header are
        /// hidden.
        /// </summary>
        private bool _weJustCommissionedTheSensor;
        private Command _fotaButtonPress;
        private List<NGFirmware> _firmwareImages;
        private string _topImageResourceId;
        private string _sensorRelayTitle;

        public string TopImageResourceId
        {
            get => _topImageResourceId;
            set
            {
                _topImageResourceId = value;
                OnPropertyChanged(nameof(TopImageResourceId));
            }
        }

        public string SensorRelayTitle
        {
            get => _sensorRelayTitle;
            set
            {
                _sensorRelayTitle = value;
                OnPropertyChanged(nameof(SensorRelayTitle));
            }
        }

        public string DeviceName => Utils.Utils.DeviceNameBySensorVariant(_sensorState.BLEPayload.SensorVariant);

        public ScannedSensorViewModel(INavigation navigation, SensorState iSensorState)
        {
            DebugLog("Entering ScannedSensorViewModel");
            this._navigation = navigation;
            DebugLog("Set navigation");
            this._sensorState = iSensorState;
            DebugLog("Set sensor state");
            // SensorIsCommissioned must be set before SensorRelayTitle and UpdateRoute run,
            // because both read it; _sensorState must already be assigned because every getter
            // reads it.
            SensorIsCommissioned = iSensorState.HasHierarchyAssignment();
            TopImageResourceId = Utils.Utils.ImageResourceBySensorVariant(_sensorState.BLEPayload.SensorVariant);
            SensorRelayTitle = SensorIsCommissioned && IsRelayNode ? Resources.RELAY_ID : Resources.SENSOR_ID;
            DebugLog("Set properties");
            // Reconciles the stored route with the status just read: it fills in or clears this
            // device's entries and saves them.
            UpdateRoute();
            FotaVisible = false;

            if (FotaVisible)
            {
                try
                {
                    _firmwareImages = _persistent.GetFirmware(Globals.EndPoint.URL, Globals.EndPoint.Port, Globals.User);

                    if (_firmwareImages.Count == 1)
                    {
                        NGFirmware localFirmware = _firmwareImages[0];
                        FotaVisible = localFirmware.FirmwareVersion.ToString() != _sensorState.SoftwareVersion;
                    }
                    else
                    {
                        _firmwareImages.RemoveAll(fw => fw.FirmwareVersion.ToString() == _sensorState.SoftwareVersion);
                        FotaVisible = _firmwareImages.Count > 0;
                    }

                    if (!FotaVisible)
                    {
                        _firmwareImages = null;
                    }
                }
                catch (Exception) { }
            }

            // Sends LISTVIEW_ENABLE_MESSAGE with this view model as sender once setup has
            // finished.
            MessagingCenter.Send(this, LISTVIEW_ENABLE_MESSAGE);
        }

        public string TitleText => IsRelayNode ? Resources.COMMISSION_RELAY_TITLE : Resources.COMMISSION_SENSOR_TITLE;

        public bool SensorIsCommissioned { get; private set; }

        public bool IsRelayNode => _sensorState.Type == NodeType.Relay;

        public string IdLabelText => IsRelayNode ? Resources.RELAY_ID : Resources.SENSOR_ID;

        /// <summary>
        /// Differs from IdLabelText only in letter case; this one formats the short ID, while
        /// IdLabelText picks the label text.
        /// </summary>
        public string IDLabelText => $"ID: {_sensorState.DeviceInformation.ShortId}";

        /// <summary>
        /// There are three outcomes: commissioned relay, commissioned sensor, or not commissioned
        /// whatever the node type.
        /// </summary>
        public string SensorStatusText => SensorIsCommissioned ?
                                              IsRelayNode ? Resources.RELAY_COMMISSIONED : Resources.SENSOR_COMMISSIONED
                                          : Resources.SENSOR_NOT_COMMISSIONED;

        public string SensorIDText => _sensorState.DeviceInformation.ShortId;

        public string FirmwareText => _sensorState.SoftwareVersion;

        public string DateAddedText
        {
            get
            {
                // Needs both the hierarchy assignment and Assigned(); if either fails, the dash is
                // shown instead of the commissioning date.
                return SensorIsCommissioned && _sensorState.Assigned() ? _sensorState.CommissionedDateTime.ToShortDateString() : DASH;
            }
        }

        public string LeafNodeText
        {
            get
            {
                // Relays get an empty string so the row shows nothing. For sensors, commissioned
                // gives Yes only for a LeafNode location, a null location gives No, and
                // uncommissioned gives the dash.
                if (IsRelayNode)
                    return string.Empty;

                return SensorIsCommissioned ? 
                    (_sensorState.SensorLocation?.TypeOfSensor == NodeType.LeafNode ? 
                        Resources.YES : Resources.NO ) : DASH;
            }
        }

        public string NetworkNameText
        {
            get
            {
                // A commissioned device with no gateway, or with a connection type not handled
                // below, still returns the dash.
                if (SensorIsCommissioned)
                {
                    string networkType = DASH;

                    if(_sensorState.Gateway != null)
                    {
                        switch (_sensorState.Gateway.Configuration.NGNetworkConfiguration.ConnectionType)
                        {
                            case NextGenerationDataService.NGEnums.NetworkType.Ethernet:
                                networkType = Resources.ETHERNET;

                                // Only DHCP adds a suffix, for example "Ethernet (DHCP)".
                                // Statically addressed Ethernet shows the plain label.
                                if(_sensorState.Gateway.Configuration.NGNetworkConfiguration.AddressingMethod == NextGenerationDataService.Gateway.AddressingMethod.DHCP)
                                {
                                    networkType += $" ({NextGenerationDataService.Gateway.AddressingMethod.DHCP})";
                                }

                                break;

                            case NextGenerationDataService.NGEnums.NetworkType.Wifi:
                                networkType = Resources.WIFI;
                                break;

                            case NextGenerationDataService.NGEnums.NetworkType.Mobile:
                                networkType = Resources.MOBILE;
                                break;
                        }
                    }

                    return networkType;
                }

                return DASH;
            }
        }

        /// <summary>
        /// A missing gateway shows the dash even when the device is commissioned.
        /// </summary>
        public string GatewayText => SensorIsCommissioned && _sensorState.Gateway != null ? _sensorState.Gateway?.Name : DASH;

        public string FunctionalLocationText
        {
            get
            {
                // Relays always get an empty string here so the row stays blank; sensors with no
                // status or data get the dash.
                if (SensorIsCommissioned && !IsRelayNode && _sensorState.FunctionalLocation != null)
                    return _sensorState.FunctionalLocation?.Name;

                return IsRelayNode ? string.Empty : DASH;
            }
        }

        public string AssetText
        {
            get
            {
                // Same rule as FunctionalLocationText: empty for relays, dash for sensors with
                // nothing to show.
                if (SensorIsCommissioned && !IsRelayNode && _sensorState.Asset != null)
                    return _sensorState.Asset?.Name;
                
                return IsRelayNode ? string.Empty : DASH;
            }
        }

        public string SensorTagLocationLabel => IsRelayNode ? Resources.NAME : Resources.SHORT_LOCATION_TAG;

        public string SensorTagText
        {
            get
            {
                if (!SensorIsCommissioned)
                    return DASH;

                // A commissioned device with no sensor location is reported as not in the route,
                // rather than as a dash.
                return _sensorState.SensorLocation != null ? _sensorState.SensorLocation?.Name : Resources.DEVICE_NOT_IN_ROUTE;
            }
        }

        /// <summary>
        /// Both the label and RelayLocationText are empty unless the device is a commissioned
        /// relay.
        /// </summary>
        public string RelayLocationTextLabel => SensorIsCommissioned && IsRelayNode ? Resources.LOCATION : string.Empty;

        public string RelayLocationText
        {
            get
            {
                if (!SensorIsCommissioned || !IsRelayNode)
                    return string.Empty;

                // Relays show the commissioning location string instead of the location name that
                // SensorTagText uses.
                return _sensorState.SensorLocation != null ? _sensorState.SensorLocation.CommissioningData.LocationString : Resources.DEVICE_NOT_IN_ROUTE;
            }
        }

        private string CommissionedSensorSummary()
        {
            string s = Resources.SENSOR_COMMISSIONED;

            if (_sensorState.HasHierarchyAssignment())
            {
                if (_sensorState.Type == NodeType.Relay)
                    s += ":" + Environment.NewLine + "Relay node";
                else
                    s += ":" + Environment.NewLine + _sensorState.ParentName + " / " + _sensorState.HierarchyName;
            }

            return s;
        }
        public string SensorStatusIcon
        {
            get
            {
                return SensorIsCommissioned ? "commissioned.png" : "not_commissioned.png";
            }
            set
            {
                OnPropertyChanged(nameof(SensorStatusIcon));
            }
        }

        public Color SensorStatusTextColour
        {
            get
            {
                // Commissioned devices use the default colour; the red comes from the application
                // resource dictionary.
                return SensorIsCommissioned ? _defaultTextColour : (Color)Application.Current.Resources["RedNotCommissioned"];
            }
            set
            {
                OnPropertyChanged(nameof(SensorStatusTextColour));
            }
        }
        /// <summary>
        /// A battery value of 255 means no reading is available.
        /// </summary>
        public bool BatteryInfoAvailable => _sensorState.BatteryPercent != 255;
        public string BatteryInfoText
        {
            get
            {
                return _sensorState.BatteryPercent != 255 ? string.Format(Resources.BATTERY_REPORT, _sensorState.BatteryPercent) : Resources.BATTERY_NOT_AVAILABLE;
            }
            set
            {
                OnPropertyChanged(nameof(BatteryInfoText));
            }
        }

        public Color BatteryTextColour
        {
            get
            {
                return _sensorState.BatteryPercent > BATTERY_STATE_THRESHOLD_PERCENT ? _defaultTextColour : Color.Red;
            }
            set
            {
                OnPropertyChanged(nameof(BatteryTextColour));
            }
        }

        public string BatteryImage
        {
            get
            {
                List<string> resources = Assembly.GetExecutingAssembly().GetManifestResourceNames().ToList();
                // Integer division truncates to tens before the cast, for example 47 / 10 * 10 =
                // 40.
                byte batteryPercent = (byte) (_sensorState.BatteryPercent / 10 * 10);

                if (batteryPercent == 255)
                    batteryPercent = 50;

                string imageName = string.Format(BATTERY_IMAGE, batteryPercent);

                // Uses the level-50 name when the computed name is not among the assembly's
                // embedded resources.
                if (!resources.Contains(imageName))
                    return string.Format(BATTERY_IMAGE, 50);

                return imageName;
            }
        }

        public bool FotaVisible { get; }

        public string FirmwareInfo
        {
            get
            {
                // With no list this gives an empty string. A single image formats its version,
                // using an empty Version if it is null, and several images format their count.
                return _firmwareImages != null ? (
                    _firmwareImages.Count == 1 ? string.Format(Resources.FOTA_UPDATE_SENSOR, _firmwareImages[0].FirmwareVersion ?? new Version()) :
                    string.Format(Resources.MULTIPLE_FOTA_UPDATE_SENSOR, _firmwareImages.Count)) : string.Empty;
            }

        }

        /// <summary>
        /// True only for uncommissioned devices when the user has offline commissioning enabled.
        /// </summary>
        public bool CommissioningInOfflineMode => Globals.User.OfflineCommissioning && !SensorIsCommissioned;

        public bool GoingOnToCommission { get; internal set; }

        /// <summary>
        /// Turns false once the device disconnects after commissioning here, so the user cannot go
        /// back to the earlier steps.
        /// </summary>
        public bool AllowBackButton => !_weJustCommissionedTheSensor;

        public bool ShowOfflineCommissioningHeader => !_weJustCommissionedTheSensor;

        public string PrimaryButtonText
        {
            get
            {
                if (!SensorIsCommissioned)
                    return Resources.COMMISSION;

                // A commissioned device shows Scan next, or Done after this screen commissioned it
                // and the device disconnected.
                return _weJustCommissionedTheSensor ? Resources.DONE : Resources.SCAN_NEXT;
            }
            set
            {
                OnPropertyChanged(nameof(PrimaryButtonText));
            }
        }

        public string SecondaryButtonText
        {
            get
            {
                // Commissioned devices offer decommissioning, while uncommissioned ones offer
                // commissioning as a relay.
                return SensorIsCommissioned ? Resources.DECOMMISSION : Resources.COMMISSION_RELAY;
            }
            set
            {
                OnPropertyChanged(nameof(SecondaryButtonText));
            }
        }

        public bool SecondaryButtonVisible
        {
            get
            {
                // For the iMoniteo_Gen1 variant the button shows until commissioning finishes
                // here, so the relay option is offered. Other variants show it only when
                // commissioned.
                return _sensorState.BLEPayload.SensorVariant == IMx1SensorTypes.iMoniteo_Gen1 ? !_weJustCommissionedTheSensor : SensorIsCommissioned;
            }
        }

        public Command PrimaryButtonPress
        {
            get
            {
                // Created once on first access. CanExecute is false while busy and is re-evaluated
                // through SetControlIsBusy.
                _primaryButton = _primaryButton ?? new Command(async () => await PrimaryButtonAsync(), () => !IsBusy);
                return _primaryButton;
            }
        }

        private async Task PrimaryButtonAsync()
        {
            if (SensorIsCommissioned)
            {
                // After commissioning here, UpdateView has already disconnected the device, so
                // this step is skipped. Otherwise the sensor mode is restored, with a disconnect
                // only if restoring fails.
                if (!_weJustCommissionedTheSensor)
                {
                    if (!await _sensorState.BLEPayload.RestoreSensorMode())
                        await _sensorState.BLEPayload.Disconnect();
                }

                await ReturnToFirstStepPage();
            }
            else
            {
                // Commissioning needs a live connection; the alert uses the lower-case sensor
                // label with its colon removed.
                if (!_sensorState.BLEPayload.IsConnected)
                {
                    await Application.Current.MainPage.DisplayAlert(SensorIDText,
                        string.Format(Resources.DEVICE_NO_LONGER_CONNECTED, Resources.SENSOR.ToLower().Replace(":", string.Empty), SensorIDText),
                        Resources.CONTINUE);

                    return;
                }

                GoingOnToCommission = true;
                // The type is set before the location page is pushed, so the page receives a leaf
                // node starting at the ProcessUnit layer.
                _sensorState.Type = NodeType.LeafNode;

                // The handler removes itself after the first update message from a
                // CommissionSensorViewModel, so this view refreshes once for each commissioning
                // attempt.
                MessagingCenter.Subscribe(this, SCANNED_SENSOR_VIEW_UPDATE_MESSAGE, (CommissionSensorViewModel sender) =>
                {
                    UpdateView();
                    MessagingCenter.Unsubscribe<CommissionSensorViewModel>(this, SCANNED_SENSOR_VIEW_UPDATE_MESSAGE);
                }, null);

                await _navigation.PushAsync(new LocationSelectView(_sensorState, NGBase.Layers.ProcessUnit));
            }
        }

        public Command SecondaryButtonPress
        {
            get
            {
                _secondaryButton = _secondaryButton ?? new Command(async () => await SecondaryButtonAsync(), () => !IsBusy);
                return _secondaryButton;
            }
        }

        private async Task SecondaryButtonAsync()
        {
            // The connection is checked before both decommissioning and relay commissioning,
            // because each of them talks to the device.
            if (!_sensorState.BLEPayload.IsConnected)
            {
                await Application.Current.MainPage.DisplayAlert(SensorIDText,
                    string.Format(Resources.DEVICE_NO_LONGER_CONNECTED, Resources.SENSOR.ToLower().Replace(":", string.Empty), SensorIDText),
                    Resources.CONTINUE);

                return;
            }

            if (SensorIsCommissioned)
            {
                await DecommissionSensor();
            }
            else
            {
                // Same flow as the primary button, but the device is marked as a relay and
                // location selection starts at ProcessCell.
                _sensorState.Type = NodeType.Relay;
                GoingOnToCommission = true;

                MessagingCenter.Subscribe(this, SCANNED_SENSOR_VIEW_UPDATE_MESSAGE, (CommissionSensorViewModel sender) =>
                {
                    UpdateView();
                    MessagingCenter.Unsubscribe<CommissionSensorViewModel>(this, SCANNED_SENSOR_VIEW_UPDATE_MESSAGE);
                }, null);

                await _navigation.PushAsync(new LocationSelectView(_sensorState, NGBase.Layers.ProcessCell));
            }
        }

        public Command FotaButtonPress
        {
            get
            {
                _fotaButtonPress = _fotaButtonPress ?? new Command(async () => await FotaButtonPressAsync(), () => !IsBusy);
                return _fotaButtonPress;
            }
        }

        private async Task FotaButtonPressAsync()
        {
            if (FotaVisible)
            {
                GoingOnToCommission = true;
                NGFirmware chosenFirmware = null;

                if (_firmwareImages.Count > 1)
                {
                    chosenFirmware = await SelectFirmware();

                    if (chosenFirmware == null)
                        //Means it should show the same view
                        return;
                }
                else
                {
                    chosenFirmware = _firmwareImages[0];
                }

                FirmwareUtilities firmware = new FirmwareUtilities(chosenFirmware.Image, chosenFirmware.DeviceType, chosenFirmware.FirmwareType);
                var waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                var modalPage = new FotaUpdateSensorView(_sensorState, firmware);
                modalPage.Disappearing += (sender2, e2) => { waitHandle.Set(); };
                await _navigation.PushModalAsync(modalPage, true);
                await Task.Run(() => waitHandle.WaitOne());

                if(modalPage.FotaUpdateError())
                {
                    await ReturnToFirstStepPage();
                }
                else
                {
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Shows the picker modally and awaits its view model's task, which completes with the
        /// chosen image or with null on cancel, then pops the page. It relies on the page's
        /// BindingContext being a SelectFirmwareViewModel.
        /// </summary>
        private async Task<NGFirmware> SelectFirmware()
        {
            var page = new SelectFirmwareView(_firmwareImages);
            SelectFirmwareViewModel vm = page.BindingContext as SelectFirmwareViewModel;
            await _navigation.PushModalAsync(page);
            var selectedFirmware = await vm.SelectedFirmware();
            await _navigation.PopModalAsync();
            return selectedFirmware;
        }

        /// <summary>
        /// Runs the commissioning page modally for an already commissioned device and refreshes the
        /// view only if the device's result changed.
        /// </summary>
        private async Task DecommissionSensor()
        {
            GoingOnToCommission = true;
            // The auto-reset handle is set when the modal page disappears. The wait runs on a pool
            // thread through Task.Run, so the UI thread stays free to drive the modal page.
            var waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var modalPage = new CommissionSensorView(_sensorState);
            modalPage.Disappearing += (sender2, e2) => { waitHandle.Set(); };
            await _navigation.PushModalAsync(modalPage, true);
            await Task.Run(() => waitHandle.WaitOne());

            // A result of Undefined or Cancelled means nothing was changed, so the displayed state
            // is left as it is.
            if (_sensorState.CommissioningResult != CommissioningResult.Undefined &&
                _sensorState.CommissioningResult != CommissioningResult.Cancelled)
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Recomputes the commissioning status and raises change notifications for every property
        /// that depends on it or on the sensor state.
        /// </summary>
        private void UpdateView()
        {
            SensorIsCommissioned = _sensorState.HasHierarchyAssignment();
            OnPropertyChanged(nameof(TitleText));
            OnPropertyChanged(nameof(SensorStatusText));
            OnPropertyChanged(nameof(IdLabelText));
            OnPropertyChanged(nameof(DateAddedText));
            OnPropertyChanged(nameof(LeafNodeText));
            OnPropertyChanged(nameof(NetworkNameText));
            OnPropertyChanged(nameof(GatewayText));
            OnPropertyChanged(nameof(FunctionalLocationText));
            OnPropertyChanged(nameof(AssetText));
            OnPropertyChanged(nameof(SensorTagText));
            OnPropertyChanged(nameof(RelayLocationTextLabel));
            OnPropertyChanged(nameof(RelayLocationText));
            OnPropertyChanged(nameof(BatteryInfoText));
            OnPropertyChanged(nameof(SecondaryButtonText));
            OnPropertyChanged(nameof(PrimaryButtonText));
            OnPropertyChanged(nameof(SecondaryButtonVisible));
            OnPropertyChanged(nameof(SensorStatusTextColour));
            OnPropertyChanged(nameof(SensorRelayTitle));
            OnPropertyChanged(nameof(CommissioningInOfflineMode));
            OnPropertyChanged(nameof(ShowOfflineCommissioningHeader));

            if (SensorIsCommissioned)
            {
                // The handler is subscribed before Disconnect is called, so the disconnect this
                // call causes reaches it. Disconnect is not awaited.
                _sensorState.BLEPayload.DeviceDisconnectedEvent += DeviceDisconnectedAfterCommissioningEvent;
                _sensorState.BLEPayload.Disconnect();
            }
        }
        private void DeviceDisconnectedAfterCommissioningEvent(object sender, DeviceInfoEventArgs e)
        {
            // The handler unsubscribes first so it runs only once for each subscription made in
            // UpdateView.
            _sensorState.BLEPayload.DeviceDisconnectedEvent -= DeviceDisconnectedAfterCommissioningEvent;
            _weJustCommissionedTheSensor = true;
            OnPropertyChanged(nameof(SecondaryButtonText));
            OnPropertyChanged(nameof(PrimaryButtonText));
            OnPropertyChanged(nameof(AllowBackButton));
            OnPropertyChanged(nameof(SecondaryButtonVisible));
            OnPropertyChanged(nameof(ShowOfflineCommissioningHeader));
        }

        /// <summary>
        /// Re-evaluates the IsBusy-based CanExecute predicates of the primary and secondary
        /// commands.
        /// </summary>
        protected override void SetControlIsBusy()
        {
            PrimaryButtonPress.ChangeCanExecute();
            SecondaryButtonPress.ChangeCanExecute();
        }

        private void DebugLog(string iMsg)
        {
            // If no logger is set, the message is dropped.
            Globals.Logger?.Add(iMsg);
        }

        /// <summary>
        /// Returns the result of the save. It returns false without saving when the device is
        /// commissioned and its location already has a UID, or when it is commissioned with no
        /// location.
        /// </summary>
        private bool UpdateRoute()
        {
            if (SensorIsCommissioned && _sensorState.SensorLocation != null && string.IsNullOrEmpty(_sensorState.SensorLocation.SensorUID))
            {
                // Fills in the missing UID with the device's short ID and marks both the location
                // and the sensor state as Assigned.
                _sensorState.SensorLocation.SensorUID = _sensorState.BLEPayload.ShortDeviceID();
                _sensorState.SensorLocation.Result = CommissioningResult.Assigned;
                _sensorState.CommissioningResult = _sensorState.SensorLocation.Result;
                return SaveOrUpdateRoute(Globals.EndPoint.URL, Globals.EndPoint.Port);
            }
            else if (!SensorIsCommissioned)
            {
                // Every route entry found under this device's MAC address string that is a sensor
                // location has its date, result and UID cleared, so the route no longer points at
                // this device.
                var devices = Globals.Route.FindDevicesByUid(MacAddressUtils.MacAddressAsString(_sensorState.BLEPayload.DeviceID, false));

                foreach (NGBase tmp in devices)
                {
                    if (tmp is NGSensorLocation location)
                    {
                        location.CommissioningDateTime = DateTime.MinValue;
                        location.Result = CommissioningResult.Undefined;
                        location.SensorUID = string.Empty;
                    }
                }

                return SaveOrUpdateRoute(Globals.EndPoint.URL, Globals.EndPoint.Port);
            }

            return false;
        }
    }
}
