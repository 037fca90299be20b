/*
 * Drives the route progress start page. It shows one summary row each for gateways, sensors and
 * relays, an overall commissioned/total text, and the values for a progress bar. The rows,
 * TotalStatus and AllDevicesCommissionedTotal are computed once in the constructor. LastSyncText,
 * Progress and MaxProgress raise change notifications and are recomputed whenever a RouteRefreshed
 * message arrives. Selecting a row pushes the detail page for the same route.
 */
namespace XFormsNextGeneration.ViewModels
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Models;
    using NextGenerationDataService;
    using Views;

    public class ProgressStartViewModel : BaseViewModel
    {
        private readonly NGRoute    _route;
        private string              _lastSyncText;
        private int                 _maxProgress;
        private int                 _progress;

        public List<ProgressStartItem>      ListItems { get; }
        public string                       TotalStatus { get; }
        public bool                         AllDevicesCommissionedTotal { get; }

        public string LastSyncText
        {
            get => _lastSyncText;
            set
            {
                _lastSyncText = value;
                OnPropertyChanged(nameof(LastSyncText));
            }
        }

        public int MaxProgress
        {
            get => _maxProgress;
            set
            {
                _maxProgress = value;
                OnPropertyChanged(nameof(MaxProgress));
            }
        }

        public int Progress
        {
            get => _progress;
            set
            {
                _progress = value;
                OnPropertyChanged(nameof(Progress));
            }
        }

        public ProgressStartViewModel(INavigation navigation, NGRoute route) : base()
        {
            _route      = route;
            _navigation = navigation;

            // These properties are get-only and set here, so they show the route as it was when
            // this view model was built.
            TotalStatus = CreateTotalStatusString();
            AllDevicesCommissionedTotal = CalculateAllDevicesCommissioned();

            // When Globals.Settings is null, string.Format puts an empty string in place of the
            // time.
            LastSyncText   = string.Format(Resources.LAST_SYNC, Globals.Settings?.FormattedTimeSinceLastLogin());

            ListItems = new List<ProgressStartItem>()
            {
                new ProgressStartItem()
                {
                    // Each row shows "commissioned/total" and counts as complete only when the
                    // total is non-zero and everything is commissioned. For example, 3 of 3
                    // gateways gives "3/3" and true, while no gateways gives "0/0" and false.
                    Name                   = Resources.PROGRESS_GATEWAYS,
                    Status                 = $"{route.NumberOfCommissionedGateways()}/{route.Gateways.Count}",
                    AllDevicesCommissioned = (route.Gateways.Count != 0) && (route.Gateways.Count == route.NumberOfCommissionedGateways()),
                    Type                   = ProgressStartItem.ItemType.GATEWAYS
                },

                new ProgressStartItem()
                {
                    Name                   = Resources.PROGRESS_SENSORS,
                    Status                 = $"{route.NumberOfCommissionedSensors()}/{route.NumberOfSensors()}",
                    AllDevicesCommissioned = (route.NumberOfSensors() != 0) && (route.NumberOfSensors() == route.NumberOfCommissionedSensors()),
                    Type                   = ProgressStartItem.ItemType.SENSORS
                },

                new ProgressStartItem()
                {
                    Name                   = Resources.PROGRESS_RELAYS,
                    Status                 = $"{route.NumberOfCommissionedRelays()}/{route.RelayNodes.Count}",
                    AllDevicesCommissioned = (route.RelayNodes.Count != 0) && (route.RelayNodes.Count == route.NumberOfCommissionedRelays()),
                    Type                   = ProgressStartItem.ItemType.RELAYS
                }
            };

            // The bar values are set before subscribing. The handler, keyed to this instance, then
            // refreshes the sync text and the bar values on each RouteRefreshed message from a
            // RouteRefresh sender.
            UpdateProgressValues();
            MessagingCenter.Subscribe<RouteRefresh>(this, "RouteRefreshed", s => 
            {
                LastSyncText   = string.Format(Resources.LAST_SYNC, Globals.Settings?.FormattedTimeSinceLastLogin());
                UpdateProgressValues();
            });
        }

        /// <summary>
        /// Progress is the sum of commissioned gateways, sensors and relays, and MaxProgress is the
        /// sum of their totals. For example, 2/3 gateways, 5/10 sensors and 0/0 relays give
        /// Progress 7 and MaxProgress 13.
        /// </summary>
        private void UpdateProgressValues()
        {
            Progress    = _route.NumberOfCommissionedGateways() + _route.NumberOfCommissionedSensors() + _route.NumberOfCommissionedRelays();
            MaxProgress = _route.Gateways.Count + _route.NumberOfSensors() + _route.RelayNodes.Count;
        }

        /// <summary>
        /// Each branch pushes its detail page and clears IsBusy after the push. Sensors go to the
        /// functional-location view, which lists them by asset. A type outside the three cases does
        /// nothing.
        /// </summary>
        public async Task SelectItem(ProgressStartItem item)
        {
            switch(item.Type)
            {
                case ProgressStartItem.ItemType.GATEWAYS:
                    ProgressGatewaysView gw = new ProgressGatewaysView(_route.Gateways, Resources.PROGRESS_GATEWAYS_TITLE);
                    await _navigation.PushAsync(gw);
                    IsBusy = false;
                    break;

                case ProgressStartItem.ItemType.RELAYS:
                    ProgressRelaysView r = new ProgressRelaysView(_route, Resources.PROGRESS_RELAYS_TITLE);
                    await _navigation.PushAsync(r);
                    IsBusy = false;
                    break;

                case ProgressStartItem.ItemType.SENSORS:
                    ProgressFLView flView = new ProgressFLView(_route);
                    await _navigation.PushAsync(flView);
                    IsBusy = false;
                    break;
            }
        }

        /// <summary>
        /// Uses the same sums as UpdateProgressValues, so the example numbers there give "7/13".
        /// </summary>
        private string CreateTotalStatusString()
        {
            int commissioned = _route.NumberOfCommissionedGateways() + _route.NumberOfCommissionedSensors() + _route.NumberOfCommissionedRelays();
            int total        = _route.Gateways.Count + _route.NumberOfSensors() + _route.RelayNodes.Count;
            return $"{commissioned}/{total}";
        }

        /// <summary>
        /// Returns false for an empty route, because a total of zero fails the first check.
        /// </summary>
        private bool CalculateAllDevicesCommissioned()
        {
            int commissioned = _route.NumberOfCommissionedGateways() + _route.NumberOfCommissionedSensors() + _route.NumberOfCommissionedRelays();
            int total        = _route.Gateways.Count + _route.NumberOfSensors() + _route.RelayNodes.Count;
            return (total != 0) && (total == commissioned);
        }
    }

    /// <summary>
    /// One summary row, whose Type tells SelectItem which detail page to open.
    /// </summary>
    public class ProgressStartItem
    {
        public bool     AllDevicesCommissioned { get; set; }
        public string   Name                   { get; set; }
        public string   Status                 { get; set; }

        public enum ItemType
        {
            GATEWAYS,
            SENSORS,
            RELAYS
        }
        public ItemType Type { get; set; }
    }
}
