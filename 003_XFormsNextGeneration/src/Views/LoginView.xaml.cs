/*
 * Login page code-behind that forwards entry text, entry completions and button clicks to a
 * LoginViewModel held as its binding context. Finishing the password starts the remote login, and
 * one handler maps three certificate-trust buttons to a trust response.
 */
using System;
using XFormsNextGeneration.CustomComponents;
using XFormsNextGeneration.Models;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Views
{

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginView : Xamarin.Forms.ContentPage
	{
	    
		public LoginView (string iCurrentUserName = "")
		{
			InitializeComponent();

		    // The view model gets this page's Navigation and the passed-in user name, which is
		    // empty by default.
		    this.BindingContext = new ViewModels.LoginViewModel(Navigation, iCurrentUserName);

		  
        }

        protected override void OnAppearing()
	    {
	        base.OnAppearing();

	        // If a global user exists, the session is processed; otherwise only the user name is
	        // refreshed. Broker details are refreshed in both cases.
	        if (this.BindingContext is ViewModels.LoginViewModel lViewModel)
	        {
	            if (Globals.User != null)
	            {
	                lViewModel.ProcessLoginSession();
	            }
	            else
	            {
	                lViewModel.UpdateUserName();
	            }

	            lViewModel.UpdateBrokerDetails();
	        }
        }
        private void Username_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
		{
			// The pattern match skips the update when the binding context is not a LoginViewModel.
			if (this.BindingContext as ViewModels.LoginViewModel is ViewModels.LoginViewModel viewModel)
			{
				viewModel.UserName = e.NewTextValue;   
			}
		}

		private void Password_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
		{
			if (this.BindingContext as ViewModels.LoginViewModel is ViewModels.LoginViewModel viewModel)
			{
				viewModel.Password = e.NewTextValue;   
			}
		}

		private void Username_Completed(object sender, EventArgs e)
		{
            // Pressing return on the user name moves focus straight to the password entry.
            eLoginPassword.SetFocus();
		}

		private void Password_Completed(object sender, EventArgs e)
		{
            if (this.BindingContext as ViewModels.LoginViewModel is ViewModels.LoginViewModel viewModel)
		    {
		        viewModel.AccessLoginUserRemotely();
            }
		}

	    private void btnTrustAlways_Clicked(object sender, EventArgs e)
	    {
	        ViewModels.LoginViewModel viewModel = this.BindingContext as ViewModels.LoginViewModel;

	        // Three buttons share this handler, and the sender decides the response. Any other
	        // sender does nothing.
	        if (sender == btnTrustOnce)
            { 
                viewModel.UserHasResponded(CertificateTrustResponses.TrustOnce);
	        }
	        else if (sender == btnTrustAlways)
	        { 
	            viewModel.UserHasResponded(CertificateTrustResponses.TrustAlways);
	        }
	        else if (sender == btnDoNotTrust)
	        {
	            viewModel.UserHasResponded(CertificateTrustResponses.DoNotTrust);
	        }
	    }
	}
}
