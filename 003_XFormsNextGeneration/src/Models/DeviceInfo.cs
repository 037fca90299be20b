/*
 * Holds what the app knows about one discovered Bluetooth device: its name, IDs, advert data,
 * signal strength and commissioning state. The hardware ID is derived lazily from the device's
 * default advert, and the short ID strings are formatted from it.
 */
namespace XFormsNextGeneration.Models
{
	using System;
	using System.Linq;


	public class DeviceInfo
	{
		public string Name { get; set; } = string.Empty;

		public Guid DeviceId { get; set; }

		private Guid _hardwareID;

		public Guid HardwareId
		{
			get
			{
				// While the stored ID is empty, each read retries deriving it from the default
				// advert; once it is non-empty it is cached. The constructor sets it empty, so the
				// first read always derives it.
				if (_hardwareID == Guid.Empty || _hardwareID == Guid.Empty)
				{
					BaseAdvert _Advert = BLEBase.DefaultAdvert(this);

					_hardwareID = MacAddressUtils.GuidFromMacAddress(_Advert?.HardwareId);
				}

				return _hardwareID;
			}
			set => _hardwareID = value;
		}

		public object Device;

		public System.Collections.Generic.Dictionary<int, byte[]> ManufacturerSpecificData { get; set; }

		public System.Collections.Generic.List<Guid> Services { get; set; }

		public int Rssi { get; set; }

		//Decoded Advertising Packet

		public BaseAdvert Advert { get; set; }
		
		public byte[] MacAddress { get; set; }

		public string LocationName { get; set; }

		public bool IsCommissioned { get; set; }

		public DeviceInfo(string iName, Guid iDeviceId)

		{
			Name = iName;
			DeviceId = iDeviceId;
			HardwareId = Guid.Empty;
		}

		public string ShortId
		{
			get
			{
				// Both IDs come from the last six bytes of HardwareId as upper-case hex. ShortId
				// separates them with colons and SuperShortId does not.
				return MacAddressUtils.MacAddressAsString(HardwareId, true).ToUpper();
			}
		}

		public string SuperShortId
		{
			get
			{
				return MacAddressUtils.MacAddressAsString(HardwareId, false).ToUpper();
			}
		}

		public int ManufacturerId()
		{
			// Returns the first key of the manufacturer data, or 0 when there is none.
			if (ManufacturerSpecificData.Count == 0) return 0;
			return ManufacturerSpecificData.Keys.First();
		}

		public string Version
		{
			get => Advert?.GetFirmwareVersion().ToString();
		}

	}
}
