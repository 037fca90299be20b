/*
 * Turns an asset's sensor locations into display rows for the asset progress page, one row per
 * location in the same order.
 */
namespace XFormsNextGeneration.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Xamarin.Forms;
    using NextGenerationDataService;

    public class ProgressAssetViewModel : BaseViewModel
    {
        public List<ProgressAssetItem>   ListItems { get; }

        public ProgressAssetViewModel(NGAsset asset) : base()
        {
            // A location that is not commissioned shows the NO_SENSOR text instead of its sensor
            // UID, and IsCommissioned() is evaluated once for the text and once for the flag.
            ListItems = asset.SensorLocations.Select(x => new ProgressAssetItem()
                                               {
                                                   SensorName     = x.Name,
                                                   SensorIDText   = x.IsCommissioned() ? x.SensorUID : Resources.NO_SENSOR,
                                                   IsCommissioned = x.IsCommissioned()
                                               }).ToList();
        }
    }

    public class ProgressAssetItem
    {
        public bool      IsCommissioned { get; set; }
        public string   SensorIDText    { get; set; }
        public string   SensorName      { get; set; }
    }
}
