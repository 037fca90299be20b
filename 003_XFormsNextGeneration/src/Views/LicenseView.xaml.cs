/*
 * Code-behind for a XAML-compiled page that loads its layout and binds it to a license view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LicenseView : ContentPage
    {
        public LicenseView()
        {
            InitializeComponent();
            // The view model is handed this page's Navigation, and it is set after the layout
            // loads.
            BindingContext = new LicenseViewModel(Navigation);
        }
    }
}
