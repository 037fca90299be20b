/*
 * Runs a sensor firmware update over Bluetooth through the stages Start, Working, Completed and
 * Error. One button command starts the transfer, with callbacks that feed the progress bar and
 * labels. When the write finishes, a main-thread handler records success, unsubscribes and moves
 * to Completed or Error. The visibility and label properties are computed from the stage and do
 * not notify on their own, so every stage change is followed by explicit OnPropertyChanged calls
 * naming them. After the work ends, the same button closes the modal, sending a message on success
 * or disconnecting Bluetooth on failure.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using XFormsNextGeneration.Models;


namespace XFormsNextGeneration.ViewModels
{
	internal class FotaUpdateSensorViewModel : BaseViewModel
	{
		private SensorState _sensorState;
		private FirmwareUtilities _firmwareImage;

		private enum Stages
		{
			Start,
			Working,
			Completed,
			Error
		}
		private Stages _stage;

		private String _outcomeLabel;

		public FotaUpdateSensorViewModel(INavigation navigation, SensorState iSensorState, FirmwareUtilities _iFirmwareImage)
		{
			_navigation = navigation;

			_sensorState = iSensorState;
			_firmwareImage = _iFirmwareImage;

			_stage = Stages.Start;

			// For example, a ShortId of "ab12" becomes "ID: AB12".
			IDLabelText = $"ID: {_sensorState.DeviceInformation.ShortId}".ToUpper();

			CurrentFWText = string.Format(Resources.CURRENT_SENSOR_FIRMWARE, _sensorState.SoftwareVersion);
		}

		#region PrivateProperties
		/// <summary>
		/// Its setter notifies only "Stage"; the properties that depend on it must be raised by
		/// name.
		/// </summary>
		private Stages Stage
		{
			get { return _stage; }
			set { _stage = value; OnPropertyChanged(); }
		}
		#endregion

		#region FindSensorUI
		public string HeaderText => Resources.FIRMWARE_UPDATE;

		public string IDLabelText { get; internal set; }

		public string CurrentFWText { get; internal set; }

		public string UpdateConfirmationLabel =>
			string.Format(Resources.FOTA_UPDATE_CONFIRMATION,
				_firmwareImage.FirmwareVersion());

		/// <summary>
		/// Set only by FirmwareDataWritten, so it stays false until a write result arrives.
		/// </summary>
		public bool OperationCompletedSuccessfully { get; private set; }

		public bool CommissionSensorImageVisible
		{
			get => _stage == Stages.Start;
			// The assigned value is ignored; assigning only raises the notification. The same
			// holds for the other computed flags below.
			set => OnPropertyChanged();
		}

		public bool ActivityIndicatorVisible
		{
			get => _stage == Stages.Working;
			set => OnPropertyChanged();
		}

		public bool UpdatedOK
		{
			// Completed is entered only when the write succeeded, so in practice this is true
			// exactly in the Completed stage.
			get => _stage == Stages.Completed & OperationCompletedSuccessfully;
			set => OnPropertyChanged();
		}

		public bool UpdatedNotOK
		{
			get => _stage == Stages.Error & !OperationCompletedSuccessfully;
			set => OnPropertyChanged();
		}

		public bool WorkFinished
		{
			get => _stage == Stages.Completed | _stage == Stages.Error;
			set => OnPropertyChanged();
		}

		public bool ShowUpdateConfirmation
		{
			get => _stage == Stages.Start;
		}

		private double _progress;
		public double ProgressBarProgress
		{
			get
			{
				return _progress;
			}
			set
			{
				_progress = value; OnPropertyChanged();
			}
		}

		private string _progressValue;
		public string ProgressValueLabel
		{
			get
			{
				return _progressValue;
			}
			set
			{
				_progressValue = value;
				OnPropertyChanged();
			}
		}

		private string _timeRemainingLabel;
		public string TimeRemainingLabel
		{
			get { return _timeRemainingLabel; }
			set
			{
				_timeRemainingLabel = value;
				OnPropertyChanged();
			}
		}

		public string OutcomeLabel
		{
			// While Working it shows the latest text from the Bluetooth layer; in every other
			// stage it shows fixed success or failure text.
			get
			{
				if (_stage == Stages.Working)
				{
					return _outcomeLabel;
				}
				else if (!OperationCompletedSuccessfully)
				{
					return Resources.FOTA_UPDATE_UNSUCCESSFUL;
				}
				else
				{
					return Resources.FOTA_UPDATE_SUCCESSFUL;
				}
			}
			set
			{
				_outcomeLabel = value;
				// Each status message is also logged when a logger is present.
				Globals.Logger?.Add(value);
				OnPropertyChanged();
			}
		}

		private string _debugInfo;

		public string DebugInfo
		{
			get { return _debugInfo; }
			internal set
			{
				_debugInfo = value;
				Globals.Logger?.Add(value);
				OnPropertyChanged();
			}
		}

		public Color OutcomeLabelColour
		{
			get
			{
				// Keeps the default colour in every stage except Completed.
				if (_stage != Stages.Completed)
				{
					return _defaultTextColour;
				}
				else if (!OperationCompletedSuccessfully)
				{
					return (Color)Application.Current.Resources["CalnoraPrimaryRed"];
				}
				else
				{
					return (Color)Application.Current.Resources["GreenSuccess"];
				}
			}
			set => OnPropertyChanged();
		}

		public string MainButtonText
		{
			get
			{
				if (_stage == Stages.Start)
				{
					return Resources.UPDATE_SENSOR;
				}
				else
				{
					// After Start, the label reads DONE if the write succeeded and FINISH
					// otherwise.
					return OperationCompletedSuccessfully ? Resources.DONE : Resources.FINISH;
				}
			}
			set => OnPropertyChanged();
		}

		private Command _startFirmwareUpdate;
		public Command StartFirmwareUpdate
		{
			get { return _startFirmwareUpdate = _startFirmwareUpdate ?? new Command(async () => await HandleButtonAsync(), () => !IsBusy); }
		}

		/// <summary>
		/// The button's meaning depends on the stage: start the update, close after success, or
		/// close after failure.
		/// </summary>
		private async Task HandleButtonAsync()
		{
			if (_stage == Stages.Start)
			{
				await GoToUpdateAsync();
			}
			else if (OperationCompletedSuccessfully)
			{
				// Lets subscribers to this message refresh the scanned-sensor view before the
				// modal is popped.
				Xamarin.Forms.MessagingCenter.Send<FotaUpdateSensorViewModel>(this, SCANNED_SENSOR_VIEW_UPDATE_MESSAGE);
				await _navigation.PopModalAsync();
			}
			else
			{
				// Operation failed, disconnect from the Bluetooth and
				// then proceed.
				var ble = _sensorState.BLEPayload;
				if (ble != null)
					await ble.Disconnect();
				await _navigation.PopModalAsync();
			}
		}

		private async Task GoToUpdateAsync()
		{
			// Momentarily disable the Update Sensor button and start the progress spinner while the updating is being done.
			IsBusy = true;
			// Notifications for dependents follow because Stage raises only its own name.
			Stage = Stages.Working;
			OnPropertyChanged("CommissionSensorImageVisible");
			OnPropertyChanged("ActivityIndicatorVisible");
			OnPropertyChanged("WorkFinished");
			OnPropertyChanged("UpdatedNotOK");
			OnPropertyChanged("ShowUpdateConfirmation");

			var ble = _sensorState.BLEPayload;
			if (ble != null)
			{
				ble.RaiseProgressEvent += ProgressInfoReceived;
				ble.RaiseDebugEvent += Ble_RaiseDebugEvent;

				// A false result means the transfer did not start successfully, so the handlers
				// are removed and failure is shown right away. On true, completion arrives later
				// through FirmwareDataWritten.
				var result = await ble.SendFirmwareToSensor(_firmwareImage, FirmwareDataWritten, ProgressEvent, RemainingEvent);
				if (!result)
				{
					ble.RaiseProgressEvent -= ProgressInfoReceived;
					ble.RaiseDebugEvent -= Ble_RaiseDebugEvent;
					ShowUpdateFailed();
				}
			}
			else
			{
				ShowUpdateFailed();
			}
		}

		/// <summary>
		/// Clearing IsBusy re-enables the main button, which now reads FINISH and closes the view.
		/// </summary>
		private void ShowUpdateFailed()
		{
			IsBusy = false;
			Stage = Stages.Error;
			OnPropertyChanged("ActivityIndicatorVisible");
			OnPropertyChanged("WorkFinished");
			OnPropertyChanged("UpdatedNotOK");
			OnPropertyChanged("OutcomeLabel");
			OnPropertyChanged("MainButtonText");
		}

		private void ProgressEvent(object sender, ProgressEventArgs e)
		{
			ProgressBarProgress = e.ProgressValue;
			ProgressValueLabel = e.ProgressMessage;
		}

		private void RemainingEvent(object sender, ProgressEventArgs e)
		{
			TimeRemainingLabel = e.ProgressMessage;
		}

		private void FirmwareDataWritten(object sender, SuccessEventArgs e)
		{
			// Runs on the UI thread, so the property changes and the notifications they raise
			// happen there.
			Device.BeginInvokeOnMainThread(() =>
			{
				// Update the private variable with the result of the update.
				OperationCompletedSuccessfully = e.Success;
				IsBusy = false;

				var ble = _sensorState.BLEPayload;
				ble.RaiseProgressEvent -= ProgressInfoReceived;
				ble.RaiseDebugEvent -= Ble_RaiseDebugEvent;

				Stage = OperationCompletedSuccessfully ? Stages.Completed : Stages.Error;
				OnPropertyChanged("ActivityIndicatorVisible");

				OnPropertyChanged("WorkFinished");
				OnPropertyChanged("ShowUpdateConfirmation");
				OnPropertyChanged("UpdatedOK");
				OnPropertyChanged("UpdatedNotOK");
				OnPropertyChanged("OutcomeLabel");
				OnPropertyChanged("OutcomeLabelColour");
				OnPropertyChanged("MainButtonText");
				OnPropertyChanged("ShouldShowCancelButton");
			});
		}

		/// <summary>
		/// Lets code holding this view model check for a failed update.
		/// </summary>
		internal bool FotaUpdateEncounteredAnError()
		{

			return _stage == Stages.Error;
		}

		private Command _cancel;
		public Command CancelCommand
		{
			get { return _cancel = _cancel ?? new Command(async () => await CloseView(), () => !IsBusy); }
		}

		private async Task CloseView()
		{
			await _navigation.PopModalAsync();
		}
		private void Ble_RaiseDebugEvent(object sender, BleProgressEventArgs e)
		{
			DebugInfo = e.ProgressInfo;
		}

		/// <summary>
		/// Handles event from BLESensor object where it's currently doing something else.
		/// </summary>
		/// <param name="sender">BLESensor object from which the event emanates.</param>
		/// <param name="e">Arguments received.</param>
		private void ProgressInfoReceived(object sender, BleProgressEventArgs e)
		{
			OutcomeLabel = e.ProgressInfo;
		}
		#endregion

		/// <summary>
		/// Both command predicates read IsBusy, so they must be re-queried whenever it changes.
		/// </summary>
		protected override void SetControlIsBusy()
		{
			this.StartFirmwareUpdate.ChangeCanExecute();
			this.CancelCommand.ChangeCanExecute();
		}
	}
}
