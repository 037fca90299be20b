using System;
using System.Collections.Generic;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using XFormsNextGeneration.Views;
using XFormsNextGeneration.ViewModels;
using XFormsNextGeneration.Models;

namespace XFormsNextGeneration
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class App : Application
	{
		private static App instance = null;
		private static readonly object padlock = new object();

		public static App Instance
		{
			get
			{
				lock (padlock)
				{
					if (instance == null)
					{
						instance = new App();
					}
					return instance;
				}
			}
		}

		private App()
		{
			InitializeComponent();
			MainPage = new NavigationPage(new LoginView("")); 
		}

		protected override void OnStart()
		{
			// Handle when your app starts
			Globals.ApplicationLog?.Add("OnStart " + DateTime.Now.ToLongTimeString());

#if DEBUG
			Debug.WriteLine("OnStart");
#endif // DEBUG
			Microsoft.AppCenter.AppCenter.Start("android=" + "<android-app-secret>" + ";" + "ios=" + "<ios-app-secret>", typeof(Analytics), typeof(Crashes));
			MessagingCenter.Subscribe<ICrossPlatformMessage>(this, "APP_ENTERS_BACKGROUND", AppBackgroundedDelay);
		}

		private void AppBackgroundedDelay(ICrossPlatformMessage iMessage)
		{
			Globals.ApplicationLog?.Add(iMessage.Message + " AppBackgroundedDelay " + DateTime.Now.ToLongTimeString());

			if (Device.RuntimePlatform == Device.iOS)
			{
				BaseViewModel.DisconnectBle();
			}
		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
			Globals.ApplicationLog?.Add("OnSleep " + DateTime.Now.ToLongTimeString());
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
			Globals.ApplicationLog?.Add("OnResume " + DateTime.Now.ToLongTimeString());
		}


		public bool DoBack
		
		{
			get
			{
				
				if (MainPage is NavigationPage nav)
				{				
					if (nav.CurrentPage.BindingContext as BaseViewModel is LoginViewModel ||
						nav.CurrentPage.BindingContext as BaseViewModel is StartingOptionsViewModel
						)
					{
						// Kill the app when back is pressed on LoginView/StartingOptionsView
						if (Debugger.IsAttached) Process.GetCurrentProcess().Kill();
					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is GatewaySelectViewModel gsvm)			
					{
						// This logic has to prevent the back button from doing anything during commissioning
						return !gsvm.CommissioningBusy();
					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is ScannedGatewayViewModel sgvm)
					{
						return !sgvm.CommissioningBusy();
					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is SensorScanViewModel ssvm) 
					{
						// This logic handles how the back button works on this screen
						if (ssvm.ModalSelectionViewActive)
						{
							ssvm.RestoreScannedSensors();
						}
						else if (ssvm is SensorScanViewModel)
						{
							if (ssvm.IsBusy)
							{
								// Stop the BLE scan
								ssvm.CancelConnection = true;
							}
							else
							{
								ssvm.RestoreScannedSensors();
							}
						}



					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is ScannedSensorViewModel ssvm2) 
					{
						// This logic handles how the back button works on this screen
						if (!ssvm2.IsBusy) {
							BaseViewModel.DisconnectBle();
							return ssvm2.AllowBackButton;
						}
						else
						{
							return false;
						}
					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is GatewayScanViewModel)
					{
						// Disconnect BLE
						BaseViewModel.DisconnectBle();
					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is GeneralSelectorViewModel gsvm2 && gsvm2.LogViewVisible)
					{
						LogViewModel lvm = gsvm2.LogViewModelInstance();
						if (lvm != null)
						{
							MessagingCenter.Send<LogViewModel>(lvm, "EnableListView");
							MessagingCenter.Unsubscribe<GeneralSelectorViewModel>(gsvm2, "DELETE_LOG_FILE");
						}
						
					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is NetworkSettingsViewModel nsvm && nsvm.EndpointViewModelInstance != null)
					{
						// Handle when Tcp Endpoint List is being viewed
						nsvm.EndpointViewModelInstance.CloseView();
						return false;

					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is SettingsViewModel svm)
					{
						// Handle when one of the modal forms is open
						if (svm.ModalFormOpen)
						{
							svm.ClearModalForm();
						}
						return false;
					}
					else if (nav.CurrentPage.BindingContext as BaseViewModel is ZendeskTicketConfirmationViewModel ztcvm)
					{
						ztcvm.BackToSupport.Execute(this);
						return false;
					}
					
				}

				return true;
			}
			
		}

	}
}
