/*
 * Shows a supplied gateway list under a supplied title, binding the page to a view model given the
 * list and this page's navigation.
 */
using XFormsNextGeneration.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;
using NextGenerationDataService;

namespace XFormsNextGeneration.Views
{
    public partial class ProgressGatewaysView : ContentPage
    {
        
        public ProgressGatewaysView(List<NGGateway> gateways, string title)
        {
            // Loads the XAML-defined controls before the binding context and title are set.
            InitializeComponent();
            BindingContext = new ProgressGatewaysViewModel(Navigation, gateways);
            Title = title;
        }

    }
}
