/*
 * Builds a gateway-commissioning page whose view model gets the page's navigation, the given
 * gateway state and an update flag.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommissionGatewayView : ContentPage
    {
        public CommissionGatewayView(GatewayState iGatewayState, bool iUpdate = false)
        {
            InitializeComponent();
            // The update flag defaults to false and is passed to the view model unchanged.
            var lViewModel = new CommissionGatewayViewModel(Navigation, iGatewayState, iUpdate);
            BindingContext = lViewModel;
        }
    }
}
