/*
 * XAML page whose controls bind to a view model built from the page's navigation and a supplied
 * gateway state.
 */
using XFormsNextGeneration.Models;
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScannedGatewayView : ContentPage
    {
        public ScannedGatewayView(GatewayState iGatewayState)
        {
            InitializeComponent();
            // Setting this after InitializeComponent lets the bindings declared in the XAML
            // resolve against this view model.
            BindingContext = new ScannedGatewayViewModel(Navigation, iGatewayState);
        }
    }
}
