/*
 * Converts sensor data in both directions between the service's model types and the packed
 * unsigned integers, hex strings and byte arrays carried in the sensor's protobuf messages. Most
 * fields have a To/From pair that reverses the same encoding, such as a bit per flag, 3-bit alarm
 * fields, a nibble per version part, a power-of-two bit, a fixed offset or scale, or a byte order.
 * The nested enums define the bit layouts that both directions share. The class holds no state, so
 * its static methods can be called in any order. Several decoders fall back to a default for
 * unknown input, so not every value survives a round trip.
 */
using CM.Core.Types;
using static NextGenerationDataService.NGEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using static CM.Core.Enums;
#pragma warning disable CS1591


namespace NextGenerationDataService.Utils
{
    /// <summary>
    /// Conversion helper for MxOne sensor state information message management
    /// </summary>
    public class SensorProtoConvertHelper
    {
        /// <summary>
        /// Enumeration of sensor alarm states.<para/>
        /// Information can be combined via 'OR'
        /// </summary>
        public enum AlarmStateFlags
        {
            /// <summary>
            /// Values 1 to 4 are codes that fill one 3-bit field per measurement in the alarm mask,
            /// not independent bits. ConvertToAlarmStateMask ORs a code into the low field before
            /// shifting. ConvertFromAlarmStateMask tests the field with masks 1, 2, 3 and 4 in
            /// turn.
            /// </summary>
            HW = 1,
            HA = 2,
            LW = 3,
            LA = 4,
        }

        /// <summary>
        /// Enumeration of ACC(Vib) FMax configuration states.<para/>
        /// Information can be combined via 'OR'
        /// </summary>
        [Flags]
        public enum FmaxConfigAccFlags
        {
            /// <summary>
            /// These are 2-bit codes, not independent bits. ConvertFmaxConfigToProto writes them
            /// into bits 0 and 1 of the combined FMax config, and ConvertFmaxConfigAccFromProto
            /// reads them back with mask 0x03.
            /// </summary>
            Acc_10kHz = 0x00, // 10000 Hz FMax (default)
            Acc_5kHz = 0x01, // 5000 Hz FMax
            Acc_2kHz = 0x02, // 2000 Hz FMax
            Acc_1kHz = 0x03, // 1000 Hz FMax
        }

        /// <summary>
        /// Enumeration of ENV3 FMax configuration states.<para/>
        /// Information can be combined via 'OR'
        /// </summary>
        [Flags]
        public enum FmaxConfigEnv3Flags
        {
            /// <summary>
            /// These codes sit above the acceleration code. ConvertFmaxConfigToProto shifts them
            /// left by 2, and ConvertFmaxConfigEnv3FromProto shifts right by 2 to recover them, so
            /// 0x05 arrives as 0x14.
            /// </summary>
            Env3_2kHz = 0x00, // 2000 Hz FMax (default)
            Env3_1kHz = 0x01, // 1000 Hz FMax
            Env3_500Hz = 0x02, // 500 Hz FMax
            Env3_200Hz = 0x03, // 200 Hz FMax
            Env3_100Hz = 0x04, // 100 Hz FMax
            Env3_50Hz = 0x05, // 50 Hz FMax
        }

        /// <summary>
        /// Self diagnostic states of sensor.<para/>
        /// Information can be combined via 'OR'
        /// </summary>
        [Flags]
        public enum SelfDiagnosticFlags
        {
            /// <summary>
            /// Each named value is one bit, so several diagnostics can be reported together. Ok is
            /// zero and only describes a mask with no bit set at all.
            /// </summary>
            Ok = 0, // no error
            BatteryLevelLow = 0x0000_0001, // Battery level low
            VibrationCircuitFailure = 0x0000_0002, // Vibration Circuit Failure
            TemperatureCircuitFailure = 0x0000_0004, // Temperature Circuit Failure
            ProgramROMMemoryFailure = 0x0000_0008, // Program ROM Failure detected
            ExternalFlashMemoryFailure = 0x0000_0010, // External Flash Memory Failure detected. Run 'sensor erase'
            RAMMemoryFailure = 0x0000_0020, // RAM memory Failure detected. Run 'restart'
            ConfigurationCRCFailure = 0x0000_0040, // Configuration CRC failure. Run 'sensor erase'
            FirmwareUpdateError = 0x0000_0080, // Firmware Update Error (not necessarily failure). Run 'sensor erase'
            WatchdogReset = 0x0000_0100, // Watchdog reset detected
            NetworkInstability = 0x0000_0200, // Issues communicating with network
            Unknown0x400 = 0x0000_0400, // Unknown flag
            Unknown0x800 = 0x0000_0800, // Unknown flag
            Unknown0x1000 = 0x0000_1000, // Unknown flag
            Unknown0x2000 = 0x0000_2000, // Unknown flag
        }

        /// <summary>
        /// Enumeration of SensorStatusFrameContent states.<para/>
        /// Information can be combined via 'OR'
        /// </summary>
        [Flags]
        public enum StatusFrameContentFlags
        {
            /// <summary>
            /// One bit per overall value that the status frame carries. The decoder lists Velocity
            /// PP before Velocity RMS even though their bits run the other way.
            /// </summary>
            NoAdditionalContent = 0x0000_0000,  // nothing is added to APP message
            VibAccPPIncluded = 0x0000_0001,  // VibAcc is added
            VelRMSIncluded = 0x0000_0002,  // VelRMS is added
            VelPPIncluded = 0x0000_0004,  // VelPP is added
            Env1PPIncluded = 0x0000_0008,  // Env1PP is added
            Env2PPIncluded = 0x0000_0010,  // Env2PP is added
            Env3PPIncluded = 0x0000_0020,  // Env3PP is added
            Env4PPIncluded = 0x0000_0040,  // Env4PP is added
        }

        /// <summary>
        /// Enumeration of RF Frame Trigger Source states.<para/>
        /// Information is bit-wise coded
        /// </summary>
        [Flags]
        public enum RFFrameTriggerSourceFlags
        {
            /// <summary>
            /// Every value except CyclicFrame is a single bit. Zero is what
            /// ConvertToRFFrameTriggerMask emits for sources it does not list, but
            /// ConvertFromRFFrameTriggerMask decodes zero to CyclicFrame through its default
            /// branch.
            /// </summary>
            CyclicFrameZero = 0x0000_0000, // CyclicFrameZero
            NFCDetected = 0x0000_0001, // NFCDetected
            ActivationViaMagnet = 0x0000_0002, // ActivationViaMagnet
            TemperatureAlarmStateChange = 0x0000_0010, // TemperatureAlarmStateChange
            VelocityMeasurementBasedAlarmStateChange = 0x0000_0020, // VelocityMeasurementBasedAlarmStateChange
            VibrationAccelerationBasedAlarmStateChange = 0x0000_0040, // VibrationAccelerationBasedAlarmStateChange
            Enveloper1BasedAlarmStateChange = 0x0000_0080, // Enveloper1BasedAlarmStateChange
            Enveloper2BasedAlarmStateChange = 0x0000_0100, // Enveloper2BasedAlarmStateChange
            Enveloper3BasedAlarmStateChange = 0x0000_0200, // Enveloper3BasedAlarmStateChange
            Enveloper4BasedAlarmStateChange = 0x0000_0400, // Enveloper4BasedAlarmStateChange
            CyclicFrame = 0x0000_FFFF, // Autonomous cyclically measured data. Put it as default value! Needs to be updated if we add new values!
        }

        /// <summary>
        /// convert timestamp to seconds since epoc
        /// </summary>
        /// <param name="timestamp">timestamp to convert</param>
        /// <returns>time in seconds from start of epoc</returns>
        internal static uint ConvertTimestampToEpocSeconds(DateTime timestamp)
        {
            // DateTime subtraction ignores Kind, so a local-time argument is measured as if its
            // wall-clock value were UTC.
            var epoc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToUInt32 rounds the fractional seconds to the nearest whole number, with
            // halves going to the even neighbour, so 60.5 s gives 60 and 61.5 s gives 62. A
            // timestamp before the epoch, or beyond the uint range, throws OverflowException.
            return Convert.ToUInt32((timestamp - epoc).TotalSeconds);
        }

        /// <summary>
        /// convert uint structure of sensor structure
        /// </summary>
        /// <param name="hardwareVersion">hardware version. should be in format X.0</param>
        public static uint ConvertHardwareVersionToProto(Version hardwareVersion)
        {
            // Major version 0 is encoded as bit 0 set, value 0x01. Each higher major moves that
            // single bit one place left.
            uint hwVersionFromProto = 0x01;
            if (hardwareVersion.Major == 0) return hwVersionFromProto;
            // Shifts the bit once per major step, so the result is 1 << Major. For example,
            // hardware 3.0 gives 0x01 -> 0x02 -> 0x04 -> 0x08. Minor is ignored, and a major of 32
            // or more shifts the bit out, leaving 0.
            for (int i = 1; i <= hardwareVersion.Major; i++)
            {
                hwVersionFromProto <<= 1;
            }
            return hwVersionFromProto;
        }

        /// <summary>
        /// Converts the firmware version to it's proto definition
        /// </summary>
        /// <param name="firmwareVersion">current firmware version</param>
        /// <returns>firmware version for proto</returns>
        public static uint ConvertFirmwareVersionToProto(Version firmwareVersion)
        {
            // The major number goes into the upper nibble. Only its low four bits survive the
            // final byte cast, so major 17 (0x11) is stored as 1.
            var highBit = (Byte)((Byte)firmwareVersion.Major << 4); // to assigned highest half byte
            // The minor number is masked to its low four bits, so minors above 15 wrap.
            var lowBit = (Byte)((Byte)firmwareVersion.Minor & 0xF); // to assigned lowest half byte

            // For example, firmware 2.5 packs to 0x25, which is 37.
            // ConvertFirmwareVersionFromProto splits the same nibbles back apart.
            return (uint)(highBit | lowBit);
        }

        /// <summary>
        /// converts network IP address into proto format
        /// </summary>
        /// <param name="parentAddress">ip v4 adress in format x.x.x.x</param>
        public static ulong ConvertParentAddressToProto(string parentAddress)
        {
            // Four zero groups are prepended so the given text forms the lower 64 bits of a full
            // IPv6 address. Text that IPAddress.Parse rejects throws FormatException.
            parentAddress = "0000:0000:0000:0000:" + parentAddress; // add empty v6 part before v4 part
            // GetAddressBytes returns the 16 bytes in network order, and bytes 8 to 15 are read
            // with BitConverter in machine byte order. On a little-endian machine, "1:2:3:4" gives
            // bytes 00 01 00 02 00 03 00 04 and the value 0x0400030002000100.
            // ConvertParentAddressFromProto writes those bytes back in the same order.
            return BitConverter.ToUInt64(IPAddress.Parse(parentAddress).GetAddressBytes(), 8);
        }
        internal static uint ConvertParentLinkMetricToProto(decimal parentLinkMetric)
        {
            // Stores the metric as a fixed-point number with 7 fractional bits, multiplying by 128
            // and truncating toward zero. For example, 1.5 gives 192 and 0.01 gives 1. A product
            // outside the uint range, such as any metric of -1/128 or less, throws
            // OverflowException from the decimal cast.
            return (uint) (parentLinkMetric * (decimal)Math.Pow(2, 7));
        }
        internal static NodeType ConvertNodeTypeFromProto(uint nODETYPE)
        {
            // Proto codes 0, 1 and 2 map to relay, mesh and leaf nodes. Any other code falls back
            // to MeshNode.
            switch (nODETYPE)
            {
                case 0x00:
                    return NodeType.RelayNode;
                case 0x01:
                    return NodeType.MeshNode;
                case 0x02:
                    return NodeType.LeafNode;
                default:
                    return NodeType.MeshNode;
            }
        }


        /// <summary>
        /// convert datetime from system 
        /// </summary>
        /// <param name="timestamp">timestamp in epoc s</param>
        /// <returns>datetime of system</returns>
        internal static DateTime ConvertTimestampFromEpocSeconds(uint timestamp)
        {
            var epoc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // Adding the seconds to a UTC-kind epoch gives a UTC DateTime. The full uint range
            // fits, so this cannot overflow.
            var timestampOffset = epoc.AddSeconds(timestamp);

            return timestampOffset;
        }

        /// <summary>
        /// Converts sensor hardware ID from proto IDRAFT-18
        /// </summary>
        /// <param name="iSensorHWID">current hardware ID</param>
        /// <returns>hardware id in string format</returns>
        internal static string ConvertSensorHWIDFromProto(ulong iSensorHWID)
        {
            // Formats as uppercase hex padded to at least 12 digits. For example, 0xABC gives
            // "000000000ABC", and an ID wider than 48 bits prints with more digits.
            return iSensorHWID.ToString("X12");
        }

        /// <summary>
        /// Converts byte[] data to short[] IDRAFT-18
        /// </summary>
        /// <param name="v">data in byte[] format</param>
        /// <returns>data in short[] format</returns>
        internal static short[] ConvertDatastreamFromBytes(byte[] v)
        {
            // Each sample takes two bytes, so the input holds an even number of bytes and the
            // result has half as many elements.
            var dataStream = new short[v.Length / 2];

            var ii = 0;
            // Reads each byte pair in machine byte order. On a little-endian machine, bytes 0x34,
            // 0x12 give the sample 0x1234, which matches what ConvertDatastreamToBytes writes.
            for (var i = 0; i < v.Length; i += 2)
            {
                dataStream[ii] = BitConverter.ToInt16(v, i);
                ii++;
            }

            return dataStream;

        }

        /// <summary>
        /// Converts firmware version from proto
        /// </summary>
        /// <param name="fIRMWAREVERSION">proto data</param>
        /// <returns>firmware version as X.Y high x.0 low</returns>
        internal static Version ConvertFirmwareVersionFromProto(uint fIRMWAREVERSION)
        {
            // Only the low byte carries the version, so any higher bits of the proto value are
            // dropped.
            var fwVersion = (Byte)(fIRMWAREVERSION);

            // The upper nibble becomes Major and the lower nibble becomes Minor, so 0x25 decodes
            // to 2.5.
            var major = fwVersion >> 4; // get highest half byte
            var minor = fwVersion & 0xF; //get lowest half byte

            return new Version(major, minor);
        }

        /// <summary>
        /// Converts hardware version from proto
        /// </summary>
        /// <param name="HardwareVersion">hardware version in proto</param>
        /// <returns>hardware version in Version(x,0) format</returns>
        public static Version ConvertHardwareVersionFromProto(uint HardwareVersion)
        {
            // Works on a copy so that the loop can shift it right while the parameter stays
            // untouched.
            var hwVersion = HardwareVersion;
            var major = 0;

            // Finds the lowest set bit among bits 0 to 14, and its index is the major version. For
            // example, 0x08 gives 3.0. A value with none of those bits set, such as 0 or 0x8000,
            // leaves major at 0 and yields 0.0.
            for (var i = 0; i < 0x0F; i++)
            {
                if ((hwVersion & 0x1) == 0x1)
                {
                    major = i;
                    break;
                }

                hwVersion >>= 1;
            }

            return new Version(major, 0);
        }

        /// <summary>
        /// Converts dataStream to ushort[] data format with data in ushort format
        /// </summary>
        /// <param name="v">dataStream</param>
        /// <returns>datastream in ushort format</returns>
        internal static ushort[] ConvertDatastreamFromUnsignedBytes(byte[] v)
        {
            // Same pairing as ConvertDatastreamFromBytes, but each pair is read as unsigned, so
            // bytes 0xFF, 0xFF give 65535 instead of -1.
            var dataStream = new ushort[v.Length / 2];

            var ii = 0;

            for (var i = 0; i < v.Length; i += 2)
            {
                dataStream[ii] = BitConverter.ToUInt16(v, i);
                ii++;
            }

            return dataStream;

        }

        /// <summary>
        /// converts device Type proto 
        /// </summary>
        /// <param name="iDeviceType">device type in proto format please reference: ICxNet.proto, IMxOneDeviceType</param>
        /// <returns>IMxOneDeviceType device type casted in NexGenEnums</returns>
        internal static IMxOneDeviceType ConvertDeviceTypeFromProto(uint iDeviceType)
        {
            return IMxOneDeviceType.Phase1;
        }

        /// <summary>
        /// Converts IP address from ulong to string
        /// </summary>
        public static string ConvertParentAddressFromProto(ulong pARENTADDRESS)
        {
            // Builds a 16-byte IPv6 address whose upper eight bytes are all 0xFF and whose lower
            // eight bytes come from the proto value.
            var parentAddress = new byte[16];

            // GetBytes uses machine byte order, which mirrors the BitConverter.ToUInt64 read in
            // ConvertParentAddressToProto.
            var part2 = BitConverter.GetBytes(pARENTADDRESS);
            Array.Copy(BitConverter.GetBytes(UInt64.MaxValue), 0, parentAddress, 0, 8);
            Array.Copy(part2, 0, parentAddress, 8, 8);

            // The eight 0xFF bytes print as "ffff:ffff:ffff:ffff:", a fixed 20-character prefix.
            // Removing it leaves the text of the last four 16-bit groups.
            return new IPAddress(parentAddress).ToString().Remove(0, 20); 
        }

        /// <summary>
        /// Converts node type to proto format
        /// </summary>
        /// <param name="nodeType">node type</param>
        /// <returns>node type in proto format</returns>
        internal static uint ConvertNodeTypeToProto(NodeType nodeType)
        {
            // Reverses ConvertNodeTypeFromProto for relay, mesh and leaf nodes. RootNode and any
            // other value are sent as the mesh code 0x01, so they decode back as MeshNode.
            switch (nodeType)
            {
                case NodeType.MeshNode:
                    return 0x01;
                case NodeType.LeafNode:
                    return 0x02;
                case NodeType.RelayNode:
                    return 0x00;
                case NodeType.RootNode:
                default:
                    return 0x01;
            }
        }

        /// <summary>
        /// converts parent link metric from proto
        /// </summary>
        /// <param name="pARENTLINKMETRIC">metric in proto format</param>
        /// <returns>decimal value for metric</returns>
        public static decimal ConvertParentLinkMetricFromProto(uint pARENTLINKMETRIC)
        {
            // Divides by 128 to undo the 7-bit fixed-point scaling of
            // ConvertParentLinkMetricToProto, so 192 gives 1.5. The arithmetic runs in double
            // before the decimal cast.
            return (decimal)(pARENTLINKMETRIC * Math.Pow(2, -7));
        }

        /// <summary>
        /// Converts sensor hardware ID to proto format IDRAFT-18
        /// </summary>
        /// <param name="sensorHardwareID">sensor hardware ID in string format</param>
        internal static ulong ConvertSensorHWIDToProto(string sensorHardwareID)
        {
            // Parses the string as base-16, so "000000000ABC" gives 0xABC. Leading zeros are lost
            // here and restored by the X12 format on the way back. Text that is not hex throws.
            return Convert.ToUInt64(sensorHardwareID, 16);
        }

        /// <summary>
        /// Converts proto format represented as a bit mask to trigger source
        /// </summary>
        /// <param name="bitMask">bit mask value to convert</param>
        /// <returns>trigger source definition</returns>
        public static IMxOneSensorRFFrameTriggerSource ConvertFromRFFrameTriggerMask(uint bitMask)
        {

            // Compares the whole mask against single values rather than testing bits. Only a mask
            // with exactly one listed bit maps to a specific source.
            switch ((RFFrameTriggerSourceFlags)bitMask)
            {
                case RFFrameTriggerSourceFlags.NFCDetected:
                    return IMxOneSensorRFFrameTriggerSource.NFCDetected;
                case RFFrameTriggerSourceFlags.ActivationViaMagnet:
                    return IMxOneSensorRFFrameTriggerSource.ActivationViaMagnet;
                case RFFrameTriggerSourceFlags.TemperatureAlarmStateChange:
                    return IMxOneSensorRFFrameTriggerSource.TemperatureAlarmStateChange;
                case RFFrameTriggerSourceFlags.VelocityMeasurementBasedAlarmStateChange:
                    return IMxOneSensorRFFrameTriggerSource.VelocityMeasurementBasedAlarmStateChange;
                case RFFrameTriggerSourceFlags.VibrationAccelerationBasedAlarmStateChange:
                    return IMxOneSensorRFFrameTriggerSource.VibrationAccelerationBasedAlarmStateChange;
                case RFFrameTriggerSourceFlags.Enveloper1BasedAlarmStateChange:
                    return IMxOneSensorRFFrameTriggerSource.Enveloper1BasedAlarmStateChange;
                case RFFrameTriggerSourceFlags.Enveloper2BasedAlarmStateChange:
                    return IMxOneSensorRFFrameTriggerSource.Enveloper2BasedAlarmStateChange;
                case RFFrameTriggerSourceFlags.Enveloper3BasedAlarmStateChange:
                    return IMxOneSensorRFFrameTriggerSource.Enveloper3BasedAlarmStateChange;
                case RFFrameTriggerSourceFlags.Enveloper4BasedAlarmStateChange:
                    return IMxOneSensorRFFrameTriggerSource.Enveloper4BasedAlarmStateChange;
                // Zero, 0xFFFF, any unlisted bit, and any mask with more than one bit set all land
                // here. For example, 0x30 decodes to CyclicFrame.
                case RFFrameTriggerSourceFlags.CyclicFrame:
                default:
                    return IMxOneSensorRFFrameTriggerSource.CyclicFrame;
            }
        }

        /// <summary>
        /// converts temperature threshold value to proto format
        /// </summary>
        /// <param name="TempAlarmThreshold">temperature treshold value</param>
        /// <returns>temperature treshold in proto format</returns>
        internal static uint ConvertTemperatureThresholdToProto(int TempAlarmThreshold)
        {
            // Adds an offset of 50 so that thresholds from -50 upward become non-negative. For
            // example, -20 gives 30.
            return (uint) (TempAlarmThreshold + 50);
        }

        /// <summary>
        /// Converts temperature threshold value from proto
        /// </summary>
        /// <param name="TempAlarmThreshold">temp threshold in proto</param>
        /// <returns>temp threshold value</returns>
        internal static int ConvertTemperatureThresholdFromProto(uint TempAlarmThreshold)
        {
            // Removes the same offset of 50, so 30 decodes back to -20.
            return (int)TempAlarmThreshold - 50;
        }

        /// <summary>
        /// converts number of samples from proto
        /// </summary>
        /// <param name="aCCNUMSAMPLES">asked sampling in proto</param>
        internal static CM_NoSamples ConvertNumSamplesFromProto(uint aCCNUMSAMPLES)
        {
            // Each code n stands for 256 × 2^n samples, so code 0 is 256 and code 7 is 32768.
            switch (aCCNUMSAMPLES)
            {
                case 0x00:
                    return CM_NoSamples.e256;

                case 0x01:
                    return CM_NoSamples.e512;

                case 0x02:
                    return CM_NoSamples.e1024;

                case 0x03:
                    return CM_NoSamples.e2048;

                case 0x04:
                    return CM_NoSamples.e4096;

                case 0x05:
                    return CM_NoSamples.e8192;

                case 0x06:
                    return CM_NoSamples.e16384;

                case 0x07:
                    return CM_NoSamples.e32768;
            }

            // Codes above 7 fall back to 256 samples.
            return CM_NoSamples.e256;
        }

        /// <summary>
        /// converts fmax config Acc in proto
        /// </summary>
        /// <param name="fMAXCONFIG">range in proto</param>
        internal static CM_FFTFrequencyRange ConvertFmaxConfigAccFromProto(uint fMAXCONFIG)
        {
            // Keeps only bits 0 and 1, where ConvertFmaxConfigToProto stores the acceleration
            // code. The ENV3 bits above them do not affect this result.
            fMAXCONFIG &= 0x03;
            var fmaxConfigAccFlags = (FmaxConfigAccFlags)fMAXCONFIG;

            switch (fmaxConfigAccFlags)
            {
                case FmaxConfigAccFlags.Acc_10kHz:
                    return CM_FFTFrequencyRange.F10000;
                case FmaxConfigAccFlags.Acc_5kHz:
                    return CM_FFTFrequencyRange.F5000;
                case FmaxConfigAccFlags.Acc_2kHz:
                    return CM_FFTFrequencyRange.F2000;
                case FmaxConfigAccFlags.Acc_1kHz:
                    return CM_FFTFrequencyRange.F1000;
                default:
                    return CM_FFTFrequencyRange.F10000;
            }
        }

        /// <summary>
        /// Converts data stream of sensor to proto
        /// </summary>
        /// <param name="dataStream">proto data stream</param>
        internal static byte[] ConvertDatastreamToBytes(short[] dataStream)
        {
            // Every short becomes two bytes, so the output is twice the element count.
            var datastreamBytes = new byte[dataStream.Length * 2];

            var ii = 0;

            for (var i = 0; i < dataStream.Length; i++)
            {
                // GetBytes returns the sample in machine byte order, the same order
                // ConvertDatastreamFromBytes reads back.
                var bytes = BitConverter.GetBytes(dataStream[i]);

                for (var j = 0; j < bytes.Length; j++)
                {
                    datastreamBytes[ii] = bytes[j];
                    ii++;
                }
            }

            return datastreamBytes;
        }

        /// <summary>
        /// Converts data stream of sensor to proto
        /// </summary>
        /// <param name="dataStream">proto data stream</param>
        internal static byte[] ConvertDatastreamToUnsignedBytes(ushort[] dataStream)
        {
            // Same layout as ConvertDatastreamToBytes, but for unsigned samples. It pairs with
            // ConvertDatastreamFromUnsignedBytes.
            var datastreamBytes = new byte[dataStream.Length * 2];

            var ii = 0;

            for (var i = 0; i < dataStream.Length; i++)
            {
                var bytes = BitConverter.GetBytes(dataStream[i]);

                for (var j = 0; j < bytes.Length; j++)
                {
                    datastreamBytes[ii] = bytes[j];
                    ii++;
                }
            }

            return datastreamBytes;
        }

        /// <summary>
        /// converts device type to proto format
        /// </summary>
        /// <param name="iDeviceType">device type</param>
        /// <returns>device type in proto enum</returns>
        internal static uint ConvertDeviceTypeToProto(IMxOneDeviceType iDeviceType)
        {
            // Phase1 is sent as 0 and Phase2 as 1. Any other value is sent as 0, the same code as
            // Phase1.
            switch (iDeviceType)
            {
                case IMxOneDeviceType.Phase1:
                    return 0x00;
                case IMxOneDeviceType.Phase2:
                    return 0x01;
                default:
                    return 0x00;
            }
        }
        
        /// <summary>
        /// converts self diagnostic info from proto
        /// </summary>
        /// <param name="bitMask">bit-coded information in proto</param>
        /// <returns>IMxOneSelfDiagnostic[] in NextGenEnums</returns>
        public static IMxOneSelfDiagnostic[] ConvertFromSelfDiagnosticMask(uint bitMask)
        {
            // Casting lets HasFlag test each bit. Bits above 0x2000 have no check below and are
            // ignored.
            var bitmask = (SelfDiagnosticFlags)bitMask;

            var diag = new List<IMxOneSelfDiagnostic>();

            // Ok is reported only when no bit is set at all, so it never appears alongside a
            // failure.
            if (bitmask == SelfDiagnosticFlags.Ok) diag.Add(IMxOneSelfDiagnostic.Ok);
            // Entries are added in this fixed order, not in bit order. For example, 0x0201 yields
            // NetworkInstability followed by BatteryLevelLow.
            if (bitmask.HasFlag(SelfDiagnosticFlags.VibrationCircuitFailure)) diag.Add(IMxOneSelfDiagnostic.VibrationCircuitFailure);
            if (bitmask.HasFlag(SelfDiagnosticFlags.TemperatureCircuitFailure)) diag.Add(IMxOneSelfDiagnostic.TemperatureCircuitFailure);
            if (bitmask.HasFlag(SelfDiagnosticFlags.ProgramROMMemoryFailure)) diag.Add(IMxOneSelfDiagnostic.ProgramROMMemoryFailure);
            if (bitmask.HasFlag(SelfDiagnosticFlags.ExternalFlashMemoryFailure)) diag.Add(IMxOneSelfDiagnostic.ExternalFlashMemoryFailure);
            if (bitmask.HasFlag(SelfDiagnosticFlags.RAMMemoryFailure)) diag.Add(IMxOneSelfDiagnostic.RAMMemoryFailure);
            if (bitmask.HasFlag(SelfDiagnosticFlags.NetworkInstability)) diag.Add(IMxOneSelfDiagnostic.NetworkInstability);
            if (bitmask.HasFlag(SelfDiagnosticFlags.WatchdogReset)) diag.Add(IMxOneSelfDiagnostic.WatchdogReset);
            if (bitmask.HasFlag(SelfDiagnosticFlags.BatteryLevelLow)) diag.Add(IMxOneSelfDiagnostic.BatteryLevelLow);
            if (bitmask.HasFlag(SelfDiagnosticFlags.FirmwareUpdateError)) diag.Add(IMxOneSelfDiagnostic.FirmwareUpdateError);
            if (bitmask.HasFlag(SelfDiagnosticFlags.ConfigurationCRCFailure)) diag.Add(IMxOneSelfDiagnostic.ConfigurationCRCFailure);
            if (bitmask.HasFlag(SelfDiagnosticFlags.Unknown0x400)) diag.Add(IMxOneSelfDiagnostic.Unknown0x400);
            if (bitmask.HasFlag(SelfDiagnosticFlags.Unknown0x800)) diag.Add(IMxOneSelfDiagnostic.Unknown0x800);
            if (bitmask.HasFlag(SelfDiagnosticFlags.Unknown0x1000)) diag.Add(IMxOneSelfDiagnostic.Unknown0x1000);
            if (bitmask.HasFlag(SelfDiagnosticFlags.Unknown0x2000)) diag.Add(IMxOneSelfDiagnostic.Unknown0x2000);

            // A mask of 0 returns the single entry Ok. ConvertToSelfDiagnosticMask turns that
            // entry back into 0.
            return diag.ToArray();
        }

        /// <summary>
        /// converts sensor status frame overall values used
        /// </summary>
        /// <param name="bitMask">proto bit mask</param>
        /// <returns>IMxOverallTypes[]</returns>
        public static IMxOneOverallTypes[] ConvertFromStatusFrameContentMask(ulong bitMask)
        {
            // The cast keeps the mask's bit pattern. Only the seven content bits are tested below.
            var bitmask = (StatusFrameContentFlags)bitMask;

            var diag = new List<IMxOneOverallTypes>();

            // For example, 0x07 yields VibrationAccelerationOverallPP, VelocityOverallPP and
            // VelocityOverallRMS in that order. A mask of 0 yields an empty array.
            if (bitmask.HasFlag(StatusFrameContentFlags.VibAccPPIncluded)) diag.Add(IMxOneOverallTypes.VibrationAccelerationOverallPP);
            if (bitmask.HasFlag(StatusFrameContentFlags.VelPPIncluded)) diag.Add(IMxOneOverallTypes.VelocityOverallPP);
            if (bitmask.HasFlag(StatusFrameContentFlags.VelRMSIncluded)) diag.Add(IMxOneOverallTypes.VelocityOverallRMS);
            if (bitmask.HasFlag(StatusFrameContentFlags.Env1PPIncluded)) diag.Add(IMxOneOverallTypes.Envelope1OverallPP);
            if (bitmask.HasFlag(StatusFrameContentFlags.Env2PPIncluded)) diag.Add(IMxOneOverallTypes.Envelope2OverallPP);
            if (bitmask.HasFlag(StatusFrameContentFlags.Env3PPIncluded)) diag.Add(IMxOneOverallTypes.Envelope3OverallPP);
            if (bitmask.HasFlag(StatusFrameContentFlags.Env4PPIncluded)) diag.Add(IMxOneOverallTypes.Envelope4OverallPP);

            return diag.ToArray();
        }

        /// <summary>
        /// converts sensor alarm stated from proto
        /// </summary>
        /// <param name="AlarmStates">proto bit mask representation of info</param>
        /// <returns>alarm states in Dictionary[AlarmInfo, CM_AlarmStatus]</returns>
        public static Dictionary<IMxOneAlarmState, CM_AlarmStatus> ConvertFromAlarmStateMask(ulong AlarmStates)
        {
            // Every one of the seven measurements starts at eOk, so a zero field leaves eOk and
            // the result always holds all seven keys. ConvertToAlarmStateMask relies on those keys
            // when it indexes the dictionary.
            var alarmStateFlags = new Dictionary<IMxOneAlarmState, CM_AlarmStatus>
            {
                { IMxOneAlarmState.AccelerationPP, CM_AlarmStatus.eOk },
                { IMxOneAlarmState.VelocityRMS, CM_AlarmStatus.eOk },
                { IMxOneAlarmState.ENV1PP, CM_AlarmStatus.eOk },
                { IMxOneAlarmState.ENV2PP, CM_AlarmStatus.eOk },
                { IMxOneAlarmState.ENV3PP, CM_AlarmStatus.eOk },
                { IMxOneAlarmState.ENV4, CM_AlarmStatus.eOk },
                { IMxOneAlarmState.Temperature, CM_AlarmStatus.eOk },
            };

            
            //acc alarm
            if ((AlarmStates & 0x0000_0001) == (uint)AlarmStateFlags.HW)
            {
                alarmStateFlags[IMxOneAlarmState.AccelerationPP] = CM_AlarmStatus.eHW;
            }
            // The four tests run in order and later matches overwrite earlier ones. Field 3
            // (binary 011) passes the HW, HA and LW tests and ends as LW. Field 2 passes only the
            // HA test, and field 4 passes only the LA test.
            if ((AlarmStates & 0x0000_0002) == (uint)AlarmStateFlags.HA)
            {
                alarmStateFlags[IMxOneAlarmState.AccelerationPP] = CM_AlarmStatus.eHA;
            }

            // Worked example: mask 0x1A has 2 in bits 0 to 2, so acceleration is HA. After the
            // shift it has 3 in the next field, so VelocityRMS is LW.
            if ((AlarmStates & 0x0000_0003) == (uint)AlarmStateFlags.LW)
            {
                alarmStateFlags[IMxOneAlarmState.AccelerationPP] = CM_AlarmStatus.eLW;
            }

            if ((AlarmStates & 0x0000_0004) == (uint)AlarmStateFlags.LA)
            {
                alarmStateFlags[IMxOneAlarmState.AccelerationPP] = CM_AlarmStatus.eLA;
            }


            // Each shift by 3 brings the next measurement's field into bits 0 to 2. The order is
            // acceleration, velocity RMS, ENV1, ENV2, ENV3, ENV4, temperature.
            AlarmStates >>= 3;

            if ((AlarmStates & 0x0000_0001) == (uint) AlarmStateFlags.HW)
            {
                alarmStateFlags[IMxOneAlarmState.VelocityRMS] = CM_AlarmStatus.eHW;
            }
            if ((AlarmStates & 0x0000_0002) == (uint) AlarmStateFlags.HA)
            {
                alarmStateFlags[IMxOneAlarmState.VelocityRMS] = CM_AlarmStatus.eHA;
            }

            if ((AlarmStates & 0x0000_0003) == (uint) AlarmStateFlags.LW)
            {
                alarmStateFlags[IMxOneAlarmState.VelocityRMS] = CM_AlarmStatus.eLW;
            }

            if ((AlarmStates & 0x0000_0004) == (uint) AlarmStateFlags.LA)
            {
                alarmStateFlags[IMxOneAlarmState.VelocityRMS] = CM_AlarmStatus.eLA;
            }

            AlarmStates >>= 3;

            if ((AlarmStates & 0x0000_0001) == (uint) AlarmStateFlags.HW)
            {
                alarmStateFlags[IMxOneAlarmState.ENV1PP] = CM_AlarmStatus.eHW;
            }
            if ((AlarmStates & 0x0000_0002) == (uint) AlarmStateFlags.HA)
            {
                alarmStateFlags[IMxOneAlarmState.ENV1PP] = CM_AlarmStatus.eHA;
            }

            if ((AlarmStates & 0x0000_0003) == (uint) AlarmStateFlags.LW)
            {
                alarmStateFlags[IMxOneAlarmState.ENV1PP] = CM_AlarmStatus.eLW;
            }

            if ((AlarmStates & 0x0000_0004) == (uint) AlarmStateFlags.LA)
            {
                alarmStateFlags[IMxOneAlarmState.ENV1PP] = CM_AlarmStatus.eLA;
            }

            AlarmStates >>= 3;

            if ((AlarmStates & 0x0000_0001) == (uint) AlarmStateFlags.HW)
            {
                alarmStateFlags[IMxOneAlarmState.ENV2PP] = CM_AlarmStatus.eHW;
            }
            if ((AlarmStates & 0x0000_0002) == (uint) AlarmStateFlags.HA)
            {
                alarmStateFlags[IMxOneAlarmState.ENV2PP] = CM_AlarmStatus.eHA;
            }

            if ((AlarmStates & 0x0000_0003) == (uint) AlarmStateFlags.LW)
            {
                alarmStateFlags[IMxOneAlarmState.ENV2PP] = CM_AlarmStatus.eLW;
            }

            if ((AlarmStates & 0x0000_0004) == (uint) AlarmStateFlags.LA)
            {
                alarmStateFlags[IMxOneAlarmState.ENV2PP] = CM_AlarmStatus.eLA;
            }

            AlarmStates >>= 3;

            if ((AlarmStates & 0x0000_0001) == (uint) AlarmStateFlags.HW)
            {
                alarmStateFlags[IMxOneAlarmState.ENV3PP] = CM_AlarmStatus.eHW;
            }
            if ((AlarmStates & 0x0000_0002) == (uint) AlarmStateFlags.HA)
            {
                alarmStateFlags[IMxOneAlarmState.ENV3PP] = CM_AlarmStatus.eHA;
            }

            if ((AlarmStates & 0x0000_0003) == (uint) AlarmStateFlags.LW)
            {
                alarmStateFlags[IMxOneAlarmState.ENV3PP] = CM_AlarmStatus.eLW;
            }

            if ((AlarmStates & 0x0000_0004) == (uint) AlarmStateFlags.LA)
            {
                alarmStateFlags[IMxOneAlarmState.ENV3PP] = CM_AlarmStatus.eLA;
            }

            AlarmStates >>= 3;

            if ((AlarmStates & 0x0000_0001) == (uint) AlarmStateFlags.HW)
            {
                alarmStateFlags[IMxOneAlarmState.ENV4] = CM_AlarmStatus.eHW;
            }
            if ((AlarmStates & 0x0000_0002) == (uint) AlarmStateFlags.HA)
            {
                alarmStateFlags[IMxOneAlarmState.ENV4] = CM_AlarmStatus.eHA;
            }

            if ((AlarmStates & 0x0000_0003) == (uint) AlarmStateFlags.LW)
            {
                alarmStateFlags[IMxOneAlarmState.ENV4] = CM_AlarmStatus.eLW;
            }

            if ((AlarmStates & 0x0000_0004) == (uint) AlarmStateFlags.LA)
            {
                alarmStateFlags[IMxOneAlarmState.ENV4] = CM_AlarmStatus.eLA;
            }

            AlarmStates >>= 3;

            // After six shifts, temperature comes from bits 18 to 20 of the original mask, the
            // same place ConvertToAlarmStateMask writes it.
            if ((AlarmStates & 0x0000_0001) == (uint) AlarmStateFlags.HW)
            {
                alarmStateFlags[IMxOneAlarmState.Temperature] = CM_AlarmStatus.eHW;
            }
            if ((AlarmStates & 0x0000_0002) == (uint) AlarmStateFlags.HA)
            {
                alarmStateFlags[IMxOneAlarmState.Temperature] = CM_AlarmStatus.eHA;
            }

            if ((AlarmStates & 0x0000_0003) == (uint) AlarmStateFlags.LW)
            {
                alarmStateFlags[IMxOneAlarmState.Temperature] = CM_AlarmStatus.eLW;
            }

            if ((AlarmStates & 0x0000_0004) == (uint) AlarmStateFlags.LA)
            {
                alarmStateFlags[IMxOneAlarmState.Temperature] = CM_AlarmStatus.eLA;
            }

            // Bits above bit 20 are never examined.
            return alarmStateFlags;
        }


        /// <summary>
        /// converts fmax prop for env3
        /// </summary>
        /// <param name="fMAXCONFIG">range in proto</param>
        internal static CM_FFTFrequencyRange ConvertFmaxConfigEnv3FromProto(uint fMAXCONFIG)
        { 
            // Drops the two acceleration bits and keeps everything above them unmasked, so codes 0
            // to 5 map to a frequency. Anything else, including a value with higher bits set,
            // falls to F1000.
            var fmaxConfigEnv3Flags = (FmaxConfigEnv3Flags)(fMAXCONFIG >> 2);

            switch (fmaxConfigEnv3Flags)
            {
                case FmaxConfigEnv3Flags.Env3_2kHz:
                    return CM_FFTFrequencyRange.F2000;
                case FmaxConfigEnv3Flags.Env3_1kHz:
                    return CM_FFTFrequencyRange.F1000;
                case FmaxConfigEnv3Flags.Env3_500Hz:
                    return CM_FFTFrequencyRange.F500;
                case FmaxConfigEnv3Flags.Env3_200Hz:
                    return CM_FFTFrequencyRange.F200;
                case FmaxConfigEnv3Flags.Env3_100Hz:
                    return CM_FFTFrequencyRange.F100;
                case FmaxConfigEnv3Flags.Env3_50Hz:
                    return CM_FFTFrequencyRange.F50;
                default:
                    return CM_FFTFrequencyRange.F1000;
            }
        }

        /// <summary>
        /// converts sampling number
        /// </summary>
        /// <param name="aCCNUMSAMPLES">NexGenEnums range</param>
        internal static uint ConvertNumSamplesToProto(CM_NoSamples aCCNUMSAMPLES)
        {
            // Narrows by the enum's ordering against e1024 and e4096, then matches exact values.
            // eNone and e256 both encode to 0, so eNone decodes back as e256.
            if (aCCNUMSAMPLES <= CM_NoSamples.e1024)
            {
                switch (aCCNUMSAMPLES)
                {
                    case CM_NoSamples.eNone:
                    case CM_NoSamples.e256:
                        return 0x00;
                    case CM_NoSamples.e512:
                        return 0x01;
                    case CM_NoSamples.e1024:
                        return 0x02;
                }
            }
            else if (aCCNUMSAMPLES <= CM_NoSamples.e4096)
            {
                switch (aCCNUMSAMPLES)
                {
                    case CM_NoSamples.e2048:
                        return 0x03;
                    case CM_NoSamples.e4096:
                        return 0x04;
                }
            }
            else
            {
                switch (aCCNUMSAMPLES)
                {
                    case CM_NoSamples.e8192:
                        return 0x05;
                    case CM_NoSamples.e16384:
                        return 0x06;
                    case CM_NoSamples.e32768:
                        return 0x07;
                }
            }

            // Any value that matches no case in its branch is sent as code 0, which means 256
            // samples.
            return 0x00;
        }

        /// <summary>
        /// converts fmax config nextgen to proto
        /// </summary>
        /// <param name="AccFreqRange">value of acc freq</param>
        /// <param name="Env3FreqRange">value of env3 freq</param>
        internal static uint ConvertFmaxConfigToProto(CM_FFTFrequencyRange AccFreqRange, CM_FFTFrequencyRange Env3FreqRange)
        {
            // Packs the acceleration code into bits 0 and 1 and the ENV3 code into bits 2 and up.
            // For example, F5000 with F500 gives 0x01 | (0x02 << 2) = 0x09, and the two decoders
            // recover F5000 and F500 from it.
            uint ret = 0;

            // Ranges other than 5 kHz, 2 kHz and 1 kHz, including 10 kHz, encode as code 0.
            switch (AccFreqRange)
            {
                case CM_FFTFrequencyRange.F5000:
                    ret |= (uint)(FmaxConfigAccFlags.Acc_5kHz);
                    break;
                case CM_FFTFrequencyRange.F2000:
                    ret |= (uint)(FmaxConfigAccFlags.Acc_2kHz);
                    break;
                case CM_FFTFrequencyRange.F1000:
                    ret |= (uint)(FmaxConfigAccFlags.Acc_1kHz);
                    break;
                default:
                    ret |= (uint)(FmaxConfigAccFlags.Acc_10kHz);
                    break;
            }

            // Ranges not listed here encode as code 0, which is 2 kHz. The ENV3 decoder's own
            // default for unknown codes is F1000.
            switch (Env3FreqRange)
            {
                case CM_FFTFrequencyRange.F1000:
                    ret |= (uint)(FmaxConfigEnv3Flags.Env3_1kHz) << 2;
                    break;
                case CM_FFTFrequencyRange.F500:
                    ret |= (uint)(FmaxConfigEnv3Flags.Env3_500Hz) << 2;
                    break;
                case CM_FFTFrequencyRange.F200:
                    ret |= (uint)(FmaxConfigEnv3Flags.Env3_200Hz) << 2;
                    break;
                case CM_FFTFrequencyRange.F100:
                    ret |= (uint)(FmaxConfigEnv3Flags.Env3_100Hz) << 2;
                    break;
                case CM_FFTFrequencyRange.F50:
                    ret |= (uint)(FmaxConfigEnv3Flags.Env3_50Hz) << 2;
                    break;
                default:
                    ret |= (uint)(FmaxConfigEnv3Flags.Env3_2kHz) << 2;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// converts alarm states of sensor to proto format
        /// </summary>
        /// <param name="alarmState">dictionary of alarm states</param>
        /// <returns>bit-coded state of sensor alarms</returns>
        public static uint ConvertToAlarmStateMask(Dictionary<IMxOneAlarmState, CM_AlarmStatus> alarmState)
        {
            // Every measurement key is read with the indexer, so the dictionary must hold all
            // seven keys or a KeyNotFoundException is thrown. The output from
            // ConvertFromAlarmStateMask always meets this.
            uint retVal = 0;

            // Temperature is written first, so the six later shifts move it to bits 18 to 20.
            // Acceleration, written last, lands in bits 0 to 2.
            if (alarmState[IMxOneAlarmState.Temperature] != CM_AlarmStatus.eOk)
            {
                // A status other than the four alarm levels leaves this field 0, the same as eOk.
                switch (alarmState[IMxOneAlarmState.Temperature])
                {
                    case CM_AlarmStatus.eHW:
                        retVal |= (byte)AlarmStateFlags.HW;
                        break;
                    case CM_AlarmStatus.eHA:
                        retVal |= (byte)AlarmStateFlags.HA;
                        break;
                    case CM_AlarmStatus.eLW:
                        retVal |= (byte)AlarmStateFlags.LW;
                        break;
                    case CM_AlarmStatus.eLA:
                        retVal |= (byte)AlarmStateFlags.LA;
                        break;
                }
            }

            // Each shift by 3 makes room for the next measurement's code in the low field.
            retVal <<= 3;

            if (alarmState[IMxOneAlarmState.ENV4] != CM_AlarmStatus.eOk)
            {
                switch (alarmState[IMxOneAlarmState.ENV4])
                {
                    case CM_AlarmStatus.eHW:
                        retVal |= (byte)AlarmStateFlags.HW;
                        break;
                    case CM_AlarmStatus.eHA:
                        retVal |= (byte)AlarmStateFlags.HA;
                        break;
                    case CM_AlarmStatus.eLW:
                        retVal |= (byte)AlarmStateFlags.LW;
                        break;
                    case CM_AlarmStatus.eLA:
                        retVal |= (byte)AlarmStateFlags.LA;
                        break;
                }
            }

            retVal <<= 3;

            if (alarmState[IMxOneAlarmState.ENV3PP] != CM_AlarmStatus.eOk)
            {
                switch (alarmState[IMxOneAlarmState.ENV3PP])
                {
                    case CM_AlarmStatus.eHW:
                        retVal |= (byte)AlarmStateFlags.HW;
                        break;
                    case CM_AlarmStatus.eHA:
                        retVal |= (byte)AlarmStateFlags.HA;
                        break;
                    case CM_AlarmStatus.eLW:
                        retVal |= (byte)AlarmStateFlags.LW;
                        break;
                    case CM_AlarmStatus.eLA:
                        retVal |= (byte)AlarmStateFlags.LA;
                        break;
                }
            }

            retVal <<= 3;

            if (alarmState[IMxOneAlarmState.ENV2PP] != CM_AlarmStatus.eOk)
            {
                switch (alarmState[IMxOneAlarmState.ENV2PP])
                {
                    case CM_AlarmStatus.eHW:
                        retVal |= (byte)AlarmStateFlags.HW;
                        break;
                    case CM_AlarmStatus.eHA:
                        retVal |= (byte)AlarmStateFlags.HA;
                        break;
                    case CM_AlarmStatus.eLW:
                        retVal |= (byte)AlarmStateFlags.LW;
                        break;
                    case CM_AlarmStatus.eLA:
                        retVal |= (byte)AlarmStateFlags.LA;
                        break;
                }
            }

            retVal <<= 3;

            if (alarmState[IMxOneAlarmState.ENV1PP] != CM_AlarmStatus.eOk)
            {
                switch (alarmState[IMxOneAlarmState.ENV1PP])
                {
                    case CM_AlarmStatus.eHW:
                        retVal |= (byte)AlarmStateFlags.HW;
                        break;
                    case CM_AlarmStatus.eHA:
                        retVal |= (byte)AlarmStateFlags.HA;
                        break;
                    case CM_AlarmStatus.eLW:
                        retVal |= (byte)AlarmStateFlags.LW;
                        break;
                    case CM_AlarmStatus.eLA:
                        retVal |= (byte)AlarmStateFlags.LA;
                        break;
                }
            }

            retVal <<= 3;

            if (alarmState[IMxOneAlarmState.VelocityRMS] != CM_AlarmStatus.eOk)
            {
                switch (alarmState[IMxOneAlarmState.VelocityRMS])
                {
                    case CM_AlarmStatus.eHW:
                        retVal |= (byte)AlarmStateFlags.HW;
                        break;
                    case CM_AlarmStatus.eHA:
                        retVal |= (byte)AlarmStateFlags.HA;
                        break;
                    case CM_AlarmStatus.eLW:
                        retVal |= (byte)AlarmStateFlags.LW;
                        break;
                    case CM_AlarmStatus.eLA:
                        retVal |= (byte)AlarmStateFlags.LA;
                        break;
                }
            }

            // This is the sixth and last shift. Worked example: acceleration eHA and velocity eLW,
            // with the rest eOk, give 3 << 3 | 2 = 26 (0x1A), which the decoder turns back into
            // the same states.
            retVal <<= 3;

            if (alarmState[IMxOneAlarmState.AccelerationPP] != CM_AlarmStatus.eOk)
            {
                switch (alarmState[IMxOneAlarmState.AccelerationPP])
                {
                    case CM_AlarmStatus.eHW:
                        retVal |= (byte)AlarmStateFlags.HW;
                        break;
                    case CM_AlarmStatus.eHA:
                        retVal |= (byte)AlarmStateFlags.HA;
                        break;
                    case CM_AlarmStatus.eLW:
                        retVal |= (byte)AlarmStateFlags.LW;
                        break;
                    case CM_AlarmStatus.eLA:
                        retVal |= (byte)AlarmStateFlags.LA;
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// converts Overall, VB integration modes into proto format
        /// </summary>
        /// <param name="statusFrameContent">array of values</param>
        /// <returns>bit-coded status frame content</returns>
        public static uint ConvertToStatusFrameContentMask(IMxOneOverallTypes[] statusFrameContent)
        {
            // An empty array leaves this at 0, meaning no extra content.
            var flags = StatusFrameContentFlags.NoAdditionalContent;

            // Each type ORs in its own bit, so duplicates change nothing and types with no case
            // are skipped.
            foreach (var statusFrameContentField in statusFrameContent)
            {
                switch (statusFrameContentField)
                {
                    case IMxOneOverallTypes.VibrationAccelerationOverallPP:
                        flags |= StatusFrameContentFlags.VibAccPPIncluded;
                        break;
                    case IMxOneOverallTypes.VelocityOverallPP:
                        flags |= StatusFrameContentFlags.VelPPIncluded;
                        break;
                    case IMxOneOverallTypes.VelocityOverallRMS:
                        flags |= StatusFrameContentFlags.VelRMSIncluded;
                        break;
                    case IMxOneOverallTypes.Envelope1OverallPP:
                        flags |= StatusFrameContentFlags.Env1PPIncluded;
                        break;
                    case IMxOneOverallTypes.Envelope2OverallPP:
                        flags |= StatusFrameContentFlags.Env2PPIncluded;
                        break;
                    case IMxOneOverallTypes.Envelope3OverallPP:
                        flags |= StatusFrameContentFlags.Env3PPIncluded;
                        break;
                    case IMxOneOverallTypes.Envelope4OverallPP:
                        flags |= StatusFrameContentFlags.Env4PPIncluded;
                        break;
                }
            }

            return (uint)flags;

        }

        /// <summary>
        /// converts Self-diagnostic of sensor into proto format
        /// </summary>
        /// <param name="selfDiagnostic">collection of values</param>
        /// <returns>bit coded variable with information</returns>
        public static uint ConvertToSelfDiagnosticMask(IMxOneSelfDiagnostic[] selfDiagnostic)
        {
            // Starting from Ok (0) means an Ok entry, or an empty array, adds no bit.
            var flags = SelfDiagnosticFlags.Ok;

            // Flags accumulate by OR, so the order of the array does not matter. For example,
            // BatteryLevelLow with NetworkInstability gives 0x0201.
            foreach (var diagnostic in selfDiagnostic)
            {
                switch (diagnostic)
                {
                    case IMxOneSelfDiagnostic.BatteryLevelLow:
                        flags |= SelfDiagnosticFlags.BatteryLevelLow;
                        break;
                    case IMxOneSelfDiagnostic.VibrationCircuitFailure:
                        flags |= SelfDiagnosticFlags.VibrationCircuitFailure;
                        break;
                    case IMxOneSelfDiagnostic.TemperatureCircuitFailure:
                        flags |= SelfDiagnosticFlags.TemperatureCircuitFailure;
                        break;
                    case IMxOneSelfDiagnostic.ProgramROMMemoryFailure:
                        flags |= SelfDiagnosticFlags.ProgramROMMemoryFailure;
                        break;
                    case IMxOneSelfDiagnostic.ExternalFlashMemoryFailure:
                        flags |= SelfDiagnosticFlags.ExternalFlashMemoryFailure;
                        break;
                    case IMxOneSelfDiagnostic.RAMMemoryFailure:
                        flags |= SelfDiagnosticFlags.RAMMemoryFailure;
                        break;
                    case IMxOneSelfDiagnostic.ConfigurationCRCFailure:
                        flags |= SelfDiagnosticFlags.ConfigurationCRCFailure;
                        break;
                    case IMxOneSelfDiagnostic.FirmwareUpdateError:
                        flags |= SelfDiagnosticFlags.FirmwareUpdateError;
                        break;
                    case IMxOneSelfDiagnostic.WatchdogReset:
                        flags |= SelfDiagnosticFlags.WatchdogReset;
                        break;
                    case IMxOneSelfDiagnostic.NetworkInstability:
                        flags |= SelfDiagnosticFlags.NetworkInstability;
                        break;
                    case IMxOneSelfDiagnostic.Unknown0x400:
                        flags |= SelfDiagnosticFlags.Unknown0x400;
                        break;
                    case IMxOneSelfDiagnostic.Unknown0x800:
                        flags |= SelfDiagnosticFlags.Unknown0x800;
                        break;
                    case IMxOneSelfDiagnostic.Unknown0x1000:
                        flags |= SelfDiagnosticFlags.Unknown0x1000;
                        break;
                    case IMxOneSelfDiagnostic.Unknown0x2000:
                        flags |= SelfDiagnosticFlags.Unknown0x2000;
                        break;
                }
            }


            return (uint) flags;
        }

        /// <summary>
        /// converts trigger source of status frame into proto format
        /// </summary>
        /// <param name="rFFrameTriggerSource">trigger source as an enum</param>
        /// <returns>bit-coded data with information</returns>
        public static uint ConvertToRFFrameTriggerMask(IMxOneSensorRFFrameTriggerSource rFFrameTriggerSource)
        {
            // Each listed source maps to its single bit, which ConvertFromRFFrameTriggerMask turns
            // back into the same source.
            switch (rFFrameTriggerSource)
            {
                case IMxOneSensorRFFrameTriggerSource.CyclicFrame:
                    // Cyclic frames are sent as 0xFFFF, the CyclicFrame value of
                    // RFFrameTriggerSourceFlags.
                    return (uint) 0xFFFF;
                case IMxOneSensorRFFrameTriggerSource.NFCDetected:
                    return (uint) RFFrameTriggerSourceFlags.NFCDetected;
                case IMxOneSensorRFFrameTriggerSource.ActivationViaMagnet:
                    return (uint) RFFrameTriggerSourceFlags.ActivationViaMagnet;
                case IMxOneSensorRFFrameTriggerSource.TemperatureAlarmStateChange:
                    return (uint) RFFrameTriggerSourceFlags.TemperatureAlarmStateChange;
                case IMxOneSensorRFFrameTriggerSource.VelocityMeasurementBasedAlarmStateChange:
                    return (uint) RFFrameTriggerSourceFlags.VelocityMeasurementBasedAlarmStateChange;
                case IMxOneSensorRFFrameTriggerSource.VibrationAccelerationBasedAlarmStateChange:
                    return (uint) RFFrameTriggerSourceFlags.VibrationAccelerationBasedAlarmStateChange;
                case IMxOneSensorRFFrameTriggerSource.Enveloper1BasedAlarmStateChange:
                    return (uint) RFFrameTriggerSourceFlags.Enveloper1BasedAlarmStateChange;
                case IMxOneSensorRFFrameTriggerSource.Enveloper2BasedAlarmStateChange:
                    return (uint) RFFrameTriggerSourceFlags.Enveloper2BasedAlarmStateChange;
                case IMxOneSensorRFFrameTriggerSource.Enveloper3BasedAlarmStateChange:
                    return (uint) RFFrameTriggerSourceFlags.Enveloper3BasedAlarmStateChange;
                case IMxOneSensorRFFrameTriggerSource.Enveloper4BasedAlarmStateChange:
                    return (uint) RFFrameTriggerSourceFlags.Enveloper4BasedAlarmStateChange;
                default:
                    // Unlisted sources are sent as 0, which ConvertFromRFFrameTriggerMask decodes
                    // as CyclicFrame.
                    return (uint) RFFrameTriggerSourceFlags.CyclicFrameZero;
            }
        }
    }
}
#pragma warning restore CS1591
