/*
 * Builds a grouped list of a route's functional locations, with one group per location and one row
 * per asset showing its commissioned-sensor count. Tapping a row looks the asset up again in the
 * route by its ID and pushes the asset progress page for it.
 */
namespace XFormsNextGeneration.ViewModels
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using NextGenerationDataService;
    using Views;

    public class ProgressFLViewModel : BaseViewModel
    {
        private NGRoute _route;

        public List<AssetItemList>  FLItems { get; private set; }

        public ProgressFLViewModel(INavigation navigation, NGRoute route) : base()
        {
            _navigation = navigation;

            _route = route;
            List<AssetItemList> items = new List<AssetItemList>();
            foreach(var fl in route.FunctionalLocations)
            {
                var fLList = new AssetItemList() { FLName = fl.Name };
                // Status reads commissioned over total: 2 of 3 sensors gives "2/3" and a false
                // flag. An asset with no sensors shows "0/0" and is not marked complete either.
                foreach(var asset in fl.Assets)
                    fLList.Add(new AssetItem()
                    {
                        AssetName = asset.Name,
                        Status    = $"{asset.NumberOfCommissionedSensors()}/{asset.NumberOfSensors()}",
                        AllDevicesCommissioned = (asset.NumberOfSensors() != 0) && ((asset.NumberOfSensors() == asset.NumberOfCommissionedSensors())),
                        AssetID = asset.ID
                    });
                items.Add(fLList);
            }
            FLItems = items;
        }

        public async Task SelectItem(AssetItem item)
        {
            ProgressAssetView assetView = new ProgressAssetView(_route.FindAssetById(item.AssetID));
            await _navigation.PushAsync(assetView);
            // IsBusy is cleared only after the push has completed.
            IsBusy = false;
        }
    }

    /// <summary>
    /// A group is itself the list of its assets. AssetItems returns this same instance, so a
    /// grouped list view can bind both the header name and the items.
    /// </summary>
    public class AssetItemList: List<AssetItem>
    {
        public string FLName { get; set; }
        public List<AssetItem> AssetItems => this;
    }

    public class AssetItem
    {
        public bool   AllDevicesCommissioned { get; set; }
        public string AssetName              { get; set; }
        public string Status                 { get; set; }
        public int    AssetID                { get; set; }
    }
}
