/*
 * Shows a summary page for one route by giving a new view model this page's Navigation and the
 * route, then binding to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NextGenerationDataService;
using XFormsNextGeneration.ViewModels;
namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteSummaryView : ContentPage
    {
        public RouteSummaryView(NGRoute iRoute)
        {
            InitializeComponent();

            BindingContext = new RouteSummaryViewModel(this.Navigation, iRoute);
        }
    }
}
