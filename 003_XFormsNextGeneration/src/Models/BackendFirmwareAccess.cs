/*
 * Connects the app to the MQTT back end and fetches sensor firmware from it. LoginToBroker creates
 * the MQTTCommunications client, and its login callback subscribes to the client's metadata and
 * fragment events when login succeeds. RefreshFirmwareList and RequestFirmwareFragment each
 * publish a request and then wait on a shared TaskCompletionSource. The matching back-end handler
 * completes it with true, or a background delay completes it with false when time runs out.
 * Results reach the caller's handler, or an empty list or null fragment if nothing useful arrived.
 * The completion source, cancellation source and received data live in single fields, so a request
 * should be awaited before the next starts.
 */
namespace XFormsNextGeneration.Models
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;

	using Newtonsoft.Json;

	using NextGenerationDataService;
	using NextGenerationDataService.Gateway;

	using Xamarin.Essentials;

	class BackendFirmwareAccess
	{
		public class FirmwareListEventArgs : EventArgs
		{
			public FirmwareListEventArgs(List<BackEndFirmwareInfo> iFirmwareInfo)
			{
				FirmwareMetaData = iFirmwareInfo;
			}

			public List<BackEndFirmwareInfo> FirmwareMetaData { get; private set; }
		}

		public event EventHandler<FirmwareListEventArgs> RaiseMetaDataEvent;

		protected virtual void OnRaiseUserEvent(FirmwareListEventArgs e)
		{
			RaiseMetaDataEvent?.Invoke(this, e);
		}

		public class FirmwareFragmentEventArgs : EventArgs
		{
			public FirmwareFragmentEventArgs(Filedata.FileData iFirmwareData)
			{
				FirmwareData = iFirmwareData;
			}

			public Filedata.FileData FirmwareData { get; private set; }
		}

		/// <summary>
		/// Pairs the metadata deserialized from JSON with the fragment count and firmware type that
		/// arrived in the same back-end message.
		/// </summary>
		public class BackEndFirmwareInfo
		{
			public FirmwareInfo Info { get; set; }
			public uint NumberOfFragments { get; set; }
			public NGEnums.CM_FirmWareType FirmwareType { get; set; }
		}

		/// <summary>
		/// Filled by the metadata handler and cleared at the start of each refresh; the refresh
		/// passes this same list instance to the caller.
		/// </summary>
		private List<BackEndFirmwareInfo> _firmwareMetaData = new List<BackEndFirmwareInfo>();

		private Filedata.FileData _receivedFragment;

		/// <summary>
		/// Shared by both request methods: a new request replaces it, and the back-end handlers
		/// complete whichever one is current.
		/// </summary>
		private TaskCompletionSource<bool> _allInfoReceivedSource;

		private CancellationTokenSource _allInfoCancellationSource;

		#region APP INTERFACING

		private MQTTCommunications _mQTTCommunications;

		/// <summary>
		/// Log into the Next Generation cloud
		/// </summary>
		public async Task LoginToBroker()
		{
			var _NetworkAccess = Connectivity.NetworkAccess;
			// Without Internet or local network access the method does nothing and logs nothing.
			if ((_NetworkAccess == NetworkAccess.Internet) | (_NetworkAccess == NetworkAccess.Local))
			{
				Log("Logging in to back end");

				DateTime _Start = DateTime.Now;

				try
				{
					Log($"Beginning online log in to MQTT broker at backend: {Globals.EndPoint.URL}:{Globals.EndPoint.Port}");

					_mQTTCommunications = new MQTTCommunications(Globals.EndPoint, Globals.Settings.ApplicationID);

					Log($"Logging in user: {Globals.User.UserName}");

					string _Password = await ViewModels.BaseViewModel.GetPassword();

					// Events are subscribed only in the callback passed here, and only when login
					// succeeds.
					await _mQTTCommunications.LogIn(Globals.User.UserName, _Password, LogInEventHandler);
				}
				catch (System.Exception _Ex)
				{
					Log($"Error logging in to back end: {_Ex.Message}");
				}
			}
		}

		private void LogInEventHandler(object sender, LogInSuccessEventArgs e)
		{
			if (e.Success)
			{
				_mQTTCommunications.FirmwareMetaDataEvent += _mQTTCommunications_FirmwareMetaDataEvent;
				_mQTTCommunications.FirmwareDataEvent += _mQTTCommunications_FirmwareDataEvent;

				Log($"User {Globals.User.UserName} logged in");
			}
			else
			{
				Log($"Failed to login to backend: {_mQTTCommunications.LogInResultInformation()}");
			}
		}

		public async Task LogOutAsync()
		{
			if (_mQTTCommunications != null)
			{
				// If the client is not connected, nothing is done here, including unsubscribing
				// the handlers.
				if(_mQTTCommunications.ClientConnected())
				{
					Log("Logging out from back end");

					_mQTTCommunications.FirmwareMetaDataEvent -= _mQTTCommunications_FirmwareMetaDataEvent;
					_mQTTCommunications.FirmwareDataEvent -= _mQTTCommunications_FirmwareDataEvent;
					await _mQTTCommunications.LogOut();
				}
			}
		}

		public bool IsLoggedIn()
		{
			if(_mQTTCommunications != null)
			{
				return _mQTTCommunications.LoggedIn();
			}
			return false;
		}

		/// <summary>
		/// Requests meta data from the backend for all firmware
		/// </summary>
		public async Task RefreshFirmwareList(EventHandler<FirmwareListEventArgs> iMetaDataReceivedEvent)
		{
			var _NetworkAccess = Connectivity.NetworkAccess;
			if ((_NetworkAccess == NetworkAccess.Internet ) | (_NetworkAccess == NetworkAccess.Local ))
			{
				if (_mQTTCommunications != null && _mQTTCommunications.LoggedIn())
				{
					Log($"Firmware list refresh from backend");

					try
					{
						DateTime start = DateTime.Now;

						// Clearing first makes the count checked after the wait reflect only
						// replies to this refresh.
						_firmwareMetaData.Clear();

						// Both sources must exist before publishing, because a reply can trigger
						// the handler, which uses them, as soon as it arrives.
						_allInfoReceivedSource = new TaskCompletionSource<bool>();
						_allInfoCancellationSource = new CancellationTokenSource();

						// Two requests are published, one per sensor firmware type, which is why
						// the metadata handler treats a count of 2 as complete.
						await _mQTTCommunications.PublishFirmwareMetaDataRequest(NGEnums.CM_FirmWareType.SensorStandard);
						await _mQTTCommunications.PublishFirmwareMetaDataRequest(NGEnums.CM_FirmWareType.SensorAlternate);

						// Timeout of 5 seconds. When a handler cancels the token first, Task.Delay
						// throws OperationCanceledException, so SetResult(false) is not reached.
						Task.Run(async () => {
							await Task.Delay(TimeSpan.FromMilliseconds(5000), _allInfoCancellationSource.Token);
							_allInfoReceivedSource.SetResult(false);
						});

						await _allInfoReceivedSource.Task;

						// The count is tested rather than the awaited bool. If only the standard
						// metadata arrives within 5 seconds, the wait ends with false but the one
						// entry is still delivered.
						if (_firmwareMetaData.Count != 0)
						{
							Log($"Firmware meta data received: {_firmwareMetaData.Count}");
							TimeSpan duration = DateTime.Now.Subtract(start);
							Log($"Time to obtain meta data: {duration.TotalMilliseconds} ms");
							iMetaDataReceivedEvent?.Invoke(this, new FirmwareListEventArgs(_firmwareMetaData));
							return;
						}
						else
						{
							Log($"Failed to get meta data from backend");
						}
					}
					catch (Exception _Ex)
					{
						Log($"Error getting firmware: {_Ex.Message}");
					}
				}

				// Reached when the client is not logged in, when an exception was caught, or when
				// no metadata arrived; the caller then gets an empty list. It is not reached when
				// the device is offline.
				iMetaDataReceivedEvent?.Invoke(this, new FirmwareListEventArgs(new List<BackEndFirmwareInfo>()));

			}
		}

		/// <summary>
		/// Routine to request a firmware fragment from the backend 
		/// </summary>
		public async Task RequestFirmwareFragment(Version iFirmwareVersion, NGEnums.CM_FirmWareType iFirmwareType, uint iFragmentNumber, EventHandler<FirmwareFragmentEventArgs> iFirmwareDataReceivedEvent)
		{
			var _NetworkAccess = Connectivity.NetworkAccess;
			if ((_NetworkAccess == NetworkAccess.Internet) | (_NetworkAccess == NetworkAccess.Local))
			{
				if (_mQTTCommunications != null && _mQTTCommunications.LoggedIn())
				{

					Log($"Requesting {iFirmwareType} firmware version {iFirmwareVersion} fragment {iFragmentNumber} from backend");
					 
					try
					{
						// Reset so that a fragment kept from an earlier request is not reported as
						// this one.
						_receivedFragment = null;

						_allInfoReceivedSource = new TaskCompletionSource<bool>();
						_allInfoCancellationSource = new CancellationTokenSource();

						await _mQTTCommunications.PublishFirmwareDataRequest(iFirmwareType, new NGGatewayFileRequest()
						{
							FRAGMENT_ID = iFragmentNumber,
							FIRMWARE_VERSION = iFirmwareVersion.ToString()
						});

						Task.Run(async () => {
							// Fragments get a 15 second timeout, against 5 seconds for metadata.
							await Task.Delay(TimeSpan.FromMilliseconds(15000), _allInfoCancellationSource.Token);
							_allInfoReceivedSource.SetResult(false);
						});

						await _allInfoReceivedSource.Task;

						if (_receivedFragment != null)
						{
							Log($"Firmware fragment {_receivedFragment.FRAGMENTNR} received");
							// A mismatched fragment number is only logged; the fragment is still
							// passed to the caller.
							if(iFragmentNumber != _receivedFragment.FRAGMENTNR)
							{
								Log($"Received fragment ID {_receivedFragment.FRAGMENTNR} but expecting {iFragmentNumber}!");
							}
							iFirmwareDataReceivedEvent?.Invoke(this, new FirmwareFragmentEventArgs(_receivedFragment));
							return;
						}
						else
						{
							Log($"Failed to get firmware fragment from backend");
						}
					}
					catch (Exception _Ex)
					{
						Log($"Error getting firmware fragment: {_Ex.Message}");
					}
				}
				// A null fragment tells the caller the request failed or timed out.
				iFirmwareDataReceivedEvent?.Invoke(this, new FirmwareFragmentEventArgs(null));
			}
		}

		#endregion

		#region BACKEND INTERFACING

		/// <summary>
		/// Routine to receive firmware meta data from the backend
		/// </summary>
		private void _mQTTCommunications_FirmwareMetaDataEvent(object sender, FirmwareMetaDataEventArgs e)
		{
			if(e.MetaData != null)
			{
				Log($"Firmware meta data: {e.MetaData.NUMBEROFFRAGMENTS} fragments, type: {e.FirmwareType}");

				FirmwareInfo _MetaDataInfo = JsonConvert.DeserializeObject<FirmwareInfo>(e.MetaData.METADATA.ToStringUtf8());
				_firmwareMetaData.Add(new BackEndFirmwareInfo() { Info = _MetaDataInfo, NumberOfFragments = e.MetaData.NUMBEROFFRAGMENTS, FirmwareType = e.FirmwareType });
				// 2 matches the two metadata requests published by RefreshFirmwareList.
				// TrySetResult does not throw if the timeout already completed the task.
				if (_firmwareMetaData.Count == 2)
				{
					_allInfoReceivedSource.TrySetResult(true);
					_allInfoCancellationSource.Cancel();
				}
			}
			else
			{
				Log($"Message arrived for meta data which is empty");
			}
		}

		/// <summary>
		/// Routine to receive a firmware data fragment from the backend
		/// </summary>
		private void _mQTTCommunications_FirmwareDataEvent(object sender, FirmwareDataEventArgs e)
		{
			if (e.FirmwareData != null)
			{
				Log($"Firmware fragment {e.FirmwareData.FRAGMENTNR}, type {e.FirmwareType}: {e.FirmwareData.DATA.Length} bytes");
				// A 3-byte payload is logged as an echo and ignored, so the request keeps waiting
				// for a real fragment or the timeout.
				if(e.FirmwareData.DATA.Length == 3)
				{
					Log("3-byte message arrived for firmware (echo)");
					return;
				}
				_receivedFragment = e.FirmwareData;
				_allInfoReceivedSource.TrySetResult(true);
				_allInfoCancellationSource.Cancel();
			}
			else
			{
				Log($"Message arrived for firmware which is empty");
			}

		}

		#endregion

		#region PRIVATE METHODS

		private void Log(string iMessage)
		{
			Globals.Logger?.Add(iMessage);
		}

		#endregion

		/// <summary>
		/// Gateway types map to the GATEWAY resource string with its colons removed, and sensor
		/// types to SENSOR. Any other value gives an empty string.
		/// </summary>
		public static string FirmwareTypeDeviceName(NGEnums.CM_FirmWareType iFirmwareType)
		{
			switch (iFirmwareType)
			{
				case NGEnums.CM_FirmWareType.GatewayStandard:
				case NGEnums.CM_FirmWareType.GatewayAlternate:
					return Resources.GATEWAY.Replace(":", string.Empty);

				case NGEnums.CM_FirmWareType.SensorStandard:
				case NGEnums.CM_FirmWareType.SensorAlternate:
					return Resources.SENSOR;
			}

			return string.Empty;
		}

		/// <summary>
		/// Standard variants of either device map to STANDARD, alternate variants to ALTERNATE, and
		/// anything else to an empty string.
		/// </summary>
		public static string FirmwareTypeFirmwareType(NGEnums.CM_FirmWareType iFirmwareType)
		{
			switch (iFirmwareType)
			{
				case NGEnums.CM_FirmWareType.GatewayStandard:
				case NGEnums.CM_FirmWareType.SensorStandard:
					return Resources.STANDARD;

				case NGEnums.CM_FirmWareType.GatewayAlternate:
				case NGEnums.CM_FirmWareType.SensorAlternate:
					return Resources.ALTERNATE;
			}

			return string.Empty;
		}
	}
}
