/*
 * Loads this page's compiled XAML, then sets its binding context to a new view model that receives
 * the page's navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ZendeskSupportView : ContentPage
	{
		public ZendeskSupportView()
		{
			InitializeComponent();

			BindingContext = new ZendeskSupportViewModel(Navigation);
		}
	}
}
