/*
 * Presents one NGRoute as formatted text: its name, the counts of functional locations, assets,
 * sensors, gateways and relay nodes, and its commissioning summary. Each text property is
 * recomputed from _route on every read, and this class raises no change notification for them. Two
 * commands push LocationSelectView on the functional-location or gateway layer, starting from a
 * SensorState built with an empty string.
 */
using System.Threading.Tasks;
using NextGenerationDataService;
using Xamarin.Forms;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    internal class RouteSummaryViewModel : BaseViewModel
    {
        private readonly NGRoute _route;
        private Command _viewFunctionalLocations;
        private Command _viewGateways;

        public RouteSummaryViewModel(INavigation navigation, NGRoute iRoute)
        {
            _navigation = navigation;
            _route = iRoute;
        }

        public string RouteName => string.Format(Resources.ROUTE_NAME, _route.Name);
        public string NumberOfFunctionalLocations => string.Format(Resources.NUMBER_OF_FL, _route.FunctionalLocations.Count);
        public string NumberOfAssets => string.Format(Resources.NUMBER_OF_FA, _route.AllAssets().Count);
        public string NumberOfSensorLocations => string.Format(Resources.NUMBER_OF_SL, _route.NumberOfSensors());

        public Command ViewFunctionalLocations =>
            _viewFunctionalLocations ?? (_viewFunctionalLocations =
                new Command(async () => await GoToViewFunctionalLocations(), () => !IsBusy));

        /// <summary>
        /// IsBusy is set for the length of the push and cleared once PushAsync completes; the
        /// pushed view receives the layer and a new SensorState, not _route.
        /// </summary>
        internal async Task GoToViewFunctionalLocations()
        {
            IsBusy = true;
            await _navigation.PushAsync(new LocationSelectView(new SensorState(string.Empty), NGBase.Layers.FUNCTIONAL_LOCATION));
            IsBusy = false;
        }


        public string NumberOfGateways => string.Format(Resources.NUMBER_OF_GATEWAYS, _route.Gateways.Count);
        public string NumberOfRelayNodes => string.Format(Resources.NUMBER_OF_RELAYS, _route.RelayNodes.Count);

        public Command ViewGateways =>
            _viewGateways ?? (_viewGateways =
                new Command(async () => await GoToViewGateways(), () => !IsBusy));

        /// <summary>
        /// Mirrors GoToViewFunctionalLocations, differing only in opening the gateway layer.
        /// </summary>
        internal async Task GoToViewGateways()
        {
            IsBusy = true;
            await _navigation.PushAsync(new LocationSelectView(new SensorState(string.Empty), NGBase.Layers.GATEWAY));
            IsBusy = false;
        }

        public string CommissioningSummary => _route.CommissioningSummary();
    }
}
