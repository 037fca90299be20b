using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NextGenerationDataService;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressFLView : ContentPage
    {
        public ProgressFLView(NGRoute route)
        {
            InitializeComponent();

            // The view model gets this page's Navigation so it can push the tapped asset's next
            // page.
            BindingContext = new ProgressFLViewModel(Navigation, route);
        }

        // Handle navigation when a row is tapped on
        void Row_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Assumes the page's BindingContext is still the ProgressFLViewModel set in the
            // constructor; any other context leaves VM null and the next line throws.
            ProgressFLViewModel VM = BindingContext as ProgressFLViewModel;

            // Disable clicking on rows until we process the navigation
            VM.IsBusy = true;

            VM.SelectItem(e.Item as AssetItem);
        }
    }
}
