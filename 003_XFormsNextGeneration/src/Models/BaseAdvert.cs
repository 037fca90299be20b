using System;
using System.Text;
namespace XFormsNextGeneration.Models
{
    /// <summary> This base class defines the different structures of the CALNORA manufacturer data.
    /// 
    /// Version 01 has the following structure
    /// - 0x00:        Device Type: (0x00 = OpenDevOps, 0x01= NG Sensor, 0x02 = NG Gateway)
    /// - 0x01 : sub_type Vx (x=sub type number)(0x00 = sub type 0, 0x01 = sub type 1, ...)
    /// - 0x02 - 0x07: BD_ADDR(MAC- Address)
    /// - 0x08 : Hardware Version (x.y version format, x Major, y Minor; 0x00 = HW version 0.0,0x11 = HW version 1.1)
    /// - 0x09 - 0x0A: Firmware Version (x.y.z version format, x Major, y Minor, z Build; 0x055B = FW version 5.9.11)
    /// 
    /// See TSD Design\Advertising CALNORA proprietary info for details on how the advert is assigned.
    /// </summary> 
    
    public class BaseAdvert
    {
        /// <summary> CalnoraBleDeviceType defines the different device types which can
        /// exist within an CALNORA mesh 
        /// NB: used only in NexusV2. The report message should be able to handle all device types going forward 
        /// </summary>
        public enum CalnoraBleDeviceType
        {
            /// <summary>
            /// Also used as the device type when the payload is too short to hold a type byte.
            /// </summary>
            IMx_BLE = 0x00,         // message using OpenDevOps architecture
            NG_Sensor = 0x01,
            NG_Gateway = 0x02,
            /// <summary>
            /// Returned when the manufacturer id is not 1038.
            /// </summary>
            Reserved = 0xFF
        };

            #region constants and fields
        // offsets in payload
        protected const int DEVICE_TYPE = 0x00;
        /// <summary>
        /// Field sizes in bytes; the firmware version is the only multi-byte field in the common
        /// header.
        /// </summary>
        protected const int DEVICE_TYPE_SIZE = 1;
        protected const int SUB_TYPE = 0x01;
        protected const int SUB_TYPE_SIZE = 1;
        protected const int BD_ADDR = 0x02;
        protected const int BD_ADDR_SIZE= 6;
        protected const int HARDWARE_VERSION = 0x08;
        protected const int HARDWARE_VERSION_SIZE = 1;
        protected const int FIRMWARE_VERSION = 0x09;
        protected const int FIRMWARE_VERSION_SIZE = 2;

        // payload
        protected byte[] Payload;

        // CPU endian-ness - see the long comment in GetValue() and SetValue()
        protected readonly bool littleEndian;

        // static decoding functions -------------------
        public static CalnoraBleDeviceType LookUpDeviceType(int iManufacturerId, byte[] iData)
        {
            // Adverts from other manufacturers are never parsed.
            if (iManufacturerId != BLEBase.CALNORA_COMPANY_IDENTIFIER_CODE)
                return CalnoraBleDeviceType.Reserved;

            // build temporary advert to allow the device type to be decoded
            var advert = new BaseAdvert(iManufacturerId, iData);

            // The value is a raw cast, so a byte outside the enum comes back as an undefined
            // CalnoraBleDeviceType.
            return advert.DeviceType;
        }

            #endregion

            #region constructors
        /// <summary>
        /// The payload array is kept as passed, not copied, so the setters write into the caller's
        /// array.
        /// </summary>
        public BaseAdvert(int iManufacturerId, byte[] iData)
        {
            // store the params
            ManufacturerId = iManufacturerId;
            Payload = iData;

            // get the endian-ness
            littleEndian = BitConverter.IsLittleEndian;
        }

        #endregion
            #region properties

        public int ManufacturerId { get; internal set; }

        /// <summary>
        /// Returns a new six-byte array; when the payload is too short it is all zero.
        /// </summary>
        public byte[] HardwareId
        {
            get
            {
                if (ValidateIndex(BD_ADDR+BD_ADDR_SIZE-1))
                {
                    var hwId = new byte[BD_ADDR_SIZE];
                    Array.Copy(Payload, BD_ADDR, hwId, 0, BD_ADDR_SIZE);
                    return hwId;
                }

                return new byte[BD_ADDR_SIZE];
            }

            set
            {
                // Writes are ignored when the payload is too short or the value is not exactly 6
                // bytes.
                if (ValidateIndex(BD_ADDR+BD_ADDR_SIZE-1) && value.Length == BD_ADDR_SIZE)
                    Array.Copy(value, 0, Payload, BD_ADDR, BD_ADDR_SIZE);
            }

        }
        
        public string HardwareIdAsMacAddressString()
        {
            return MacAddressUtils.MacAddressAsString(HardwareId, includePeriod: false);
        }

        public Guid HardwareIdAsGuid()
        {
            return MacAddressUtils.GuidFromMacAddress(HardwareId);
        }

        public byte HardwareVersion
        {
            get
            {
                if (!ValidateIndex(HARDWARE_VERSION))
                    return 0x00;

                // One byte, with the major version in the high nibble: 0x11 is version 1.1.
                return Payload[HARDWARE_VERSION];
            }
        }

        public int FirmwareVersion
        {
            get
            {
                if (!ValidateIndex(FIRMWARE_VERSION))
                    return 0x00;

                // Two bytes read big-endian, e.g. bytes 05 5B give 0x055B.
                return GetValue(FIRMWARE_VERSION, FIRMWARE_VERSION_SIZE) & 0xFFFF;
            }
        }

        /// <summary>
        /// Splits the raw value into a high part and the low four bits: 0x055B gives Version(0x55,
        /// 0xB), that is 85.11.
        /// </summary>
        public Version GetFirmwareVersion()
        {
            var fwRev = FirmwareVersion;

            // take fwRev shifted right by four bits
            var ver = (fwRev >> 4);

            // print the last four bits of fwRev AAaa = aa
            var rev = ((byte)(fwRev << 4) >> 4);

            var fwVersion = new Version(ver, rev);

            return fwVersion;
        }

        // device type info
        public CalnoraBleDeviceType DeviceType
        {
            get
            {
                if (!ValidateIndex(DEVICE_TYPE))
                    return CalnoraBleDeviceType.IMx_BLE;

                // The type byte is cast without a range check.
                return (CalnoraBleDeviceType)(Payload[DEVICE_TYPE]);
            }

            set
            {
                // Undefined enum values are ignored on set.
                if (ValidateIndex(DEVICE_TYPE) && Enum.IsDefined(typeof(CalnoraBleDeviceType), value))
                    SetValue(DEVICE_TYPE, DEVICE_TYPE_SIZE, (int)value);
            }
        }

        #endregion


        #region private functions 

        /// <summary>
        /// Gates every payload read, so short or null payloads give defaults instead of exceptions.
        /// </summary>
        protected bool ValidateIndex(int iIndex)
        {
            return (Payload != null) && (iIndex >= 0 && iIndex < Payload.Length);
        }

        /// <summary>
        /// Reads big-endian payload bytes. ToInt16 uses only two bytes, so 4-byte fields lose their
        /// upper bytes, and results from 0x8000 up come back negative.
        /// </summary>
        protected int GetValue(int iDataIndex, int iDataSize)
        {
            // Checks the last byte of the field, so a truncated field gives 0.
            if (!ValidateIndex(iDataIndex + iDataSize - 1))
                return 0;

            // a single byte needs no byte order handling
            if (iDataSize == 1)
                return Payload[iDataIndex];

            if (littleEndian) // little-endian          
            {
                var tmpVal = new byte[iDataSize];

                // Networking devexs work in BigEndian - if we are on a little endian platform 
                // we need to swop the bytes around
                for (int i = 0; i < iDataSize; i++)
                    tmpVal[iDataSize - 1 - i] = Payload[iDataIndex + i];

                // Reversal puts the bytes into the host's little-endian order for BitConverter.
                return BitConverter.ToInt16(tmpVal, 0);
            }
            
            // else, big-endian    
            return BitConverter.ToInt16(Payload, iDataIndex);
        }

        /// <summary>
        /// Writes the low iDataSize bytes of iValue in big-endian order; it returns false and
        /// leaves the payload unchanged when the field doesn't fit.
        /// </summary>
        protected bool SetValue(int iDataIndex, int iDataSize, int iValue)
        {
            if (!ValidateIndex(iDataIndex + iDataSize - 1))
                return false;

            // init the byte array
            var bytes = BitConverter.GetBytes(iValue);

            if (littleEndian)
            {
                // copy in reverse endian order if little endian
                for (int i = 0; i < iDataSize; i++)
                {
                    // GetBytes is little-endian here, so the low bytes sit at the front and are
                    // written back to front.
                    Payload[iDataIndex + i] = bytes[iDataSize - i - 1];
                }
            }
            else
            {
                // copy in regular order if big endian
                for (int i = 0; i < iDataSize; i++)
                {
                    Payload[iDataIndex + i] = bytes[i];
                }
            }

            return true;
        }

        #endregion
    }
}
