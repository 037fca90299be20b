/*
 * Holds one waveform or history stream reported by a sensor, together with its overall value,
 * temperature and alarm state, and converts it to and from protobuf. Serialize builds a
 * DataStreamV1 frame, wraps it and hands it to SerializingTools to produce the byte buffer.
 * Deserialize reverses this. It checks the buffer's encoding and CRC, parses the WrapperFromSensor
 * envelope and unpacks the DataStream from its Any field. It then maps the single populated stream
 * field back to DataStreamType and DataStream. Only version 1 of the frame is understood, and any
 * other version yields an object with MessageVersion 0.
 */
using System;
using System.Collections.Generic;

using Google.Protobuf;
using Wrapperfromsensor;
using SensorProto;
using static NextGenerationDataService.NGEnums;

using NextGenerationDataService.Utils;
using NextGenerationDataService.Protobuffer;
using static CM.Core.Enums;

namespace NextGenerationDataService.Gateway
{
    public class NGSensorDataStream : NGFromSensorMessage
    {        
        public uint OverallValue { get; set; }
        public uint Temperature { get; set; }
        /// <summary>
        /// When writing, selects which protobuf oneof field receives DataStream; when reading,
        /// records which field was present.
        /// </summary>
        public IMxOneStreamType DataStreamType { get; set; }
        /// <summary>
        /// Starts as the helper's decoding of mask 0, the same value an incoming frame with no
        /// alarm bits produces.
        /// </summary>
        public Dictionary<IMxOneAlarmState, CM_AlarmStatus> AlarmState { get; set; } = SensorProtoConvertHelper.ConvertFromAlarmStateMask(0);      
        /// <summary>
        /// Raw stream bytes; after Deserialize this stays null when the frame carried no stream
        /// field.
        /// </summary>
        public byte[] DataStream { get; set; }
        /// <summary>
        /// The frame is built first and then wrapped, and the wrapper is passed to
        /// SerializingTools.WriteProtoFrameToBuffer to become the output bytes.
        /// </summary>
        public byte[] Serialize()
        {            
            SensorProto.DataStream frame = WriteToFrame();            
            return SerializingTools.WriteProtoFrameToBuffer(Wrap(frame));
        }
        /// <summary>
        /// Only the V1 branch of the version oneof is filled, so frames written here read back with
        /// MessageVersion 1.
        /// </summary>
        public SensorProto.DataStream WriteToFrame()
        {
            var frame = new SensorProto.DataStream
            {
                DataStreamV1 = this.WriteDataStreamToFrame(),
            };
            return frame;
        }

        /// <summary>
        /// Scalars are copied directly, and the alarm map is folded back into a bit mask by the
        /// helper.
        /// </summary>
        private DataStreamV1 WriteDataStreamToFrame()
        {
            DataStreamV1 frame = new DataStreamV1();
            frame.OVERALLVALUE = this.OverallValue;
            frame.ALARMSTATE = SensorProtoConvertHelper.ConvertToAlarmStateMask(this.AlarmState);
            frame.TEMPERATURE = this.Temperature;

            // Setting a protobuf oneof field clears the others, so at most one stream travels per
            // frame. None, or any enum value without a case, leaves the frame with no stream
            // bytes.
            switch (this.DataStreamType)
            {
                case IMxOneStreamType.AccelerationTWF:
                    {
                        frame.ACCTWF = ByteString.CopyFrom(this.DataStream);
                        break;
                    }
                case IMxOneStreamType.VelocityTWF:
                    {
                        frame.VELTWF = ByteString.CopyFrom(this.DataStream);
                        break;
                    }
                case IMxOneStreamType.Envelope1TWF:
                    {
                        frame.ENV1TWF = ByteString.CopyFrom(this.DataStream);
                        break;
                    }
                case IMxOneStreamType.Envelope2TWF:
                    {
                        frame.ENV2TWF = ByteString.CopyFrom(this.DataStream);
                        break;
                    }
                case IMxOneStreamType.Envelope3TWF:
                    {
                        frame.ENV3TWF = ByteString.CopyFrom(this.DataStream);
                        break;
                    }
                case IMxOneStreamType.Envelope4TWF:
                    {
                        frame.ENV4TWF = ByteString.CopyFrom(this.DataStream);
                        break;
                    }
                case IMxOneStreamType.TemperatureHistory:
                    {
                        frame.TEMPHISTORY = ByteString.CopyFrom(this.DataStream);
                        break;
                    }
                case IMxOneStreamType.None:
                    {
                        break;
                    }
            }
            return frame;
        }
        public static NGSensorDataStream Deserialize(byte[] iInputBytes)
        {
            // Null and empty input are rejected before any header parsing.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in NGSensorDataStream.Deserialize");
            }
            // Only proto3 payloads are decoded, and any other encoding reported by the header is
            // refused.
            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
            {
                throw new Exception($"Unsupported Encoding: {encoding}");
            }
            // The CRC stored with the buffer is compared against NGCRC32 run over the stripped
            // payload with seed uint.MaxValue, and a mismatch aborts before any protobuf parsing.
            UInt32 recivedCRC = SerializingTools.GetPayloadCRCValue(iInputBytes);
            var paylod = SerializingTools.StripPayload(iInputBytes);
            var calculatedCRC = NGCRC32.calculateByteBuffer(uint.MaxValue, paylod, paylod.Length);
            if (calculatedCRC != recivedCRC)
            {
                throw new Exception("Recived payload CRC check failed: NGSensorDataStream");
            }
            var wrapperfromsensot = new WrapperFromSensor();
            // MergeFrom into a fresh wrapper parses the whole payload as one WrapperFromSensor
            // message.
            wrapperfromsensot.MergeFrom(paylod);

            // U64TIMESTAMP is taken as raw DateTime ticks (100 ns units), not as epoch seconds.
            var retval = new NGSensorDataStream
            {
                Timestamp = new DateTime((long)wrapperfromsensot.U64TIMESTAMP),
                MeshStatistics = NGMeshStatistics.ReadFromFrame(wrapperfromsensot.MeshStatistics),
            };

            var pb = wrapperfromsensot.DataFromSensor;
            // Any.Unpack checks the packed type name and throws if the payload holds a different
            // message type.
            SensorProto.DataStream normalpb = pb.Unpack<SensorProto.DataStream>();

            // Only the V1 branch is mapped. The default branch returns a fresh object with
            // MessageVersion 0, dropping the timestamp and mesh statistics already read.
            switch (normalpb.VersionCase)
            {
                case SensorProto.DataStream.VersionOneofCase.DataStreamV1:
                    {
                        var fron = normalpb.DataStreamV1;
                        retval.MessageVersion = 1;
                        retval.OverallValue = fron.OVERALLVALUE;
                        retval.AlarmState = SensorProtoConvertHelper.ConvertFromAlarmStateMask(fron.ALARMSTATE);
                        retval.Temperature = fron.TEMPERATURE;

                        // At most one case matches the populated oneof field; each one sets the
                        // stream type and copies the bytes out of the ByteString.
                        switch (fron.StreamCase)
                        {
                            case SensorProto.DataStreamV1.StreamOneofCase.ACCTWF:
                                {
                                    retval.DataStreamType = IMxOneStreamType.AccelerationTWF;
                                    retval.DataStream = fron.ACCTWF.ToByteArray();
                                    break;
                                }
                            case SensorProto.DataStreamV1.StreamOneofCase.VELTWF:
                                {
                                    retval.DataStreamType = IMxOneStreamType.VelocityTWF;
                                    retval.DataStream = fron.VELTWF.ToByteArray();
                                    break;
                                }
                            case SensorProto.DataStreamV1.StreamOneofCase.ENV1TWF:
                                {
                                    retval.DataStreamType = IMxOneStreamType.Envelope1TWF;
                                    retval.DataStream = fron.ENV1TWF.ToByteArray();
                                    break;
                                }
                            case SensorProto.DataStreamV1.StreamOneofCase.ENV2TWF:
                                {
                                    retval.DataStreamType = IMxOneStreamType.Envelope2TWF;
                                    retval.DataStream = fron.ENV2TWF.ToByteArray();
                                    break;
                                }
                            case SensorProto.DataStreamV1.StreamOneofCase.ENV3TWF:
                                {
                                    retval.DataStreamType = IMxOneStreamType.Envelope3TWF;
                                    retval.DataStream = fron.ENV3TWF.ToByteArray();
                                    break;
                                }
                            case SensorProto.DataStreamV1.StreamOneofCase.ENV4TWF:
                                {
                                    retval.DataStreamType = IMxOneStreamType.Envelope4TWF;
                                    retval.DataStream = fron.ENV4TWF.ToByteArray();
                                    break;
                                }
                            case SensorProto.DataStreamV1.StreamOneofCase.TEMPHISTORY:
                                {
                                    retval.DataStreamType = IMxOneStreamType.TemperatureHistory;
                                    retval.DataStream = fron.TEMPHISTORY.ToByteArray();
                                    break;
                                }
                            // No stream present: DataStreamType keeps its default and DataStream
                            // stays null.
                            case SensorProto.DataStreamV1.StreamOneofCase.None:
                                break;  
                        }
                        break;
                    }
                default:
                    {
                        return new NGSensorDataStream
                        {
                            MessageVersion = 0
                        };
                    }
            }
            return retval;
        }

    }
}
