/*
 * Maps a list of gateways to display rows for the gateway progress page, keeping their order.
 */
namespace XFormsNextGeneration.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Xamarin.Forms;
    using NextGenerationDataService;

    public class ProgressGatewaysViewModel : BaseViewModel
    {
        public List<ProgressGatewayItem>   ListItems { get; }

        public ProgressGatewaysViewModel(INavigation navigation, List<NGGateway> gateways) : base()
        {
            _navigation = navigation;

            // A gateway counts as commissioned only when its Result is Successful, and any other
            // result shows as not commissioned. A gateway with no Configuration gets a null
            // Location.
            ListItems = gateways.Select(x => new ProgressGatewayItem()
                                         {
                                             Name           = x.Name,
                                             IsCommissioned = x.Result == CommissioningResult.Successful,
                                             Location      = x.Configuration?.LocationString
                                         }).ToList();
        }
    }

    public class ProgressGatewayItem
    {
        public bool     IsCommissioned { get; set; }
        public string   Name           { get; set; }
        public string   Location       { get; set; }
    }
}
