/*
 * Xamarin.Forms page, compiled from XAML, whose bindings read from the EndpointViewModel passed to
 * its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EndpointView : ContentPage
    {
        public EndpointView(EndpointViewModel viewModel)
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so it reaches the controls that the XAML
            // creates.
            BindingContext = viewModel;
        }
    }
}
