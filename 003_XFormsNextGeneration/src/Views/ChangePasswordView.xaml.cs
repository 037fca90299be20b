/*
 * Builds the compiled XAML page, binds a ChangePasswordViewModel made from its navigation and
 * launch option, then keeps that view model's navigation bar height.
 */
using XFormsNextGeneration.Models;
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ChangePasswordView : ContentPage
	{
		double _NavBarHeight = 0;

		public ChangePasswordView(ModalOption launchOption)
		{
			InitializeComponent();
			this.BindingContext = new ChangePasswordViewModel(this.Navigation, launchOption);
			// This cast throws unless ChangePasswordViewModel derives from BaseViewModel.
			BaseViewModel bvm = (BaseViewModel)this.BindingContext;
			_NavBarHeight = bvm.NavigationBarHeight;
		}
	}
}
