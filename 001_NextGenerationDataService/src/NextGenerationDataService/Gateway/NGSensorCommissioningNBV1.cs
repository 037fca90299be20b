/*
 * Maps NB-IoT version-1 commissioning settings to and from the Configuration2NBV1 protobuf frame,
 * and validates incoming payloads. Deserialize checks the raw bytes, unwraps the WrapperToSensor
 * message and unpacks its DataToSensor into a Configuration2. It then hands that frame to
 * ReadFromFrame, which builds a new instance. WriteToFrame goes the other way, copying the
 * properties into a new frame, and CalculateCRC32 runs the NB-specific CRC over that frame with
 * CRC_SEED. Frames are produced only for message version 2 and read only for the
 * Configuration2NBV1 case; other cases yield null.
 */
using Google.Protobuf;
using NextGenerationDataService.Utils;
using System;
using System.Security.Cryptography.X509Certificates;
using Wrappertosensor;

namespace NextGenerationDataService.Gateway
{
    /// <summary>
    /// Implementation of the sensor commissioning for NB-IoT Version 1.
    /// </summary>
    public class NGSensorCommissioningNBV1 : NGSensorCommissioning
    {
     
        /// <summary>
        /// Text properties default to empty strings, which WriteToFrame encodes as empty UTF-8 byte
        /// strings.
        /// </summary>
        public string DeviceUUID { get; set; } = string.Empty;
        public string PrivateKey { get; set; } = string.Empty;
        
        /// <summary>
        /// The certificates have no default value. WriteToFrame sends an empty field whenever
        /// copying a certificate's raw data fails, and ReadFromFrame leaves a certificate null when
        /// its field is empty.
        /// </summary>
        public X509Certificate2 X509 { get; set; }
        public X509Certificate2 RootCaCertificate { get; set; }
        public string EndPoint { get; set; } = string.Empty;
        public string TelemetryTopic { get; set; } = string.Empty;
        public string EventsTopic { get; set; } = string.Empty;
        public string ShadowTopic { get; set; } = string.Empty;
        public string JobsTopic { get; set; } = string.Empty;
        public NGSensorCommissioningNBV1() : base(IMx1SensorTypes.NB_IoT_V1)
        {
        }


        /// <summary>
        /// Builds the frame afresh and hashes only its NBV1 part. This relies on WriteToFrame
        /// returning a frame, so MessageVersion has to be 2 before calling. A frame of any other
        /// case gives 0.
        /// </summary>
        public override uint CalculateCRC32()
        {
            var frame = WriteToFrame();

            if (frame.VersionCase == Phase1.Configuration2.VersionOneofCase.Configuration2NBV1)
                return NGCRC32.calcCrc_ConfigurationNB2V1(frame.Configuration2NBV1, CRC_SEED);

            return 0;
        }


        public override Phase1.Configuration2 WriteToFrame()
        {
            // Only message version 2 is encoded; any other value returns null.
            if (MessageVersion == 2)
            {
             

                ByteString tmpX509 = ByteString.Empty;
                // Any exception from copying the certificate's raw bytes is swallowed, so the
                // frame carries an empty X509CERT instead of failing; the root CA below is handled
                // the same way.
                try
                {
                    tmpX509 = ByteString.CopyFrom(X509?.RawData);
                }
                catch (Exception)
                {
                }

                ByteString tmpRootCa = ByteString.Empty;
                try
                {
                    tmpRootCa = ByteString.CopyFrom(RootCaCertificate?.RawData);
                }
                catch (Exception)
                {
                }
                // The user ID goes out as the Guid's 16 raw bytes, and the text properties,
                // including the private key, go out as UTF-8.
                var frame = new Phase1.Configuration2()
                {
                    Configuration2NBV1 = new Phase1.Configuration2NBV1()
                    {
                        USERID = ByteString.CopyFrom(UserID.ToByteArray()),
                        CONFIGURATION2CRC = ConfigurationCRC,
                        LOCATIONSTRING = ByteString.CopyFromUtf8(LocationString),
                        TIMESTAMP = SensorProtoConvertHelper.ConvertTimestampToEpocSeconds(Timestamp),
                        DEVICEUUID = ByteString.CopyFromUtf8(DeviceUUID),
                        X509CERT = tmpX509,
                        DEVICEPRIVATEKEY = ByteString.CopyFromUtf8(PrivateKey),
                        ROOTCACERT = tmpRootCa,
                        IOTENDPOINT = ByteString.CopyFromUtf8(EndPoint),
                        IOTTELEMETRYTOPIC = ByteString.CopyFromUtf8(TelemetryTopic),
                        IOTEVENTSTOPIC = ByteString.CopyFromUtf8(EventsTopic),
                        IOTSHADOWTOPIC = ByteString.CopyFromUtf8(ShadowTopic),
                        IOTJOBSTOPIC = ByteString.CopyFromUtf8(JobsTopic)
                    }
                };
            

                return frame;
            }

            return null;
        }

        /// <summary>
        /// Static method to handle a binary deserialization into specific sensor commissioning parameters
        /// </summary>
        /// <param name="iInputBytes">Encoded byte array</param>
        /// <returns>Object of NGSensorCommissioning</returns>
        public static NGSensorCommissioning Deserialize(byte[] iInputBytes)
        {
            // Null or empty input is rejected before any header parsing.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified for NGGatewayConfiguration");
            }

            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
            {
                throw new Exception($"Unsupported Encoding: {encoding}");
            }

            // The expected CRC comes from the payload header, while the check value is computed
            // over the body left after StripPayload, seeded with CRC_SEED. A mismatch throws
            // before any protobuf parsing.
            var payloadcrc = SerializingTools.GetPayloadCRCValue(iInputBytes);

            var protobytes = SerializingTools.StripPayload(iInputBytes);
            var crc = NGCRC32.calculateByteBuffer(CRC_SEED, protobytes, protobytes.Length);

            if (crc != payloadcrc)
            {
                throw new Exception("Received payload CRC check failed: NGGatewayConfiguration");
            }

            // The body is a WrapperToSensor whose DataToSensor field holds the packed
            // Configuration2.
            var FromBckSys = new WrapperToSensor();
            FromBckSys.MergeFrom(new CodedInputStream(protobytes));

            var frame = FromBckSys.DataToSensor.Unpack<Phase1.Configuration2>();
            // A frame of another version case makes ReadFromFrame return null, so Deserialize can
            // return null without throwing.
            return new NGSensorCommissioningNBV1().ReadFromFrame(frame);
        }

        public override NGSensorCommissioning ReadFromFrame(Phase1.Configuration2 frame)
        {

            // Only Configuration2NBV1 frames are read; other cases return null.
            if (frame.VersionCase == Phase1.Configuration2.VersionOneofCase.Configuration2NBV1)
            {
                X509Certificate2 tmpX509 = null;
                X509Certificate2 tmpRootCA = null;

                try
                {
                    // Each certificate is built only from non-empty bytes. Parsing errors from
                    // X509Certificate2 are rethrown, so malformed certificate data fails the whole
                    // read.
                    var tmpX509cert = frame.Configuration2NBV1.X509CERT?.ToByteArray();
                    if ((tmpX509cert != null) && (tmpX509cert.Length > 0))
                    {
                        tmpX509 = new X509Certificate2(tmpX509cert);
                    }
                    tmpX509cert = frame.Configuration2NBV1.ROOTCACERT?.ToByteArray();
                    if ((tmpX509cert != null) && (tmpX509cert.Length > 0))
                    {
                        tmpRootCA = new X509Certificate2(tmpX509cert);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                // MessageVersion is fixed at 2 so that the result can be written back with
                // WriteToFrame. USERID must be exactly 16 bytes, or the Guid constructor throws.
                var device = new NGSensorCommissioningNBV1()
                {
                    MessageVersion = 2,
                    LocationString = frame.Configuration2NBV1.LOCATIONSTRING != null ? frame.Configuration2NBV1.LOCATIONSTRING.ToStringUtf8() : string.Empty,
                    ConfigurationCRC = frame.Configuration2NBV1.CONFIGURATION2CRC,
                 
                    UserID = (frame.Configuration2NBV1.USERID != null) ? new Guid(frame.Configuration2NBV1.USERID.ToByteArray()) : Guid.Empty,
                    Timestamp = SensorProtoConvertHelper.ConvertTimestampFromEpocSeconds(frame.Configuration2NBV1.TIMESTAMP),

                    DeviceUUID = frame.Configuration2NBV1.DEVICEUUID != null ? frame.Configuration2NBV1.DEVICEUUID.ToStringUtf8() : string.Empty,
                    X509 = tmpX509,
                    PrivateKey = frame.Configuration2NBV1.DEVICEPRIVATEKEY != null ? frame.Configuration2NBV1.DEVICEPRIVATEKEY.ToStringUtf8() : string.Empty,
                    RootCaCertificate = tmpRootCA,
                    EndPoint = frame.Configuration2NBV1.IOTENDPOINT != null ? frame.Configuration2NBV1.IOTENDPOINT.ToStringUtf8() : string.Empty,
                    TelemetryTopic = frame.Configuration2NBV1.IOTTELEMETRYTOPIC != null ? frame.Configuration2NBV1.IOTTELEMETRYTOPIC.ToStringUtf8() : string.Empty,
                    EventsTopic = frame.Configuration2NBV1.IOTEVENTSTOPIC != null ? frame.Configuration2NBV1.IOTEVENTSTOPIC.ToStringUtf8() : string.Empty,
                    ShadowTopic = frame.Configuration2NBV1.IOTSHADOWTOPIC != null ? frame.Configuration2NBV1.IOTSHADOWTOPIC.ToStringUtf8() : string.Empty,
                    JobsTopic = frame.Configuration2NBV1.IOTJOBSTOPIC != null ? frame.Configuration2NBV1.IOTJOBSTOPIC.ToStringUtf8() : string.Empty
                };


                return device;
            }

            return null;
        }
    }
}
