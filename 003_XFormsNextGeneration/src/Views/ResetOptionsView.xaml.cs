/*
 * Builds this compiled XAML page and binds it to a view model that receives the page's navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetOptionsView : ContentPage
    {
        public ResetOptionsView()
        {
            InitializeComponent();
            // The view model gets this page's own Navigation instance.
            BindingContext = new ResetOptionsViewModel(Navigation);
        }
    }
}
