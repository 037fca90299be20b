/*
 * Shows a compiled XAML page whose bindings resolve against a CommissionSensorViewModel built from
 * the page's own Navigation and the sensor state passed in.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CommissionSensorView : ContentPage
	{
		/// <summary>
		/// The sensor state goes straight to the view model; this constructor keeps no reference to
		/// it.
		/// </summary>
		public CommissionSensorView(SensorState iSensorState)
		{
			InitializeComponent();
            BindingContext = new CommissionSensorViewModel(Navigation, iSensorState);
		}
	}
}
