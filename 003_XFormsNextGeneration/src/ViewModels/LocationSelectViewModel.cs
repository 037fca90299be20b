/*
 * Drives a step-by-step picker that places a sensor before commissioning. The order is functional
 * location, then asset, then sensor location, or gateway, then relay-node location. Each instance
 * fills Locations for one layer from the shared SensorState and Globals.Route. A pick writes the
 * choice into that same SensorState and pushes a new LocationSelectView for the next layer. At the
 * sensor-location layer it checks the sensor variant and node type and copies the mesh encryption
 * key and PAN ID from the gateway. It then opens CommissionSensorView as a modal and waits for it
 * to close.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;

using NextGenerationDataService;

using XFormsNextGeneration.Models;
using XFormsNextGeneration.Utils;
using XFormsNextGeneration.Models.UI;

using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    public class LocationSelectViewModel : BaseViewModel
    {
        private SensorState _sensorState;

        private readonly NGBase.Layers _layer;
        private bool _locationListEnabled;
        private string _progressInfo;
        private string _debugInfo;

        /// <summary>
        /// Derived from the BLE payload's sensor variant on every read, so BLEPayload must be set.
        /// </summary>
        public string DeviceName { get { return Utils.Utils.DeviceNameBySensorVariant(_sensorState.BLEPayload.SensorVariant); } }

        private string _breadcrumb;
        public string Breadcrumb
        {
            get { return _breadcrumb; }
            set
            {
                _breadcrumb = value;
                // ShowBreadcrumb follows this value: any non-empty breadcrumb is shown.
                ShowBreadcrumb = !string.IsNullOrEmpty(_breadcrumb);
                OnPropertyChanged("Breadcrumb");
            }
        }

        private bool _showBreadcrumb;
        public bool ShowBreadcrumb
        {
            get { return _showBreadcrumb; }
            set
            {
                _showBreadcrumb = value;
                OnPropertyChanged("ShowBreadcrumb");
            }
        }

        private bool _showChooseLocationHelperText;
        public bool ShowChooseLocationHelperText
        {
            get { return _showChooseLocationHelperText; }
            set
            {
                _showChooseLocationHelperText = value;
                OnPropertyChanged("ShowChooseLocationHelperText");
            }
        }

        /// <summary>
        /// _layer is fixed per instance, and that layer's rows are built once here.
        /// </summary>
        public LocationSelectViewModel(INavigation navigation, SensorState iSensorState, NGBase.Layers iLayer)
        {
            _navigation = navigation;
            _sensorState = iSensorState;

            _layer = iLayer;
            _locationListEnabled = true;

            Locations = new List<LocationSelectListViewObject>();
            BuildLocationsAndHeader();
        }

        private void BuildLocationsAndHeader()
        {
            // DeviceInformation may be null here, which gives "ID: " with no id after it.
            IDLabelText = "ID: " + _sensorState.DeviceInformation?.ShortId;

            switch (_layer)   //Screen content title
            {
                // Top layer: one row per functional location on the route. The helper text is
                // switched on only at this layer.
                case NGBase.Layers.FunctionalLocation:
                    LocationSelectTitle = Resources.FUNCTIONAL_LOCATION;
                    SelectionLabelText = Resources.FUNCTIONAL_LOCATION_CHOOSE;
                    ExtraLineInfoLabelText = string.Empty;
                    SecondExtraLineInfoLabelText = string.Empty;

                    foreach (NGFunctionalLocation l in Globals.Route.FunctionalLocations)
                    {
                        Locations.Add(new LocationSelectListViewObject(l, _sensorState.DeviceInformation, _sensorState.BLEPayload.SensorVariant));
                    }
                    ShowChooseLocationHelperText = true;
                    break;

                case NGBase.Layers.Asset:
                    LocationSelectTitle = Resources.ASSET_VIEW_TITLE;
                    SelectionLabelText = Resources.ASSET_CHOOSE;
                    // Rows come from the functional location picked on the previous screen, and
                    // its name becomes the first breadcrumb part.
                    NGFunctionalLocation _functionalLocation = _sensorState.FunctionalLocation;
                    ExtraLineInfoLabelText = _functionalLocation?.Name;
                    SecondExtraLineInfoLabelText = string.Empty;

                    foreach (NGAsset a in _functionalLocation?.Assets)
                    {
                        Locations.Add(new LocationSelectListViewObject(a, _sensorState.DeviceInformation));
                    }
                    break;

                case NGBase.Layers.SensorLocation:
                    // Relay-node rows come from the gateway chosen at the Gateway layer, with the
                    // gateway's parent name in the breadcrumb. Other sensors get the chosen
                    // asset's locations.
                    if(_sensorState.Type == NodeType.RelayNode)
                    {
                        LocationSelectTitle = Resources.RELAY_NODE;
                        SelectionLabelText = Resources.RELAY_NODE_CHOOSE;
                        NGGateway _gateway = _sensorState.Gateway;
                        ExtraLineInfoLabelText = _gateway?.Parent?.Name;
                        SecondExtraLineInfoLabelText = string.Empty;

                        foreach(NGSensorLocation s in _gateway?.RelayNodes())
                        {
                            Locations.Add(new LocationSelectListViewObject(s, _sensorState.DeviceInformation, _sensorState.BLEPayload.SensorVariant));
                        }
                    }
                    else
                    {
                        LocationSelectTitle = Resources.LOCATION_TAG;
                        SelectionLabelText = Resources.LOCATION_TAG_CHOOSE;
                        NGAsset _asset = _sensorState.Asset;
                        ExtraLineInfoLabelText = _asset?.Parent?.Name;
                        SecondExtraLineInfoLabelText = _asset?.Name;

                        // Only locations whose SensorVariant equals the advertised one are kept.
                        // For example, with advertised variant V, an asset holding locations of
                        // variants V, W and V yields two rows.
                        foreach (NGSensorLocation s in _asset?.SensorLocations.FindAll((NGSensorLocation s) => { return s.SensorVariant == _sensorState.BLEPayload.SensorVariant; }))
                        {
                            Locations.Add(new LocationSelectListViewObject(s, _sensorState.DeviceInformation, _sensorState.BLEPayload.SensorVariant));
                        }
                    }
                    break;

                // Lists every route gateway; choosing one leads to that gateway's relay-node list.
                case NGBase.Layers.Gateway:
                    LocationSelectTitle = Resources.SELECT_GATEWAY;
                    SelectionLabelText = Resources.SELECT_VIRTUAL_GATEWAY;
                    ExtraLineInfoLabelText = string.Empty;
                    SecondExtraLineInfoLabelText = string.Empty;

                    foreach (NGGateway g in Globals.Route.Gateways)
                    {
                        Locations.Add(new LocationSelectListViewObject(g, _sensorState.DeviceInformation));
                    }
                    break;

                // These layers build no rows and leave the titles unset.
                case NGBase.Layers.Gateways:
                case NGBase.Layers.Route:
                case NGBase.Layers.Plant:
                case NGBase.Layers.Area:
                case NGBase.Layers.Country:
                case NGBase.Layers.BaseLevel:
                default:
                    break;
            }

            Breadcrumb = Utils.Utils.BuildBreadcrumb(ExtraLineInfoLabelText, SecondExtraLineInfoLabelText);

            // Broadcasts LISTVIEW_ENABLE_MESSAGE, with this view model as sender, once the rows
            // and headers are ready.
            MessagingCenter.Send(this, LISTVIEW_ENABLE_MESSAGE);
        }

        public string LocationSelectTitle { get; internal set; }

        public string IDLabelText { get; internal set; }

        public string ExtraLineInfoLabelText { get; internal set; }
        public bool ExtraLineInfoLabelVisible { get { return !string.IsNullOrEmpty(ExtraLineInfoLabelText); } }

        public string SecondExtraLineInfoLabelText { get; internal set; }
        public bool SecondExtraLineInfoLabelVisible { get { return !string.IsNullOrEmpty(SecondExtraLineInfoLabelText); } }

        public string SelectionLabelText { get; internal set; }

        public List<LocationSelectListViewObject> Locations { get; }

        private LocationSelectListViewObject _selectedLocation;
        public LocationSelectListViewObject SelectedLocation
        {
            get
            {
                return _selectedLocation;
            }
            set
            {
                _selectedLocation = value;
                OnPropertyChanged("SelectedLocation");
            }
        }

        public bool LocationListEnabled
        {
            get
            {
                return _locationListEnabled;
            }
            set
            {
                _locationListEnabled = value;
                OnPropertyChanged("LocationListEnabled");
            }
        }

        public string ProgressInfo {
            get
            {
                return _progressInfo;
            }
            internal set
            {
                _progressInfo = value;
                OnPropertyChanged("ProgressInfo");
            }
        }

        public string DebugInfo
        {
            get
            {
                return _debugInfo;
            }
            internal set
            {
                // The stored text carries a "dbg: " prefix, while the logger, if present, receives
                // the raw value.
                _debugInfo = "dbg: " + value;
                Globals.Logger?.Add(value);
                OnPropertyChanged("DebugInfo");
            }
        }

        /// <summary>
        /// Expects SelectedLocation to be set. A row that CanMoveOn rejects re-enables the list and
        /// clears the selection. At the FunctionalLocation, Asset and Gateway layers, the choice is
        /// stored in SensorState and a picker for the next layer is pushed. The list is re-enabled
        /// after each push completes.
        /// </summary>
        internal async Task StepToNextSelectionAsync()
        {
            if (!SelectedLocation.CanMoveOn())
            {
                LocationListEnabled = true;
                SelectedLocation = null;
                return;
            }

            IsBusy = true;
            switch (_layer)
            {
                case NGBase.Layers.FunctionalLocation:  //Choose node location
                    _sensorState.FunctionalLocation = (NGFunctionalLocation)SelectedLocation.Source;
                    await _navigation.PushAsync(new LocationSelectView(_sensorState, NGBase.Layers.Asset));
                    LocationListEnabled = true;
                    break;

                case NGBase.Layers.Asset:
                    _sensorState.Asset = (NGAsset)SelectedLocation.Source;
                    await _navigation.PushAsync(new LocationSelectView(_sensorState, NGBase.Layers.SensorLocation));
                    LocationListEnabled = true;
                    break;

                case NGBase.Layers.SensorLocation:
                    // Without a BLE payload the variant checks cannot run, so the method stops
                    // here and leaves the selection in place.
                    if (_sensorState.BLEPayload == null)
                    {
                        IsBusy = false;
                        return;
                    }
                    _sensorState.SensorLocation = (NGSensorLocation)SelectedLocation.Source;
                    // Relay-node commissioning is used when the Gateway layer has set the type to
                    // RelayNode and the advertised variant is not CalnoraRelayNode. Every other
                    // case goes through mesh commissioning, which rejects a variant mismatch.
                    if ((_sensorState.BLEPayload.SensorVariant != IMx1SensorTypes.CalnoraRelayNode) && (_sensorState.Type == NodeType.RelayNode))
                    {
                        await GoToCommissionRelayNodeAsync();
                    }
                    else
                    {
                        await GoToCommissionAsync();
                    }
                    break;

                case NGBase.Layers.Gateway:
                    // The gateway id and RelayNode type are recorded now, so the next
                    // SensorLocation layer builds this gateway's relay-node list.
                    _sensorState.Gateway = (NGGateway)SelectedLocation.Source;
                    _sensorState.GatewayID = _sensorState.Gateway.ID;
                    _sensorState.Type = NodeType.RelayNode;
                    await _navigation.PushAsync(new LocationSelectView(_sensorState, NGBase.Layers.SensorLocation));
                    LocationListEnabled = true;
                    break;
            }

            SelectedLocation = null;
            IsBusy = false;
        }

        /// <summary>
        /// Marks the node as a mesh node and requires the chosen location's variant to equal the
        /// advertised one, showing an error otherwise. If the location's gateway is found on the
        /// route, its mesh encryption key and PAN ID are copied. If not, commissioning still
        /// proceeds with whatever values SensorState already holds.
        /// </summary>
        private async Task GoToCommissionAsync()
        {
            _sensorState.Type = NodeType.MeshNode;
            if (_sensorState.SensorLocation.SensorVariant != _sensorState.BLEPayload.SensorVariant)
            {
                await Application.Current.MainPage.DisplayAlert(Resources.ERROR, Resources.WRONG_SENSOR_VARIANT, Resources.OK);
                return;
            }

            NGGateway g = Globals.Route.FindGateway(_sensorState.SensorLocation.GatewayID);
            if (g != null)
            {
                _sensorState.Gateway = g;
                _sensorState.EncryptionKey = g.Configuration.NGMeshConfiguration.EncryptionKey;
                _sensorState.MeshPANID = g.Configuration.NGMeshConfiguration.PANID;
            }

            await NavigateToCommissioning();
        }

        /// <summary>
        /// Clears the asset and functional location so SensorState holds only the gateway path.
        /// Commissioning needs a gateway in SensorState for the mesh key and PAN ID; without one,
        /// only an alert is shown.
        /// </summary>
        private async Task GoToCommissionRelayNodeAsync()
        {
            _sensorState.Type = NodeType.RelayNode;
            if (_sensorState.BLEPayload.SensorVariant == IMx1SensorTypes.CalnoraRelayNode)
            {
                await Application.Current.MainPage.DisplayAlert(Resources.ERROR, Resources.WRONG_SENSOR_VARIANT, Resources.OK);
                return;
            }

            _sensorState.Asset = null;
            _sensorState.FunctionalLocation = null;

            _sensorState.SensorLocation = (NGSensorLocation)SelectedLocation.Source;

            if(_sensorState.Gateway != null)
            {
                _sensorState.EncryptionKey = _sensorState.Gateway.Configuration.NGMeshConfiguration.EncryptionKey;
                _sensorState.MeshPANID = _sensorState.Gateway.Configuration.NGMeshConfiguration.PANID;
                await NavigateToCommissioning();
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(null, Resources.NO_GATEWAY_AVAILABLE, Resources.OK);
            }
        }

        /// <summary>
        /// Refuses any advert whose device type is not NG_Sensor, showing the alert on the main
        /// thread without awaiting it. On iOS, DeviceId is replaced by a GUID built from the
        /// advert's hardware id. A Disappearing event sets an auto-reset handle, which is waited on
        /// from a thread-pool thread so the UI stays responsive. ReturnToThirdStepPage follows only
        /// when CommissioningResult is no longer Undefined.
        /// </summary>
        private async Task NavigateToCommissioning()
        {
            BaseAdvert _advert = _sensorState.DeviceInformation.Advert;
            if (_advert.DeviceType != BaseAdvert.CalnoraBleDeviceType.NG_Sensor)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert(null, Resources.DISCOVERED_NOT_SENSOR, Resources.OK);
                });
                return;
            }

            // Fake MAC address on ios?
            if (Device.RuntimePlatform == Device.iOS)
            {
                _sensorState.DeviceInformation.DeviceId = MacAddressUtils.GuidFromMacAddress(_advert.HardwareId);
                ProgressInfo = "iOS platform: MAC address picked up from manufacturer data: " + _sensorState.DeviceInformation.ShortId;
            }

            System.Threading.EventWaitHandle waitHandle = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
            CommissionSensorView _commissionSensorModalPage = new CommissionSensorView(_sensorState);
            _commissionSensorModalPage.Disappearing += (sender2, e2) => { waitHandle.Set(); };
            await _navigation.PushModalAsync(_commissionSensorModalPage, true);
            LocationListEnabled = true;
            await Task.Run(() => waitHandle.WaitOne());

            if (_sensorState.CommissioningResult != CommissioningResult.Undefined)
            {
                await ReturnToThirdStepPage();
            }
        }

        /// <summary>
        /// Empty override: this view model does nothing when the base class calls this hook.
        /// </summary>
        protected override void SetControlIsBusy()
        {
        }
    }
}
