/*
 * Page that binds a ProgressRelaysViewModel, built from its own Navigation and the given route,
 * and shows the caller's title.
 */
using NextGenerationDataService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressRelaysView : ContentPage
    {
        public ProgressRelaysView(NGRoute route, string title)
        {
            InitializeComponent();

            // Set after InitializeComponent, so the XAML bindings resolve against this view model.
            BindingContext = new ViewModels.ProgressRelaysViewModel(Navigation, route);

            Title = title;
        }
    }
}
