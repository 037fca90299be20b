/*
 * Static helpers for gateway setup: enum-to-label option lists, AES-CBC encryption that puts the
 * IV before the ciphertext, shortening of IPv6 mesh addresses to their low half, random PAN ID
 * generation filtered by bit-pattern rules, and decoding of a gateway status word into
 * diagnostics. The Guid-keyed encrypt methods use the scrambled GUID bytes as the AES key, so
 * DecryptString must be given that scrambled array. No state is kept between calls.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net.Sockets;
using NextGenerationDataService.Utils;

namespace NextGenerationDataService.Gateway
{
	public class SmartGatewayUtils
	{
	    /// <summary>
	    /// Each option getter builds a new list on every call, pairing an enum value with its
	    /// display label, and the list order is the display order.
	    /// </summary>
	    public static List<CMKeyValuePair<NGEnums.MobileAuthType>> GetCellularAuthType()
	    {
	        return new List<CMKeyValuePair<NGEnums.MobileAuthType>>
	        {
	            new CMKeyValuePair<NGEnums.MobileAuthType>(NGEnums.MobileAuthType.None,"None"),
	            new CMKeyValuePair<NGEnums.MobileAuthType>(NGEnums.MobileAuthType.Pap,"PAP"),
	            new CMKeyValuePair<NGEnums.MobileAuthType>(NGEnums.MobileAuthType.Chap,"CHAP"),
	        };
	    }

	    public static List<CMKeyValuePair<NGEnums.MobileServiceType>> GetCellularRadioAccessTech()
	    {
	        return new List<CMKeyValuePair<NGEnums.MobileServiceType>>
	        {
	            new CMKeyValuePair<NGEnums.MobileServiceType>(NGEnums.MobileServiceType.ThreeGFourG,"4G/3G"),
	            new CMKeyValuePair<NGEnums.MobileServiceType>(NGEnums.MobileServiceType.FourG,"4G"),
	            new CMKeyValuePair<NGEnums.MobileServiceType>(NGEnums.MobileServiceType.ThreeG,"3G"),
	        };
	    }

	    public static List<CMKeyValuePair<NGEnums.eWiFiPrivateKeyType>> GetWiFiPrivateKey()
	    {
	        return new List<CMKeyValuePair<NGEnums.eWiFiPrivateKeyType>>
	        {
	            new CMKeyValuePair<NGEnums.eWiFiPrivateKeyType>(NGEnums.eWiFiPrivateKeyType.PEM,"PEM"),
	            new CMKeyValuePair<NGEnums.eWiFiPrivateKeyType>(NGEnums.eWiFiPrivateKeyType.DER,"DER"),
	            new CMKeyValuePair<NGEnums.eWiFiPrivateKeyType>(NGEnums.eWiFiPrivateKeyType.PCX,"PCX"),
	        };
	    }

	    public static List<CMKeyValuePair<NGEnums.eWiFiClientCertificatetype>> GetWiFiClientCertificatetype()
	    {
	        return new List<CMKeyValuePair<NGEnums.eWiFiClientCertificatetype>>
	        {
	            new CMKeyValuePair<NGEnums.eWiFiClientCertificatetype>(NGEnums.eWiFiClientCertificatetype.PEM,"PEM"),
	            new CMKeyValuePair<NGEnums.eWiFiClientCertificatetype>(NGEnums.eWiFiClientCertificatetype.DER,"DER"),
	        };
	    }

	    public static List<CMKeyValuePair<NGEnums.CM_WiFiSecurity>> GetWifiSecurity()
	    {
	        return new List<CMKeyValuePair<NGEnums.CM_WiFiSecurity>>
	        {
	            new CMKeyValuePair<NGEnums.CM_WiFiSecurity>(NGEnums.CM_WiFiSecurity.WPA2,"WPA2"),
	            new CMKeyValuePair<NGEnums.CM_WiFiSecurity>(NGEnums.CM_WiFiSecurity.WPA2_Enterprise,"WPA2-Enterprise"),
	        };
	    }

	    public static List<CMKeyValuePair<NGEnums.eWiFiEAPAuthentication>> GetWiFiEAPAuthentication()
	    {
	        return new List<CMKeyValuePair<NGEnums.eWiFiEAPAuthentication>>
	        {
	            new CMKeyValuePair<NGEnums.eWiFiEAPAuthentication>(NGEnums.eWiFiEAPAuthentication.TLS,"TLS"),
	            new CMKeyValuePair<NGEnums.eWiFiEAPAuthentication>(NGEnums.eWiFiEAPAuthentication.TTLS,"TTLS"),
	            new CMKeyValuePair<NGEnums.eWiFiEAPAuthentication>(NGEnums.eWiFiEAPAuthentication.PEAP,"PEAP"),
	        };
	    }

		/// <summary>
		/// XORs every byte with a fixed constant in place, so the caller's array is changed and the
		/// same array is returned; applying it twice restores the original bytes.
		/// </summary>
		public static byte[] ScrambleEncryptionKey(byte[] key)
		{
			for (int ctr = 0; ctr < key.Length; ctr++)
			{
				key[ctr] = Convert.ToByte(key[ctr] ^ 0x53);
			}

			return key;
		}

		/// <summary>
		/// The 16 scrambled GUID bytes form an AES-128 key, and the result is base64 of the IV
		/// followed by the ciphertext; null or empty plaintext and any exception both yield an
		/// empty string.
		/// </summary>
		public static string EncryptString (string plaintext, Guid key, byte[] IV = null)
		{
			try
			{
				byte[] scrambledkey = ScrambleEncryptionKey(key.ToByteArray());

				if (plaintext == null || plaintext.Length <= 0 || scrambledkey == null || scrambledkey.Length == 0)
				{
					return "";
				}

				return System.Convert.ToBase64String(Encrypt(plaintext, scrambledkey, IV));
			}
			catch
			{
				return "";
			}
		}


		/// <summary>
		/// Uses the key as given, so it must be 16, 24 or 32 bytes; a null or empty key throws
		/// ArgumentNullException. A supplied IV is used only if it is exactly 16 bytes, and any
		/// other length falls back to a random IV, which is still written into the output.
		/// </summary>
		public static string EncryptString(string plaintext, byte[] key, byte[] IV = null)
		{
			byte[] encryptedbytes;
			byte[] cipherText;

			if (plaintext == null || plaintext.Length <= 0)
			{
				return "";
			}

			if (key == null || key.Length == 0)
			{
				throw new ArgumentNullException("Key");
			}

			using (Aes aesAlg = Aes.Create())
			{
				if (IV != null)
				{
					if (IV.Length == 16)
					{
						aesAlg.IV = IV;
					}
					else
					{
						aesAlg.GenerateIV();
					}
				}
				else
				{
					aesAlg.GenerateIV();
				}

				IV = aesAlg.IV;
				aesAlg.Key = key;

				aesAlg.Mode = CipherMode.CBC;
				aesAlg.Padding = PaddingMode.PKCS7;

				ICryptoTransform encryptor = aesAlg.CreateEncryptor (aesAlg.Key, aesAlg.IV);

				using (MemoryStream ms = new MemoryStream()) {
					using (CryptoStream cs = new CryptoStream (ms, encryptor, CryptoStreamMode.Write)) {

						// Disposing the writer closes the CryptoStream, which writes the final
						// padded block, so ms.ToArray() must come after this block; ToArray still
						// works on a closed MemoryStream.
						using (StreamWriter sw = new StreamWriter (cs)) {
							sw.Write (plaintext);
						}
						encryptedbytes = ms.ToArray ();
					}
				}
			}

			// For example, a 5-character ASCII plaintext pads to one 16-byte block, so the IV plus
			// ciphertext is 32 bytes, giving a 44-character base64 string.
			cipherText = new byte[IV.Length + encryptedbytes.Length - 1 + 1];
			Array.Copy (IV, 0, cipherText, 0, IV.Length);
			Array.Copy (encryptedbytes, 0, cipherText, IV.Length, encryptedbytes.Length);
			return System.Convert.ToBase64String(cipherText);
		}

		/// <summary>
		/// Reverses EncryptString: the first 16 decoded bytes are the IV and the rest is
		/// ciphertext. Empty input returns empty, and text that is not valid base64 is returned
		/// unchanged.
		/// </summary>
		public static string DecryptString(string strCiphertext, byte[] key)
		{
			if (string.IsNullOrEmpty(strCiphertext))
			{
				return "";
			}

			string strPlaintext = "";
			using (Aes aesAlg = Aes.Create ()) {

				byte[] cipherText;

				try {
					cipherText = Convert.FromBase64String (strCiphertext);
				} catch (FormatException) {
					return strCiphertext;
				}

				byte[] iv = new byte[16];
				byte[] decipher = new byte[cipherText.Length - iv.Length - 1 + 1];

				Array.Copy (cipherText, iv, iv.Length);
				Array.Copy (cipherText, iv.Length, decipher, 0, decipher.Length);

				aesAlg.IV = iv;
				aesAlg.Key = key;
				aesAlg.Padding = PaddingMode.PKCS7;
				aesAlg.Mode = CipherMode.CBC;

				ICryptoTransform decryptor = aesAlg.CreateDecryptor (aesAlg.Key, aesAlg.IV);

				using (MemoryStream msDecrypt = new MemoryStream(decipher))
				{
					using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
					{

						using (StreamReader srDecrypt = new StreamReader (csDecrypt)) {
							strPlaintext = srDecrypt.ReadToEnd ();
						}
					}
				}
			}
			;
			return strPlaintext;
		}

		/// <summary>
		/// Base64-encodes the data and encrypts that text, returning raw IV-plus-ciphertext bytes
		/// rather than base64; null or empty data and any exception give null. To recover the data,
		/// base64 the result, decrypt it with the scrambled key, then base64-decode the text.
		/// </summary>
		public static byte[] EncryptByte(byte[] data, Guid key, byte[] IV = null)
		{
			try
			{
				byte[] scrambledkey = ScrambleEncryptionKey(key.ToByteArray());
				string encodeddata = System.Convert.ToBase64String(data);
				if (encodeddata == null || encodeddata.Length <= 0 || scrambledkey == null || scrambledkey.Length == 0)
				{
					return null;
				}

				return Encrypt(encodeddata, scrambledkey, IV);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Has the same IV handling and layout as the byte-key EncryptString, but returns the bytes
		/// unencoded and does not check the key, so a wrong-length key throws to the caller.
		/// </summary>
		private static byte[] Encrypt(string plaintext, byte[] key, byte[] IV)
		{
			// Declare the bytes used to encrypt the plaintext
			byte[] encryptedbytes;

			// Declare the bytes that will form the cipher text
			byte[] cipherText;

			// Create an Aes object
			// With the specified key and IV.
			using (Aes aesAlg = Aes.Create())
			{
				// Check for a valid IV
				if (IV != null)
				{
				    if (IV.Length == 16)
				    {
					    aesAlg.IV = IV;
				    }
				    else
				    {
					    aesAlg.GenerateIV();
				    }
				}
				else
				{
					aesAlg.GenerateIV();
				}

				IV = aesAlg.IV;
				aesAlg.Key = key;

				aesAlg.Mode = CipherMode.CBC;
				aesAlg.Padding = PaddingMode.PKCS7;

				// Create an encryptor to perform the stream transform.
				ICryptoTransform encryptor = aesAlg.CreateEncryptor (aesAlg.Key, aesAlg.IV);

				// Create the streams used for encryption.
				using (MemoryStream ms = new MemoryStream()) {
					using (CryptoStream cs = new CryptoStream (ms, encryptor, CryptoStreamMode.Write)) {
						using (StreamWriter sw = new StreamWriter (cs)) {
							sw.Write (plaintext);
						}
						encryptedbytes = ms.ToArray ();
					}
				}
			}

			// Return the encrypted bytes from the memory stream.
			cipherText = new byte[IV.Length + encryptedbytes.Length - 1 + 1];
			Array.Copy (IV, 0, cipherText, 0, IV.Length);
			Array.Copy (encryptedbytes, 0, cipherText, IV.Length, encryptedbytes.Length);
			return cipherText;
		}

		/// <summary>
		/// Sets the upper 8 bytes to 0xFF so the prefix always prints as four ffff groups (20
		/// characters with colons), then removes that prefix, leaving the text of the low 8 bytes.
		/// </summary>
		static private string GetShortIPV6String(Byte[] iPV6Short)
		{
			Byte[] iPV6Bytes = new Byte[16];
			Array.Copy(BitConverter.GetBytes(UInt64.MaxValue), 0, iPV6Bytes, 0, 8);
			Array.Copy(iPV6Short, 0, iPV6Bytes, 8, 8);
			var address = new System.Net.IPAddress(iPV6Bytes);
			return address.ToString().Remove(0, 20);
		}

		/// <summary>
		/// For example, fe80::1234:5678:9abc:def0 becomes 1234:5678:9abc:def0; IPv4 addresses and
		/// unparseable strings are returned unchanged.
		/// </summary>
		static public string GetShortIPV6(string mesh_Address)
		{
			IPAddress ip = null;
			if (IPAddress.TryParse(mesh_Address, out ip))
			{
				if (ip.AddressFamily == AddressFamily.InterNetworkV6)
				{
					Byte[] shortIpV6 = new byte[8];
					Array.Copy (ip.GetAddressBytes(), 8, shortIpV6, 0, 8);

					return GetShortIPV6String(shortIpV6);
				}
			}

			return mesh_Address;
		}

		/// <summary>
		/// Draws random 32-bit values (30 random high bits shifted left two, ORed with 2 random low
		/// bits) until one passes ValidatePanID; there is no attempt limit, and knownPanIDs must
		/// not be null.
		/// </summary>
		public static uint GeneratePANID(uint[] knownPanIDs)
		{
			bool valid = false;
			uint PANID = 0;
			while (!valid)
			{
				Random r = new Random();
				uint Part1 = Convert.ToUInt32(r.Next(1 << 30));
				uint Part2 = Convert.ToUInt32(r.Next(1 << 2));
				PANID = ((Part1 << 2) | Part2);
				valid = ValidatePanID(PANID, knownPanIDs);
			}

			return PANID;
		}

		public static bool ValidatePanID(uint PANID, uint[] UsedPANIDs)
		{
			if (PANID == 0x8E89BED6)
			{
				return false;
			}

			// ValidatePanID must fail if hamming distance is less than 2.
			if (UsedPANIDs.Length > 0) {
				foreach (var usedpanid in UsedPANIDs)  {
					// The XOR has a 1 in every differing bit, so an equal ID or one a single bit
					// away is rejected; for example, 0x12345678 against 0x12345679 gives 1.
					if (CountSetBits(usedpanid ^ PANID ) <= 1){
						return false;
					}
				}
			}

			// If all octets are equal, fail
			if (OctetsAreEqual(PANID))
			{
				return false;
			}

			// Analog section requirements, the PANID cannot have more than 6 repetitive 1's or 0's
			if ((CountConsecutiveOneBits(PANID) > 6)
			    || (CountConsecutiveZeroBits(PANID) > 6))
			{
				return false;
			}

			// Analog section requirements, the PANID cannot have more than 24 bit transitions.
			if (CountBitTransitions(PANID) > 24)
			{
				return false;
			}

			// Analog section requirements, there must be at least 2 transitions in the upper 6 bits of the PANID
			if (CountBitTransitions(PANID >> 26) < 2)
			{
				return false;
			}

			return true;
		}

		static private bool OctetsAreEqual(uint Number)
		{
			UInt32 firstOctet = Convert.ToUInt32(Number & 0xFF000000) >> 24;
			UInt32 secondOctet = Convert.ToUInt32(Number & 0x00FF0000) >> 16;
			UInt32 thirdOctet = Convert.ToUInt32(Number & 0x0000FF00) >> 8;
			UInt32 fourthOctet = Convert.ToUInt32(Number & 0x000000FF);

			if (firstOctet == secondOctet & secondOctet == thirdOctet & thirdOctet == fourthOctet)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Tests the lowest bit and shifts right until the value is zero, taking at most 32 passes;
		/// 0 gives 0.
		/// </summary>
		static private int CountSetBits(uint number)
		{
			int bits = 0;

			while (number > 0)
			{
				bits += Convert.ToInt32(number & 1);
				number = number >> 1;
			}
			return bits;
		}

		/// <summary>
		/// Each bit is compared with the bit above it, and the top set bit counts against the zero
		/// shifted in, so 0b1010 gives 4; for PANID &gt;&gt; 26 this covers the top 6 bits.
		/// </summary>
		static int CountBitTransitions(uint number)
		{
			uint numberRightShifted = number >> 1;
			return Convert.ToInt32(CountSetBits(number ^ numberRightShifted));
		}

		/// <summary>
		/// Loops once per bit of the longest run of ones: for example, 0b01110110 becomes
		/// 0b01100100, then 0b01000000, then 0, returning 3.
		/// </summary>
		static int CountConsecutiveOneBits(uint number)
		{
			int count = 0;
			while (number != 0)
			{
				// Shorten every run of 1's by one bit.
				number = number & (number << 1);
				count++;
			}

			return count;
		}

		/// <summary>
		/// Stops once no set bits remain, so zeros above the highest set bit are not counted:
		/// 0x00000100 returns 8 and 0 returns -1.
		/// </summary>
		static int CountConsecutiveZeroBits(uint number)
		{
			int consecutiveCount = -1;
			int count = 0;

			while (number != 0)
			{
				if ((number & 1) == 0)
				{
					count++;
					number = number >> 1;
					consecutiveCount = Math.Max(consecutiveCount, count);
				}
				else
				{
					consecutiveCount = Math.Max(consecutiveCount, count);
					count = 0;
					number = number >> 1;
				}
			}
			return consecutiveCount;
		}
	
		/// <summary>
		/// Only the low 5 bits are read; 0 gives a single Ok entry, and otherwise there is one
		/// entry per set bit, in the order bit 3, 4, 2, 1, 0. For example, 0x25 masks to 0x05 and
		/// gives MissingOrInvalidConfig2 then NTPNotSynchronized.
		/// </summary>
		public static List<NGEnums.eGatewayStatus> GatewayConvertStatusToSelfDiagnostics (int status)
		{
			List<NGEnums.eGatewayStatus> diags = new List<NGEnums.eGatewayStatus>();

			status = status & 0x1f;
			if (status == 0)
			{
				diags.Add(NGEnums.eGatewayStatus.Ok);
			}
			else
			{
				if (Convert.ToBoolean(status & (1 << 3)))
				{
					diags.Add(NGEnums.eGatewayStatus.QSPIFault);
				}

				if (Convert.ToBoolean(status & (1 << 4)))
				{
					diags.Add(NGEnums.eGatewayStatus.MeshModuleLicenseError);
				} 

				if (Convert.ToBoolean(status & (1 << 2)))
				{
					diags.Add(NGEnums.eGatewayStatus.MissingOrInvalidConfig2);
				} 

				if (Convert.ToBoolean(status & (1 << 1)))
				{
					diags.Add(NGEnums.eGatewayStatus.MissingOrInvalidConfig);

				} 

				if (Convert.ToBoolean(status & (1 << 0)))
				{
					diags.Add(NGEnums.eGatewayStatus.NTPNotSynchronized);
				} 
			}

			return diags;
		}

	}
}
