/*
 * Carries a sensor's identity and configuration report and converts it to and from a Status2V1
 * protobuf frame. Serialize builds the frame, wraps it and writes it through SerializingTools.
 * Deserialize validates encoding and CRC, parses the WrapperFromSensor envelope, unpacks Status2
 * and maps the V1 fields back. Any other version returns MessageVersion 0.
 */
using System;
using System.Text;
using Google.Protobuf;
using Wrapperfromsensor;
using SensorProto;
using NextGenerationDataService.Protobuffer;
using NextGenerationDataService.Utils;
using static NextGenerationDataService.NGEnums;
namespace NextGenerationDataService.Gateway
{
    public class NGSensorStatus2 : NGFromSensorMessage
    {
        public uint VirtualID { get; set; }

        public string SensorHardwareID { get; set; } = "";

        /// <summary>
        /// Defaults to an empty System.Version (0.0), so a new instance holds 0.0 rather than null.
        /// </summary>
        public System.Version HardwareVersion { get; set; } = new System.Version();

        public System.Version FirmwareVersion{ get; set; } = new System.Version();

        public IMxOneDeviceType DeviceType { get; set; }

        public NodeType NodeType { get; set; }

        /// <summary>
        /// Both default to 50 and are copied to and from the frame unchanged, with no offset
        /// applied, unlike TemperatureC in NGSensorStatus.
        /// </summary>
        public uint TemperatureMAX { get; set; } = 50;
        public uint TemperatureMIN { get; set; } = 50;

        /// <summary>
        /// Passed through as a plain number; nothing here recomputes or checks it.
        /// </summary>
        public uint ConfigurationCRC { get; set; } = 0;

        public byte[] Serialize()
        {
            SensorProto.Status2 frame = WriteToFrame();            
            return SerializingTools.WriteProtoFrameToBuffer(Wrap(frame));
        }
        /// <summary>
        /// Identity, version and type fields go through SensorProtoConvertHelper, and numeric
        /// fields are copied as they are.
        /// </summary>
        public SensorProto.Status2 WriteToFrame()
        {
            var frame = new SensorProto.Status2
            {
                Status2V1 = new Status2V1
                {
                    VIRTUALID = this.VirtualID,
                    SENSORHWID = SensorProtoConvertHelper.ConvertSensorHWIDToProto(this.SensorHardwareID),
                    HARDWAREVERSION = SensorProtoConvertHelper.ConvertHardwareVersionToProto(this.HardwareVersion),
                    FIRMWAREVERSION = SensorProtoConvertHelper.ConvertFirmwareVersionToProto(this.FirmwareVersion),
                    DEVICETYPE = SensorProtoConvertHelper.ConvertDeviceTypeToProto(this.DeviceType),
                    NODETYPE = SensorProtoConvertHelper.ConvertNodeTypeToProto(this.NodeType),
                    CONFIGURATIONCRC = this.ConfigurationCRC,
                    TEMPERATUREMAX = this.TemperatureMAX,
                    TEMPERATUREMIN = this.TemperatureMIN,
                }
            };
            return frame;
        }
        public static NGSensorStatus2 Deserialize(byte[] iInputBytes)
        {
            // Input is rejected in this order: empty buffer, non-proto3 encoding, then a CRC
            // mismatch over the stripped payload seeded with uint.MaxValue.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in NGSensorStatus2.ReadFromBuffer");
            }

            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
            {
                throw new Exception($"Unsupported Encoding: {encoding}");
            }
            UInt32 recivedCRC = SerializingTools.GetPayloadCRCValue(iInputBytes);
            var paylod = SerializingTools.StripPayload(iInputBytes);
            var calculatedCRC = NGCRC32.calculateByteBuffer(uint.MaxValue, paylod, paylod.Length);
            if (calculatedCRC != recivedCRC)
            {
                throw new Exception("Recived payload CRC check failed: NGSensorStatus2");
            }
            var wrapperfromsensot = new WrapperFromSensor();
            wrapperfromsensot.MergeFrom(paylod);

            // The timestamp is built from the wrapper's U64TIMESTAMP as DateTime ticks. The
            // sender's IP address is not copied for this message.
            var retval = new NGSensorStatus2
            {
                Timestamp = new DateTime((long)wrapperfromsensot.U64TIMESTAMP),
                MeshStatistics = NGMeshStatistics.ReadFromFrame(wrapperfromsensot.MeshStatistics),
            };

            var pb = wrapperfromsensot.DataFromSensor;
            // Unpack throws if the Any holds a message type other than Status2.
            SensorProto.Status2 normalpb = pb.Unpack<SensorProto.Status2>();
            // Only Status2V1 is understood; other versions yield a blank instance with
            // MessageVersion 0, losing the timestamp and mesh statistics.
            switch (normalpb.VersionCase)
            {
                case SensorProto.Status2.VersionOneofCase.Status2V1:
                    {
                        var fron = normalpb.Status2V1;
                        retval.MessageVersion = 1;
                        retval.VirtualID = fron.VIRTUALID;
                        retval.SensorHardwareID = SensorProtoConvertHelper.ConvertSensorHWIDFromProto(fron.SENSORHWID);
                        retval.HardwareVersion = SensorProtoConvertHelper.ConvertHardwareVersionFromProto(fron.HARDWAREVERSION);
                        retval.FirmwareVersion = SensorProtoConvertHelper.ConvertFirmwareVersionFromProto(fron.FIRMWAREVERSION);
                        retval.DeviceType = SensorProtoConvertHelper.ConvertDeviceTypeFromProto(fron.DEVICETYPE);
                        retval.NodeType = SensorProtoConvertHelper.ConvertNodeTypeFromProto(fron.NODETYPE);
                        retval.ConfigurationCRC = fron.CONFIGURATIONCRC;
                        retval.TemperatureMAX = fron.TEMPERATUREMAX;
                        retval.TemperatureMIN = fron.TEMPERATUREMIN;
                        break;
                    }
                default:
                    {
                        return new NGSensorStatus2
                        {
                            MessageVersion=0
                        };
                    }
            }
            return retval;
        }
    }
}
