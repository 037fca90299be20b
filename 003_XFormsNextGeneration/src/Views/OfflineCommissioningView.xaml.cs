/*
 * Page that binds to a view model given this page's Navigation, and on disappearing calls the view
 * model's SaveSettings and then sends an "OfflineCommissioningChanged" message from itself.
 */
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfflineCommissioningView : ContentPage
    {
        public OfflineCommissioningView()
        {
            InitializeComponent();

            var viewModel = new OfflineCommissioningViewModel(Navigation);
            BindingContext = viewModel;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            (this.BindingContext as OfflineCommissioningViewModel).SaveSettings();
            // Sent only after SaveSettings has returned.
            MessagingCenter.Send(this, "OfflineCommissioningChanged");
        }
    }
}
