/*
 * Wraps a firmware image, loaded from an embedded resource or passed in as bytes, and reads fields
 * of its application descriptor at fixed offsets. GetValue and SetValue read and write 1-, 2- or
 * 4-byte integers. Both check bounds through ValidateIndex and use the byte order chosen in the
 * constructor. A read out of range gives 0 and a write out of range returns false. Version and
 * name are decoded only for sensor images; other device types get null and an empty string.
 */
namespace XFormsNextGeneration.Models
{
	using System;
	using System.Text;
	using System.Reflection;

	using static NextGenerationDataService.NGFirmware;

	public class FirmwareUtilities
	{
		/// <summary>
		/// Descriptor offsets are byte positions from the start of the image. Each field is 4 bytes
		/// except the 48-byte name at offset 32, so the descriptor spans 80 bytes.
		/// </summary>
		private const int APP_DESCRIPTOR_VERSION_INDEX = 0;
		private const int APP_DESCRIPTOR_VERSION_SIZE = 4;
		private const int APP_FW_START_ADDRESS_INDEX = 4;
		private const int APP_FW_START_ADDRESS_SIZE = 4;
		private const int APP_FW_ENTRY_POINT_ADDR_INDEX = 8;
		private const int APP_FW_ENTRY_POINT_ADDR_SIZE = 4;
		private const int APP_FW_CRC32_START_ADDR_INDEX = 12;
		private const int APP_FW_CRC32_START_ADDR_SIZE = 4;
		private const int APP_FW_CRC32_END_ADDR_INDEX = 16;
		private const int APP_FW_CRC32_END_ADDR_SIZE = 4;
		private const int APP_FW_CRC32_VALUE_INDEX = 20;
		private const int APP_FW_CRC32_VALUE_SIZE = 4;
		private const int APP_FW_HW_COMPATIBILITY_INDEX = 24;
		private const int APP_FW_HW_COMPATIBILITY_SIZE = 4;
		private const int APP_FW_VERSION_INDEX = 28;
		private const int APP_FW_VERSION_SIZE = 4;
		private const int APP_FW_NAME_INDEX = 32;
		private const int APP_FW_NAME_SIZE = 48;

		string _resource;
		DeviceTypes _deviceType;
		FirmwareTypes _firmwareType;
		byte[] _firmwareImage;

		/// <summary>
		/// When true, GetValue reverses the field's bytes before BitConverter converts them, so a
		/// little-endian host reads the image as big-endian. When false, bytes are converted in
		/// host order.
		/// </summary>
		protected readonly bool _littleEndian;

		public FirmwareUtilities(string iResource, DeviceTypes iDeviceType, FirmwareTypes iFirmwareType)
		{
			_resource = iResource;
			_deviceType = iDeviceType;
			_firmwareType = iFirmwareType;
			_firmwareImage = ResourceLoader.GetEmbeddedResourceBytes(Assembly.GetAssembly(typeof(ResourceLoader)), iResource);

			// Sensor images are always read without reversal. Other device types reverse whenever
			// the host is little-endian.
			if (iDeviceType == DeviceTypes.Sensor)
			{
				_littleEndian = false;
			}
			else
			{
				_littleEndian = BitConverter.IsLittleEndian;
			}
		}

		public FirmwareUtilities(byte[] iImage, DeviceTypes iDeviceType, FirmwareTypes iFirmwareType)
		{
			_firmwareImage = iImage;
			_resource = string.Empty;
			_deviceType = iDeviceType;
			_firmwareType = iFirmwareType;

			if (iDeviceType == DeviceTypes.Sensor)
			{
				_littleEndian = false;
			}
			else
			{
				_littleEndian = BitConverter.IsLittleEndian;
			}
		}

		public Version FirmwareVersion()
		{
			Version _version = null;
			if ((_firmwareImage != null) && (_deviceType == DeviceTypes.Sensor))
			{
				return SensorFirmwareVersion();
			}
			return _version;
		}

		public string FirmwareName()
		{
			string _name = string.Empty;

			if ((_firmwareImage != null) && (_deviceType == DeviceTypes.Sensor))
			{
				return SensorFirmwareName();
			}
			return _name;
		}

		public byte[] FirmwareImage()
		{
			return _firmwareImage;
		}

		private Version SensorFirmwareVersion()
		{
			// The 4-byte field is cast to a byte, keeping its lowest byte: the high nibble is the
			// major version and the low nibble the minor. For a sensor image on a little-endian
			// host that is the byte at offset 28, so 0x23 there gives version 2.3.
			byte _version = (byte)GetValue(APP_FW_VERSION_INDEX, APP_FW_VERSION_SIZE);
			return new Version(_version >> 4, (byte)(_version << 4) >> 4);
		}

		string SensorFirmwareName()
		{
			byte[] _firmware = new byte[APP_FW_NAME_SIZE];

			// If the image is shorter than 80 bytes the buffer stays zeroed. The result is then 48
			// NUL characters, because Trim removes only white space.
			if (ValidateIndex(APP_FW_NAME_INDEX + APP_FW_NAME_SIZE - 1))
			{
				for (int _index = 0; _index < APP_FW_NAME_SIZE; _index++)
				{
					_firmware[_index] = _firmwareImage[APP_FW_NAME_INDEX + _index];
				}
			}

			return Encoding.ASCII.GetString(_firmware).Trim();
		}

		protected bool ValidateIndex(int iIndex)
		{
			// Callers pass the index of a field's last byte, so a true result means the whole
			// field lies inside the image.
			return ((_firmwareImage != null) && (iIndex >= 0) && (iIndex < _firmwareImage.Length));
		}

		protected int GetValue(int iDataIndex, int iDataSize)
		{
			int _retVal = 0;

			if (ValidateIndex(iDataIndex + iDataSize - 1))
			{
				if (_littleEndian)
				{
					byte[] _data = new byte[iDataSize];
					for (int _index = 0; _index < iDataSize; _index++)
					{
						// Copies the field in reverse order, so image bytes 12 34 56 78 become 78
						// 56 34 12 before conversion.
						_data[iDataSize - 1 - _index] = _firmwareImage[iDataIndex + _index];
					}

					// Sizes other than 1, 2 or 4 fall through to return 0.
					switch (iDataSize)
					{
						case 4:
							return BitConverter.ToInt32(_data, 0);
						case 2:
							// ToInt16 sign-extends, so bytes giving 0xFFFF return -1 rather than
							// 65535.
							return BitConverter.ToInt16(_data, 0);
						case 1:
							return _data[0];
					}
				}
				else
				{
					switch (iDataSize)
					{
						case 4: return BitConverter.ToInt32(_firmwareImage, iDataIndex);
						case 2: return BitConverter.ToInt16(_firmwareImage, iDataIndex);
						case 1: return (int)_firmwareImage[iDataIndex];
					}
				}
			}
			return _retVal;
		}

		protected bool SetValue(int iDataIndex, int iDataSize, int iValue)
		{
			if (ValidateIndex(iDataIndex + iDataSize - 1))
			{
				// GetBytes yields the four bytes of the value in host order. Only the first
				// iDataSize of them are written, reversed when _littleEndian is set, mirroring
				// GetValue.
				byte[] _data = BitConverter.GetBytes(iValue);

				if (_littleEndian)
				{
					for (int _index = 0; _index < iDataSize; _index++)
					{
						_firmwareImage[iDataIndex + _index] = _data[iDataSize - _index - 1];
					}
				}
				else
				{
					for (int _index = 0; _index < iDataSize; _index++)
					{
						_firmwareImage[iDataIndex + _index] = _data[_index];
					}
				}

				return true;
			}
			return false;
		}

		internal DeviceTypes DeviceType()
		{
			return _deviceType;
		}

		internal FirmwareTypes FirmwareType()
		{
			return _firmwareType;
		}
	}
}
