/*
 * Represents one gateway found by a Bluetooth scan, ready for list binding. It smooths the signal
 * strength over the last three readings and labels the device from its route entry and
 * commissioning state. A last-seen timestamp marks the entry stale after 20 seconds.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using XFormsNextGeneration.Models;
using System;

using NextGenerationDataService;

namespace XFormsNextGeneration.ViewModels
{
	public class GatewayInfo : INotifyPropertyChanged
	{
		public const int oldDevicesSeconds = 20;
		#region BindableProperties
		public DeviceInfo Peripheral { get; private set; }
		public string Name { get; internal set; }

		private List<int> _rssiValues = new List<int>();
		/// <summary>
		/// Integer mean of up to three readings, truncated toward zero: -60, -65 and -71 sum to
		/// -196, giving -65. With no readings it returns 0.
		/// </summary>
		public int RSSI
		{
			get
			{
				if (_rssiValues.Count == 0)
				{
					return 0;
				}
				int sum = 0;
				for (int i = 0; i < _rssiValues.Count; i++)
				{
					sum += _rssiValues[i];
				}
				return sum / _rssiValues.Count;
			}
		}

		/// <summary>
		/// A fourth reading drops the oldest, so the average tracks recent readings.
		/// </summary>
		public void AddRSSIValue(int value)
		{
			_rssiValues.Add(value);
			// Don't keep more recent values than 3
			if (_rssiValues.Count > 3)
			{
				_rssiValues.RemoveAt(0);
			}
			OnPropertyChanged(nameof(RSSI));
		}

		public string Address { get; internal set; }
		public bool IsCommissioned { get; internal set; }

		public NGGateway Gateway { get; internal set; }
		#endregion

		/// <summary>
		/// A commissioned device takes the route gateway's name, or the not-in-route text if there
		/// is none. A device that is not commissioned is always labelled not commissioned. Also
		/// seeds the RSSI history and the last-seen time.
		/// </summary>
		public GatewayInfo(DeviceInfo iPeripheral, NGGateway gatewayFromRoute = null, bool iCommissioned = false)
		{
			Gateway = gatewayFromRoute;
			var gatewayName = gatewayFromRoute?.Name;
			Peripheral = iPeripheral;

			if (gatewayName == null)
			{
				gatewayName = Resources.DEVICE_NOT_IN_ROUTE;
			}

			Name = iCommissioned ? gatewayName : Resources.GATEWAY_NOT_COMMISSIONED;

			AddRSSIValue(iPeripheral.Rssi);
			Address = iPeripheral.ShortId;
			IsCommissioned = iCommissioned;
			_lastSeen = DateTime.Now;
		}

		#region NotifyPropertyChanged
		private bool _isSelected;
		public bool IsSelected
		{
			get { return _isSelected; }
			set { _isSelected = value; OnPropertyChanged(); }
		}

		private bool _isConnecting;
		public bool IsConnecting
		{
			get { return _isConnecting; }
			set { _isConnecting = value; OnPropertyChanged(); }
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		#endregion

		DateTime _lastSeen;
		public void JustSeen()
		{
			_lastSeen = DateTime.Now;
		}

		/// <summary>
		/// True once more than 20 seconds have passed since construction or the last JustSeen call;
		/// for example, 21 seconds later it returns true.
		/// </summary>
		public bool NotSeen()
		{
			return (DateTime.Now - _lastSeen) > TimeSpan.FromSeconds(oldDevicesSeconds);
		}
	}
}
