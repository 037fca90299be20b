/*
 * Builds a page whose binding context is a view model made from its navigation, sensor state and
 * firmware image, and exposes that view model's update-error check.
 */
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.Models;

namespace XFormsNextGeneration.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FotaUpdateSensorView : ContentPage
	{
		public FotaUpdateSensorView(SensorState iSensorState, FirmwareUtilities _iFirmwareImage)
		{
			InitializeComponent();

			BindingContext = new FotaUpdateSensorViewModel(Navigation, iSensorState, _iFirmwareImage);
		}

		internal bool FotaUpdateError()
		{
			// Relies on BindingContext still holding the constructor's view model; any other type
			// makes the cast null and the call throw.
			return (BindingContext as FotaUpdateSensorViewModel).FotaUpdateEncounteredAnError();
		}
	}
}
