/*
 * Represents a sensor status report and converts it to and from protobuf. WriteToFrame maps each
 * property into a StatusV1 message, using SensorProtoConvertHelper for masks, addresses and link
 * metric and fixed-point scaling for the readings. Serialize wraps that frame and turns it into
 * bytes. Deserialize checks encoding and CRC, parses the WrapperFromSensor envelope, unpacks the
 * Status message and reverses each mapping. Temperature uses a fixed offset and the six readings
 * use resolution constants from NGSensorMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Google.Protobuf;
using Wrapperfromsensor;
using SensorProto;
using NextGenerationDataService.Protobuffer;
using NextGenerationDataService.Utils;
using static CM.Core.Enums;

namespace NextGenerationDataService.Gateway
{
    /// <summary>
    /// Hold the status information from the sensor
    /// </summary>
    public class NGSensorStatus : NGFromSensorMessage
    {
        /// <summary>
        /// The default is the helper's decoding of mask 0, matching a frame that reports no trigger
        /// bits.
        /// </summary>
        public NGEnums.IMxOneSensorRFFrameTriggerSource RFFrameTriggerSource{ get; set; } = SensorProtoConvertHelper.ConvertFromRFFrameTriggerMask(0);

        public decimal ParentLinkMetric { get; set; }

        public NGEnums.IMxOneSelfDiagnostic[] SelfDiagnostic { get; set; } = SensorProtoConvertHelper.ConvertFromSelfDiagnosticMask(0);
        public Dictionary<NGEnums.IMxOneAlarmState, CM_AlarmStatus> AlarmState { get; set; } = SensorProtoConvertHelper.ConvertFromAlarmStateMask(0);

        //Set Temp to 50 until we have real data.
        public int TemperatureC { get; set; } = 50;

        /// <summary>
        /// Readings are held in scaled units. On the wire each is an integer count equal to the
        /// reading divided by its resolution, and on reading only the low 16 bits of that count are
        /// used.
        /// </summary>
        public float VibAccPPValue { get; set; }
        public float VelRMSValue { get; set; }
        public float Env1PPValue { get; set; }
        public float Env2PPValue { get; set; }
        public float Env3PPValue { get; set; }
        public float Env4PPValue { get; set; }
        public uint BatteryLevel { get; set; }
        public string ParentAddress { get; set; } = "";
        public NGEnums.IMxOneOverallTypes[] StatusFrameContent { get; set; } = SensorProtoConvertHelper.ConvertFromStatusFrameContentMask(0);
       

        public byte[] Serialize()
        {
            SensorProto.Status status = WriteToFrame();            
            return SerializingTools.WriteProtoFrameToBuffer(Wrap(status));
        }
        public SensorProto.Status WriteToFrame()
        {
            // TEMPERATURE adds 50, so 25 °C goes out as 75 and -10 °C as 40. Each reading is
            // divided by its resolution and rounded by Convert.ToUInt32, which throws
            // OverflowException for results below 0 or above uint.MaxValue. For example,
            // VibAccPPValue 1.5 / 0.002 = 750 and VelRMSValue 2.5 / 0.0125 = 200. The timestamp is
            // written as epoch seconds by the helper.
            var frame = new SensorProto.Status
            {
                StatusV1 = new SensorProto.StatusV1
                {                  
                    RFFRAMETRIGGERSRC = SensorProtoConvertHelper.ConvertToRFFrameTriggerMask(RFFrameTriggerSource),
                    SELFDIAGNOSTIC = SensorProtoConvertHelper.ConvertToSelfDiagnosticMask(SelfDiagnostic),
                    ALARMSTATE = SensorProtoConvertHelper.ConvertToAlarmStateMask(AlarmState),
                    TEMPERATURE = (UInt32)(TemperatureC + 50),
                    BATTERYLEVEL = BatteryLevel,
                    PARENTADDRESS = SensorProtoConvertHelper.ConvertParentAddressToProto(ParentAddress),
                    PARENTLINKMETRIC = SensorProtoConvertHelper.ConvertParentLinkMetricToProto(ParentLinkMetric),
                    STATUSFRAMECONTENT = SensorProtoConvertHelper.ConvertToStatusFrameContentMask(StatusFrameContent),
                    VIBACCPPVALUE = Convert.ToUInt32(VibAccPPValue / VIBACCPPVALUERESOLUTION),
                    VELRMSVALUE = Convert.ToUInt32(VelRMSValue / VELRMSVALUERESOLUTION),
                    ENV1PPVALUE = Convert.ToUInt32(Env1PPValue / ENV1PPVALUERESOLUTION),
                    ENV2PPVALUE = Convert.ToUInt32(Env2PPValue / ENV2PPVALUERESOLUTION),
                    ENV3PPVALUE = Convert.ToUInt32(Env3PPValue / ENV3PPVALUERESOLUTION),
                    ENV4PPVALUE = Convert.ToUInt32(Env4PPValue / ENV4PPVALUERESOLUTION),
                    TIMESTAMP = SensorProtoConvertHelper.ConvertTimestampToEpocSeconds(Timestamp),
                }
            };
            return frame;
        }

        public static NGSensorStatus Deserialize(byte[] iInputBytes)
        {
            // Validation order is non-empty input, then proto3 encoding, then CRC over the
            // stripped payload seeded with uint.MaxValue.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in ProtobufConverter.ReadGWStatusFromBuffer");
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
                throw new Exception("Recived payload CRC check failed: NGSensorStatus");
            }
            var wrapperfromsensot = new WrapperFromSensor();
            wrapperfromsensot.MergeFrom(paylod);

            // Unlike the data stream and Status2 messages, this one also copies the sender's IP
            // from the wrapper. The timestamp comes from the wrapper's U64TIMESTAMP as DateTime
            // ticks; the StatusV1 TIMESTAMP field is not read.
            var retval = new NGSensorStatus
            {
                Timestamp = new DateTime((long)wrapperfromsensot.U64TIMESTAMP),
                MeshStatistics = NGMeshStatistics.ReadFromFrame(wrapperfromsensot.MeshStatistics),
                IPAddress = wrapperfromsensot.Ip,
            };

            var pb = wrapperfromsensot.DataFromSensor;
           
            // Unpack throws if the Any holds a message type other than Status.
            SensorProto.Status normalpb = pb.Unpack<SensorProto.Status>();

            // Unknown versions return an empty NGSensorStatus with MessageVersion 0, discarding
            // the envelope data already read.
            switch (normalpb.VersionCase)
            {                
                case SensorProto.Status.VersionOneofCase.StatusV1:
                    {
                        var fron = normalpb.StatusV1;
                        retval.MessageVersion = 1;                      
                        retval.RFFrameTriggerSource = SensorProtoConvertHelper.ConvertFromRFFrameTriggerMask(fron.RFFRAMETRIGGERSRC);
                        retval.SelfDiagnostic = SensorProtoConvertHelper.ConvertFromSelfDiagnosticMask(fron.SELFDIAGNOSTIC);
                        retval.AlarmState = SensorProtoConvertHelper.ConvertFromAlarmStateMask(fron.ALARMSTATE);
                        // Removes the +50 wire offset, so 75 becomes 25 °C. The value is cast to
                        // int before subtracting, so raw values below 50 give negative
                        // temperatures.
                        retval.TemperatureC = (int)fron.TEMPERATURE - 50;
                        retval.BatteryLevel = fron.BATTERYLEVEL;
                        retval.ParentAddress = SensorProtoConvertHelper.ConvertParentAddressFromProto(fron.PARENTADDRESS);
                        retval.ParentLinkMetric = SensorProtoConvertHelper.ConvertParentLinkMetricFromProto(fron.PARENTLINKMETRIC);
                        retval.StatusFrameContent = SensorProtoConvertHelper.ConvertFromStatusFrameContentMask(fron.STATUSFRAMECONTENT);
                        // Each count is masked to its low 16 bits before scaling, so the largest
                        // readable value is 65535 × resolution (131.07 for VibAccPPValue) and a
                        // raw 65536 reads as 0. Example: 750 × 0.002 = 1.5.
                        retval.VibAccPPValue = Convert.ToSingle((fron.VIBACCPPVALUE & 0xFFFF) * VIBACCPPVALUERESOLUTION);
                        retval.VelRMSValue = Convert.ToSingle((fron.VELRMSVALUE & 0xFFFF) * VELRMSVALUERESOLUTION);
                        retval.Env1PPValue = Convert.ToSingle((fron.ENV1PPVALUE & 0xFFFF) * ENV1PPVALUERESOLUTION);
                        retval.Env2PPValue = Convert.ToSingle((fron.ENV2PPVALUE & 0xFFFF) * ENV2PPVALUERESOLUTION);
                        retval.Env3PPValue = Convert.ToSingle((fron.ENV3PPVALUE & 0xFFFF) * ENV3PPVALUERESOLUTION);
                        retval.Env4PPValue = Convert.ToSingle((fron.ENV4PPVALUE & 0xFFFF) * ENV4PPVALUERESOLUTION);
                        break;
                    }
                default:
                    {
                        return new NGSensorStatus
                        {
                            MessageVersion = 0
                        };
                    }
            }
            return retval;
        }


    }
}
