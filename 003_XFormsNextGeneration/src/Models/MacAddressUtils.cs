/*
 * Converts between MAC addresses and Guids by placing the address's twelve hex digits in the last
 * group of an otherwise zero Guid, for example AA:BB:CC:DD:EE:FF becomes
 * 00000000-0000-0000-0000-AABBCCDDEEFF. It also formats addresses as upper-case hex with or
 * without colons.
 */
namespace XFormsNextGeneration.Models
{
	using System;

	public class MacAddressUtils
	{
		private const string GUID_TEMPLATE = "00000000-0000-0000-0000-{0}";
		private const int NUMBER_OF_BYTES_IN_ADDRESS = 6;

		public static Guid GuidFromMacAddress(string iAddress)
		{
			// The input must reduce to exactly twelve hex digits once colons are removed,
			// otherwise the Guid constructor throws a FormatException.
			iAddress = iAddress.Replace(":", string.Empty);
			return new Guid(string.Format(GUID_TEMPLATE, iAddress));
		}

		public static Guid GuidFromMacAddress(byte[] iAddress)
		{
			string _MAC = string.Empty;
			// Only the first six bytes are used; a shorter array throws IndexOutOfRangeException.
			for (int _Index = 0; _Index < NUMBER_OF_BYTES_IN_ADDRESS; _Index++)
			{
				_MAC += $"{iAddress[_Index]:X2}";
			}

			return new Guid(string.Format(GUID_TEMPLATE, _MAC));
		}

		public static string MacAddressAsString(byte[] iAddress, bool includePeriod = false)
		{
			string _MAC = string.Empty;
			for (int _Index = 0; _Index < NUMBER_OF_BYTES_IN_ADDRESS; _Index++)
			{
				_MAC += $"{iAddress[_Index]:X2}";
				if (includePeriod && (_Index < NUMBER_OF_BYTES_IN_ADDRESS - 1))
				{
					_MAC += ":";
				}
			}

			return _MAC;
		}

		public static string MacAddressAsString(Guid iAddress, bool includePeriod = false)
		{
			byte[] _MacAddressBytes = MacAddressBytesFromGiud(iAddress);
			return MacAddressAsString(_MacAddressBytes, includePeriod);
		}

		public static byte[] MacAddressBytesFromGiud(Guid iGuid)
		{
			byte[] _guid_bytes = iGuid.ToByteArray();
			byte[] _mac_bytes = new byte[NUMBER_OF_BYTES_IN_ADDRESS];
			// ToByteArray keeps the Guid's last group of six bytes in written order at the end of
			// the array, so copying the final six recovers the address bytes in order.
			Array.Copy(_guid_bytes, _guid_bytes.Length - NUMBER_OF_BYTES_IN_ADDRESS, _mac_bytes, 0, NUMBER_OF_BYTES_IN_ADDRESS);
			return _mac_bytes;
		}

		public static byte[] MacAddressBytesFromMacAddress(string iGuid)
		{
			return MacAddressBytesFromGiud(GuidFromMacAddress(iGuid));
		}

		public static string MacAddressFromGuid(Guid iGuid)
		{
			byte[] _MacAddressBytes = MacAddressBytesFromGiud(iGuid);

			string _MacAddress = string.Empty;
			if (_MacAddressBytes != null)
			{
				for (int i = 0; i < _MacAddressBytes.Length; i++)
				{
					_MacAddress += string.Format("{0:X2}:", _MacAddressBytes[i]);
				}

				// Drops the trailing colon that the loop appends after the last byte.
				return _MacAddress.Remove(_MacAddress.Length - 1);
			}
			else return _MacAddress;
		}

		public static bool MatchingUid(string iUId, byte[] iMacAddress)
		{
			// Accepts the ID with or without colons, compared case-insensitively through ToUpper.
			if (MacAddressAsString(iMacAddress).ToUpper() == iUId.ToUpper())
			{
				return true;
			}
			if (MacAddressAsString(iMacAddress, true).ToUpper() == iUId.ToUpper())
			{
				return true;
			}

			return false;
		}

		public static string RemovePeriod(string iMacAddress)
		{
			// Both methods round-trip through a Guid, so input with or without colons comes back
			// as upper-case hex in the requested form.
			return MacAddressAsString(GuidFromMacAddress(iMacAddress), false);
		}

		public static string AddPeriod(string iMacAddress)
		{
			return MacAddressAsString(GuidFromMacAddress(iMacAddress), true);
		}
	}
}
