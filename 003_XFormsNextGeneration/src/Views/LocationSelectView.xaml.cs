/*
 * Tapping an item in this page's list advances its bound view model to the next selection step.
 * Which constructor runs decides the view model type, gateway or sensor, and the tap handler
 * checks the binding context against each supported type. Each branch clears the view model's
 * LocationListEnabled flag before stepping, so repeat taps are ignored.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NextGenerationDataService;
using XFormsNextGeneration.ViewModels;
using XFormsNextGeneration.Models;

namespace XFormsNextGeneration.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LocationSelectView : ContentPage
	{
        public LocationSelectView(GatewayState iGatewayState, GatewaySelectViewModel.ModelLayer iFlowControl)
        {
            InitializeComponent();

            // Gateway flow: the tap handler's GatewaySelectViewModel branch handles this binding
            // context.
            BindingContext = new GatewaySelectViewModel(Navigation, iGatewayState, iFlowControl);
        }

        public LocationSelectView(SensorState iSensorState, NGBase.Layers iLayer)
        {
            InitializeComponent();

            // Sensor flow: the tap handler's LocationSelectViewModel branch handles this binding
            // context.
            BindingContext = new LocationSelectViewModel(Navigation, iSensorState, iLayer);
        }


		void SelectedLocation_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			// The "as" cast gives null for any other type, so only the branch matching the bound
			// view model does anything.
			var viewModel = BindingContext as LocationSelectViewModel;
			if (viewModel != null)
			{
				if (!viewModel.LocationListEnabled)
				{
					return;
				}

				// Because the flag is cleared first, later taps return early until it is set true
				// again.
				viewModel.LocationListEnabled = false;

				viewModel.StepToNextSelectionAsync();
			}

			var gatewayviewModel = BindingContext as GatewaySelectViewModel;
			if (gatewayviewModel != null)
			{
				if (!gatewayviewModel.LocationListEnabled)
				{
					return;
				}

				gatewayviewModel.LocationListEnabled = false;

				gatewayviewModel.StepToNextSelectionAsync();
			}

			// This branch acts only when a GeneralSelectorViewModel is assigned to BindingContext
			// outside these constructors.
			var generalViewModel = BindingContext as GeneralSelectorViewModel;
			if (generalViewModel != null)
			{
				if (!generalViewModel.LocationListEnabled)
				{
					return;
				}

				generalViewModel.LocationListEnabled = false;

				generalViewModel.StepToNextSelectionAsync();
			}
		}

	}
}
