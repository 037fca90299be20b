/*
 * Backs the add/edit form for a server endpoint (name, URL, port, TLS flag) and reports the
 * outcome through an awaitable task. The constructor fills the form from the launch option, and
 * three lazily created commands route to cancel, save or delete. Each of these ends by completing
 * the task from Completed, so Completed must be called before any command runs. Save chooses
 * between adding and updating by whether an endpoint was passed in, not by the launch option.
 */
using System;
using Xamarin.Forms;
using SqlCache;
using System.Threading.Tasks;
using XFormsNextGeneration.Models;
using XFormsNextGeneration;

namespace XFormsNextGeneration.ViewModels
{
	public class EndpointViewModel : BaseViewModel
	{
		/// <summary>
		/// In AddNew mode the port defaults to "8883" with TLS on; Edit copies every field from the
		/// endpoint. Any other option leaves all fields unset.
		/// </summary>
		public EndpointViewModel(INavigation navigation, ModalOption launchOption, ServerEndpoint endpoint)
		{
			_endpoint = endpoint;

			_navigation = navigation;
			if (launchOption == ModalOption.AddNew)
			{
				ViewAction = Resources.ADD_BROKER_TITLE;
				ViewInstruction = Resources.ADD_BROKER_INSTRUCTION;
				PrimaryButtonText = Resources.ADD;
				IsDeleteButtonVisible = false;
				ServerPort = 8883.ToString();
				UseSecurity = true;
			}
			else if (launchOption == ModalOption.Edit)
			{
				ViewAction = endpoint.FriendlyName;
				ViewInstruction = Resources.EDIT_BROKER_INSTRUCTION;
				PrimaryButtonText = Resources.SAVE_BROKER;
				FriendlyName = endpoint.FriendlyName;
				ServerURL = endpoint.URL;
				ServerPort = endpoint.Port.ToString();
				UseSecurity = endpoint.UseTLS;
				IsDeleteButtonVisible = true;
			}
		}

		/// <summary>
		/// Has no change notification of its own; it reads ViewAction at the moment it is queried.
		/// </summary>
		public string HeaderText => ViewAction;

		private string _viewAction;
		public string ViewAction
		{
			get { return _viewAction; }
			set { _viewAction = value; OnPropertyChanged(); }
		}

		private string _viewInstruction;
		public string ViewInstruction
		{
			get { return _viewInstruction; }
			set { _viewInstruction = value; OnPropertyChanged(); }
		}

		private string _primaryButtonText;
		public string PrimaryButtonText
		{
			get { return _primaryButtonText; }
			set { _primaryButtonText = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Set only in the constructor and raises no change notification.
		/// </summary>
		public bool IsDeleteButtonVisible { get; internal set; }

		private string _friendlyName;
		public string FriendlyName
		{
			get { return _friendlyName; }
			set { _friendlyName = value; OnPropertyChanged(); }
		}

		private string _serverURL;
		public string ServerURL
		{
			get { return _serverURL; }
			set { _serverURL = value; OnPropertyChanged(); }
		}

		private string _serverPort;
		public string ServerPort
		{
			get { return _serverPort; }
			set { _serverPort = value; OnPropertyChanged(); }
		}

		private bool _useSecurity;
		public bool UseSecurity
		{
			get { return _useSecurity; }
			set { _useSecurity = value; OnPropertyChanged(); }
		}

		private Command _cancel;
		public Command CancelCommand
		{
			// Created once and then reused, so ChangeCanExecute in SetControlIsBusy reaches the
			// same instance the view is bound to; it is disabled while IsBusy is true.
			get { return _cancel = _cancel ?? new Command(() => CloseView(), () => !IsBusy); }
		}

		private Command _saveBroker;
		public Command SaveBrokerCommand
		{
			get { return _saveBroker = _saveBroker ?? new Command(async () => await UpdateAndClose(), () => !IsBusy); }
		}

		private Command _deleteBroker;
		public Command DeleteBrokerCommand
		{
			get { return _deleteBroker = _deleteBroker ?? new Command(async () => await DeleteAndClose(), () => !IsBusy); }
		}



		/// <summary>
		/// Completes with false, meaning the form was closed without saving.
		/// </summary>
		public void CloseView()
		{
			IsBusy = true;
			_taskCompletionSource.SetResult(false);
		}

		/// <summary>
		/// The delete command is refreshed here too, so its enabled state follows IsBusy.
		/// </summary>
		protected override void SetControlIsBusy()
		{
			this.CancelCommand.ChangeCanExecute();
			this.SaveBrokerCommand.ChangeCanExecute();
			this.DeleteBrokerCommand.ChangeCanExecute();
		}

		/// <summary>
		/// Rejects null, empty, non-numeric and out-of-range text: "8883" passes, while "0",
		/// "70000" and "abc" fail (the parse exception is caught).
		/// </summary>
		private bool ValidatePort(string port)
		{
			if (string.IsNullOrEmpty(port))
			{
				return false;
			}
			try
			{
				var convertedPort = Int32.Parse(port);
				return !(convertedPort <= 0 || convertedPort > 65535);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// A whitespace-only value passes; the URL is trimmed when stored, but the name is not.
		/// </summary>
		private bool ValidateNotEmpty(string value)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks name, then URL, then port, and shows an alert for the first failure only. On
		/// failure the task stays pending so the user can correct the form and save again.
		/// </summary>
		private async Task UpdateAndClose()
		{
			if (!ValidateNotEmpty(FriendlyName))
			{
				await Application.Current.MainPage.DisplayAlert(null, Resources.NAME_CANNOT_BE_EMTPY, Resources.OK);
			}
			else if (!ValidateNotEmpty(ServerURL))
			{
				await Application.Current.MainPage.DisplayAlert(null, Resources.MUST_BE_VALID_ADDRESS, Resources.OK);
			}
			else if (!ValidatePort(ServerPort))
			{
				await Application.Current.MainPage.DisplayAlert(null, Resources.MUST_BE_VALID_PORT, Resources.OK);
			}
			else
			{
				IsBusy = true;

				if (_endpoint == null)
				{
					var newEndpoint = new ServerEndpoint();
					newEndpoint.FriendlyName = FriendlyName;
					newEndpoint.URL = ServerURL.Trim();
					newEndpoint.Port = Convert.ToInt32(ServerPort);
					newEndpoint.UseTLS = UseSecurity;
					_persistent.AddConnection(newEndpoint);
				}
				else
				{
					_endpoint.FriendlyName = FriendlyName;
					_endpoint.URL = ServerURL.Trim();
					_endpoint.Port = Convert.ToInt32(ServerPort);
					_endpoint.UseTLS = UseSecurity;
					_persistent.UpdateConnection(_endpoint);
				}
				_taskCompletionSource.SetResult(true); //signal completion
			}
		}

		/// <summary>
		/// Set just before the connection is removed, so callers can tell a deletion from an
		/// ordinary save, since both complete with true.
		/// </summary>
		internal bool Deleted { get; set; }
		/// <summary>
		/// An endpoint that is currently selected cannot be deleted and only triggers an alert.
		/// </summary>
		private async Task DeleteAndClose()
		{
			if (_endpoint.Selected)
			{
				await Application.Current.MainPage.DisplayAlert("", Resources.MONITOR_IN_USE, Resources.OK);
			}
			else
			{
				var title = String.Format(Resources.CONFIRM_DELETE_MONITOR);
				var delete = Resources.BUTTON_DELETE;

				var response = await Application.Current.MainPage.DisplayActionSheet(Resources.DELETE_BROKER_CONFIRMATION, Resources.CANCEL, delete);
				// Only a choice matching the delete button text goes ahead; cancelling or
				// dismissing the sheet leaves the form open and the task pending.
				if (response == delete)
				{
					IsBusy = true;
					Deleted = true;

					_persistent.DeleteConnection(_endpoint);

					_taskCompletionSource.SetResult(true); //signal completion
				}
			}
		}

		private TaskCompletionSource<bool> _taskCompletionSource;
		/// <summary>
		/// Each call replaces the completion source, so only the task from the latest call is
		/// completed.
		/// </summary>
		public Task<bool> Completed()
		{
			_taskCompletionSource = new TaskCompletionSource<bool>();
			return _taskCompletionSource.Task;
		}

		ServerEndpoint _endpoint;

	}
}
