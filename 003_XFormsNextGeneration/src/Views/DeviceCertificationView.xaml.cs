/*
 * Loads the compiled XAML page and makes a new view model its binding source.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceCertificationView : ContentPage
    {
        public DeviceCertificationView()
        {
            InitializeComponent();
            // The view model gets this page's INavigation, giving it access to the page navigation
            // stack.
            BindingContext = new DeviceCertificationViewModel(Navigation);
        }
    }
}
