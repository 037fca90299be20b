/*
 * Displays a scanned sensor page whose ScannedSensorViewModel gets this page's Navigation and the
 * given SensorState, and resets and refreshes its commissioning state each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScannedSensorView : ContentPage
    {
        public ScannedSensorView(SensorState iSensorState)
        {
            InitializeComponent();

            BindingContext = new ScannedSensorViewModel(Navigation, iSensorState);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Relies on BindingContext still holding the view model set in the constructor, since
            // the result is used without a null check.
            var vm = BindingContext as ScannedSensorViewModel;
            vm.GoingOnToCommission = false;
            vm.UpdateOfflineCommissioningBindings();
        }
    }
}
