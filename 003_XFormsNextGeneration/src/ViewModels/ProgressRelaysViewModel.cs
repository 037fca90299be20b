/*
 * Builds the relay nodes of a route into groups, one group per gateway named after it, for the
 * relay progress page.
 */
namespace XFormsNextGeneration.ViewModels
{
    using System.Collections.Generic;
    using Xamarin.Forms;
    using NextGenerationDataService;

    public class ProgressRelaysViewModel : BaseViewModel
    {
        public List<ProgressRelayItemList>   ListItems { get; }

        public ProgressRelaysViewModel(INavigation navigation, NGRoute route)
        {
            _navigation = navigation;

            List<ProgressRelayItemList> items = new List<ProgressRelayItemList>();
            foreach(var gateway in route.Gateways)
            {
                var relays = new ProgressRelayItemList() { GatewayName = gateway.Name };
                // Each relay row shows its name and its commissioning state. Its location comes
                // from its commissioning data and is null when that data is missing.
                foreach(var node in gateway.RelayNodes())
                    relays.Add(new ProgressRelayItem()
                               {
                                   Name           = node.Name,
                                   IsCommissioned = node.IsCommissioned(),
                                   Location       = node.CommissioningData?.LocationString
                               });

                // A gateway with no relay nodes gets no group, so the list can hold fewer groups
                // than the route has gateways and is empty when no gateway has relays.
                if (relays.Count > 0)
                    items.Add(relays);
            }

            ListItems = items;
        }
    }

    public class ProgressRelayItemList: List<ProgressRelayItem>
    {
        public string GatewayName { get; set; }
        public List<ProgressRelayItem> ProgressRelayItems => this;
    }

    public class ProgressRelayItem
    {
        public bool    IsCommissioned { get; set; }
        public string  Name           { get; set; }
        public string  Location       { get; set; }
    }
}
