/*
 * Models one firmware-over-the-air record sent over Bluetooth LE: a 10-byte header (part counter,
 * part total, CRC32, update type, size) followed by a payload. Serialise appends each header field
 * in order through the SerialiseValue overloads, which grow the array by resizing and copying, and
 * then appends Data. InterpretSensorId works the other way, reading identity values from a
 * received SensorID record at fixed offsets.
 */
using System;

namespace XFormsNextGeneration.Models
{
    public class SensorBleData
    {
        public const int BLE_SLICE_SIZE = 128;
        /// <summary>
        /// Each index is the previous index plus its size, so the header fills bytes 0–9 and the
        /// payload starts at byte 10.
        /// </summary>
        private const byte CURRENT_PART_INDEX = 0;
        private const byte CURRENT_PART_SIZE = 2;
        private const byte TOTAL_PARTS_INDEX = 2;
        private const byte TOTAL_PARTS_SIZE = 2;
        private const byte CRC32_INDEX = 4;
        private const byte CRC32_SIZE = 4;
        private const byte UPDATE_TYPE_INDEX = 8;
        private const byte UPDATE_TYPE_SIZE = 1;
        private const byte SIZE_INDEX = 9;
        private const byte SIZE_SIZE = 1;
        private const byte DATA_INDEX = 10;

        /// <summary>
        /// SensorID payload layout, all inside the payload region: device id in bytes 10–17,
        /// firmware version in 18–21, hardware compatibility in 22–25.
        /// </summary>
        private const byte MIRA_DEVICE_ID_INDEX = 10;
        private const byte MIRA_DEVICE_ID_SIZE = 8;
        private const byte FIRMWARE_VERSION_INDEX = MIRA_DEVICE_ID_INDEX + MIRA_DEVICE_ID_SIZE;
        private const byte FIRMWARE_VERSION_SIZE = 4;
        private const byte HARDWARE_COMPATIBILITY_INDEX = FIRMWARE_VERSION_INDEX + FIRMWARE_VERSION_SIZE;
        private const byte HARDWARE_COMPATIBILITY_SIZE = 4;
        
        public ushort CurrentPart { get; set; }
        public ushort TotalParts { get; set; }
        public uint Crc32Value { get; set; }
        public FotaUpdateType UpdateType { get; set; }
        public byte Size { get; set; }
        public byte[] Data { get; set; }

        /// <summary>
        /// Each value is cast to a single byte for the wire: Licence 0, Firmware 1, SensorID 2,
        /// Commissioning 3. Reordering the members changes the encoded values.
        /// </summary>
        public enum FotaUpdateType
        {
            Licence,
            Firmware,
            SensorID,
            Commissioning
        }

        public byte[] Serialise()
        {
            // The record is serialised with Little-Endian byte ordering.
            byte[] result = new byte[0];
            result = SerialiseValue(result, CurrentPart);
            result = SerialiseValue(result, TotalParts);
            result = SerialiseValue(result, Crc32Value);
            result = SerialiseValue(result, (byte)UpdateType);
            result = SerialiseValue(result, Size);
            // Data must be non-null here; a 3-byte payload gives a 13-byte record.
            int offset = result.Length;
            Array.Resize(ref result, result.Length + Data.Length);
            Array.Copy(Data, 0, result, offset, Data.Length);
            return result;
        }
        
        public static bool InterpretSensorId(byte[] iData, out int oMiraDeviceId, out int oFirmwareVersion, out int oHWCompatibility)
        {
            oMiraDeviceId = 0;
            oFirmwareVersion = 0;
            oHWCompatibility = 0;

            // Needs at least 10 + 8 + 4 + 4 = 26 bytes. Null or shorter input returns false with
            // all outputs left at 0.
            if ((iData == null) || (iData.Length < (DATA_INDEX + MIRA_DEVICE_ID_SIZE + FIRMWARE_VERSION_SIZE + HARDWARE_COMPATIBILITY_SIZE)))
            {
                return false;
            }

            // Byte 8 must equal 2 (SensorID); records of any other type are rejected.
            if (iData[UPDATE_TYPE_INDEX] != (int)FotaUpdateType.SensorID)
                return false;

            // The 8-byte id is read as a 64-bit value and then narrowed to int.
            oMiraDeviceId = (int)BitConverter.ToInt64(iData, MIRA_DEVICE_ID_INDEX);
            oFirmwareVersion = BitConverter.ToInt32(iData, FIRMWARE_VERSION_INDEX);
            oHWCompatibility = BitConverter.ToInt32(iData, HARDWARE_COMPATIBILITY_INDEX);

            return true;
        }

        /// <summary>
        /// Each overload returns a new, longer array, so callers must keep the returned reference.
        /// The uint and ushort versions append the BitConverter bytes in platform order.
        /// </summary>
        private static byte[] SerialiseValue(byte[] result, byte value)
        {
            Array.Resize(ref result, result.Length + 1);
            result[result.Length - 1] = value;
            return result;
        }

        private byte[] SerialiseValue(byte[] result, uint value)
        {
            byte[] data = BitConverter.GetBytes(value);
            int offset = result.Length;
            Array.Resize(ref result, result.Length + data.Length);
            Array.Copy(data, 0, result, offset, data.Length);
            return result;
        }

        private static byte[] SerialiseValue(byte[] result, ushort value)
        {
            byte[] data = BitConverter.GetBytes(value);
            int offset = result.Length;
            Array.Resize(ref result, result.Length + data.Length);
            Array.Copy(data, 0, result, offset, data.Length);
            return result;
        }
        
    }
}
