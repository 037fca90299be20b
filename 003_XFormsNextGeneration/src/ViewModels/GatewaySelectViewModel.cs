/*
 * Lists the gateways of the current route for a gateway device and opens a commissioning modal
 * when a gateway is picked. A pick is blocked if that gateway is already commissioned to a
 * different unit. The constructor fills Locations from Globals.Route.Gateways and gives each row
 * the device's short id, so each row can compare it against the gateway's recorded UID.
 * StepToNextSelectionAsync writes the chosen gateway and a configuration flag into the shared
 * GatewayState. NavigateToCommissioning then waits for the modal to close before deciding whether
 * to return to the third-step page. While the modal is open, CommissioningBusy reports whether it
 * has started an operation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;

using XFormsNextGeneration.Models;
using XFormsNextGeneration.Utils;
using XFormsNextGeneration.Views;

using static XFormsNextGeneration.Models.GatewayAdvert;

namespace XFormsNextGeneration.ViewModels
{
    public class GatewaySelectViewModel : BaseViewModel
    {
        private string _breadcrumb;
        public string Breadcrumb
        {
            get { return _breadcrumb; }
            set
            {
                _breadcrumb = value;
                OnPropertyChanged("Breadcrumb");
            }
        }

        /// <summary>
        /// Returns false regardless of Breadcrumb, which is still computed and still raises change
        /// notifications.
        /// </summary>
        public bool ShowBreadcrumb
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The device's short id is cached in _hardwareId before BuildLocationsAndHeader runs,
        /// because every ListViewObject is built with it. Locations must also exist first, since
        /// the build step adds to it. GatewayDevice is read with ?. here but dereferenced directly
        /// in the build step, so a gateway device must be present.
        /// </summary>
        public GatewaySelectViewModel(INavigation navigation, GatewayState iGatewayState, ModelLayer iGatewaySelect)
        {
            _navigation = navigation;
            _locationListEnabled = true;

            _gatewayState = iGatewayState;

            _layer = iGatewaySelect;
            _locationListEnabled = true;

            _hardwareId = _gatewayState.GatewayDevice?.ShortId;

            Locations = new List<ListViewObject>();
            BuildLocationsAndHeader();
        }

        private void BuildLocationsAndHeader()
        {
            IDLabelText = "ID: " + _gatewayState.GatewayDevice.ShortId;

            // Gateways is the only layer defined. For it, titles come from resources, both extra
            // lines are cleared, and one row is added per route gateway in route order.
            switch (_layer)
            {
                case ModelLayer.Gateways:
                    LocationSelectTitle = Resources.SELECT_GATEWAY;
                    SelectionLabelText = Resources.SELECT_VIRTUAL_GATEWAY;
                    ExtraLineInfoLabelText = string.Empty;
                    SecondExtraLineInfoLabelText = string.Empty;

                    foreach (NextGenerationDataService.NGGateway g in Globals.Route.Gateways)
                    {
                        Locations.Add(new ListViewObject(g, _hardwareId));
                    }
                    break;
            }

            // Both extra lines are empty at this point, so the breadcrumb is built from empty
            // parts.
            Breadcrumb = Utils.Utils.BuildBreadcrumb(ExtraLineInfoLabelText, SecondExtraLineInfoLabelText);
        }

        public string LocationSelectTitle { get; internal set; }

        public string DeviceName { get { return Resources.IMX1_GATEWAY; } }

        public string IDLabelText { get; internal set; }

        public string ExtraLineInfoLabelText { get; internal set; }
        public bool ExtraLineInfoLabelVisible { get { return !string.IsNullOrEmpty(ExtraLineInfoLabelText); } }

        public string SecondExtraLineInfoLabelText { get; internal set; }
        public bool SecondExtraLineInfoLabelVisible { get { return !string.IsNullOrEmpty(SecondExtraLineInfoLabelText); } }

        public string SelectionLabelText { get; internal set; }

        public List<ListViewObject> Locations { get; }

        private ListViewObject _selectedLocation;
        public ListViewObject SelectedLocation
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

        private GatewayState _gatewayState;
        private ModelLayer _layer;
        private bool _locationListEnabled;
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

        /// <summary>
        /// True only between pushing the commissioning modal and its disappearing; set without a
        /// change notification.
        /// </summary>
        public bool ModalPageVisible { get; internal set; }

        /// <summary>
        /// Expects SelectedLocation to be set, since it is dereferenced without a check. A row that
        /// is assigned to another unit is rejected: the list is re-enabled and the selection
        /// cleared so any row can be tapped again. Otherwise the gateway is stored in GatewayState
        /// and commissioning opens.
        /// </summary>
        internal async Task StepToNextSelectionAsync()
        {
            if (!SelectedLocation.CanMoveOn())
            {
                LocationListEnabled = true;
                SelectedLocation = null;
                return;
            }

            switch (_layer)
            {
                case ModelLayer.Gateways:
                    _gatewayState.Gateway = (NextGenerationDataService.NGGateway)SelectedLocation.Source;
                    // HasConfiguration2 comes from the status value of the Bluetooth advert, cast
                    // to GatewayStatus and tested by GatewayAdvert.FlagHasConfiguration2, before
                    // the modal reads GatewayState.
                    _gatewayState.HasConfiguration2 = GatewayAdvert.FlagHasConfiguration2((GatewayStatus)_gatewayState.Bluetooth.Status.GatewayStatus);
                    await NavigateToCommissioning();
                    break;
            }
            // Cleared after the modal flow finishes so no stale selection remains in the list.
            SelectedLocation = null;
        }

        /// <summary>
        /// Non-null only while the commissioning modal is open; CommissioningBusy depends on this.
        /// </summary>
        private CommissionGatewayView _commissionGatewayModalPage;

        /// <summary>
        /// An auto-reset wait handle is signalled from the page's Disappearing event. The list is
        /// re-enabled right after the push. The wait then runs on a thread-pool thread through
        /// Task.Run, so the UI thread stays free to show and close the modal. Once the modal
        /// closes, the page reference is dropped. Any CommissioningResult other than Undefined
        /// leads to ReturnToThirdStepPage; Undefined leaves the user on this list.
        /// </summary>
        private async Task NavigateToCommissioning()
        {
            System.Threading.EventWaitHandle waitHandle = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
            _commissionGatewayModalPage = new CommissionGatewayView(_gatewayState, false);
            _commissionGatewayModalPage.Disappearing += (sender2, e2) => { waitHandle.Set(); };
            ModalPageVisible = true;
            await _navigation.PushModalAsync(_commissionGatewayModalPage, true);
            LocationListEnabled = true;
            await Task.Run(() => waitHandle.WaitOne());
            ModalPageVisible = false;
            _commissionGatewayModalPage = null;

            if (_gatewayState.CommissioningResult != NextGenerationDataService.CommissioningResult.Undefined)
            {
                await ReturnToThirdStepPage();
            }
        }

        /// <summary>
        /// True only when the modal exists and its binding context, read as
        /// CommissionGatewayViewModel, reports OperationBegun.
        /// </summary>
        public bool CommissioningBusy()
        {
            return (_commissionGatewayModalPage != null && (_commissionGatewayModalPage.BindingContext as CommissionGatewayViewModel).OperationBegun);
        }

        /// <summary>
        /// Short id of the gateway device, handed to every row for the UID comparison.
        /// </summary>
        internal string _hardwareId;

        /// <summary>
        /// One list row. Source holds the underlying object, and only NGGateway sources get a
        /// subtitle, location, UID and assignment handling.
        /// </summary>
        public class ListViewObject
        {
            private string _hardwareId;

            public object Source { get; internal set; }

            public ListViewObject(object iSource, string iHardwareId)
            {
                Source = iSource;
                _hardwareId = iHardwareId;
            }

            /// <summary>
            /// Example: a gateway whose Result is Success and whose GatewayUID matches this
            /// device's id gives false, so it stays selectable. With Success and a different UID it
            /// gives true, and CanMoveOn blocks it. Without Success it gives false whatever the
            /// UID. The single &amp; does not short-circuit, so the UID comparison runs even when
            /// the gateway is unassigned.
            /// </summary>
            public bool IsAssigned
            {
                get
                {
                    if (Source is NextGenerationDataService.NGGateway)
                    {
                        NextGenerationDataService.NGGateway l = Source as NextGenerationDataService.NGGateway;

                        bool _assigned = (l.Result == NextGenerationDataService.CommissioningResult.Success);

                        // The id string is converted to MAC bytes for MatchingUid on every read of
                        // this property.
                        byte[] _idAsBytes = MacAddressUtils.MacAddressBytesFromMacAddress(_hardwareId);

                        if (_assigned & MacAddressUtils.MatchingUid(l.GatewayUID, _idAsBytes))
                        {
                            // when uid matches me and assigned
                            return false;
                        }
                        else
                        {
                            // when uid are matching me and not assigned
                            // or when uid dont matches me and  assigned
                            // or when uid dont matches me and not assigned
                            return _assigned;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            public string LocationName
            {
                get
                {
                    if (Source is NextGenerationDataService.NGGateway l)
                    {
                        return l.Name;
                    }
                    else
                    {
                        return Source.ToString();
                    }
                }
            }

            public bool SubtitleIsVisible
            {
                get
                {
                    return (Source is NextGenerationDataService.NGGateway);
                }
            }

            public string Location
            {
                get
                {
                    if (Source is NextGenerationDataService.NGGateway)
                    {
                        // Null when the gateway has no Configuration.
                        return (Source as NextGenerationDataService.NGGateway).Configuration?.LocationString;
                    }
                    else
                    {
                        return "";
                    }
                }
            }

            /// <summary>
            /// Shows the gateway's UID only after commissioning succeeded; otherwise an empty
            /// string.
            /// </summary>
            public string AssignmentOrArrowName
            {
                get
                {
                    if (Source is NextGenerationDataService.NGGateway)
                    {
                        if ((Source as NextGenerationDataService.NGGateway).Result == NextGenerationDataService.CommissioningResult.Success)
                        {
                            return (Source as NextGenerationDataService.NGGateway).GatewayUID;
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
            }

            /// <summary>
            /// Rows assigned elsewhere use the base default text colour, which sets them apart from
            /// selectable rows shown in black.
            /// </summary>
            public Color ListViewItemColour
            {
                get
                {
                    if (IsAssigned)
                        return _defaultTextColour;
                    else
                        return Color.Black;
                }
            }

            public Color ListViewItemLocationColour
            {
                get
                {
                    // Dark70 is looked up in the application resources on every read.
                    if (IsAssigned)
                        return _defaultTextColour;
                    else
                        return (Color)Application.Current.Resources["Dark70"];
                }
            }

            public bool CanMoveOn()
            {
                return !IsAssigned;
            }
        }

        public enum ModelLayer
        {
            Gateways,
        }
    }
}
