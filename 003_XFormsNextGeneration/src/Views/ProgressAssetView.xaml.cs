/*
 * Displays one asset on a page: wraps it in a ProgressAssetViewModel as the binding context, loads
 * the compiled XAML layout, then titles the page with the asset's name.
 */
using NextGenerationDataService;
using XFormsNextGeneration.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressAssetView : ContentPage
    {
        public ProgressAssetView(NGAsset asset)
        {
            BindingContext = new ProgressAssetViewModel(asset);

            InitializeComponent();

            Title = asset.Name;
        }
    }
}
