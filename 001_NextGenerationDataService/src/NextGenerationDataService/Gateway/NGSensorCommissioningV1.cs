/*
 * Maps version-1 mesh commissioning settings to and from the Configuration2V1 protobuf frame.
 * Deserialize checks the raw payload for being non-empty, using proto3 encoding and carrying a
 * matching CRC over its stripped body. It then unwraps WrapperToSensor and passes the unpacked
 * Configuration2 to ReadFromFrame, which builds a fresh instance. WriteToFrame copies the
 * properties into a new frame, but only for message version 1, and CalculateCRC32 hashes that
 * frame's V1 part with CRC_SEED.
 */
using Google.Protobuf;
using NextGenerationDataService.Utils;
using System;
using System.Text;
using Wrappertosensor;

namespace NextGenerationDataService.Gateway
{
    /// <summary>
    /// Implementation of the sensor commissioning for Version 1.
    /// </summary>
    public class NGSensorCommissioningV1 : NGSensorCommissioning
    {
        public uint MeshPANID { get; set; }

        /// <summary>
        /// Held as Guid text. WriteToFrame parses it with the Guid string constructor, so null or
        /// non-Guid text throws there. ReadFromFrame returns the lowercase hyphenated form, so
        /// braces or upper case are lost on a round trip.
        /// </summary>
        public string MeshEncryptionKey { get; set; }

        /// <summary>
        /// Sent as a uint, so in an unchecked context -1 goes out as 4294967295, and
        /// ReadFromFrame's int cast turns it back into -1.
        /// </summary>
        public int VirtualID { get; set; }

        public NodeType NodeType { get; set; }

        public NGSensorCommissioningV1() : base(IMx1SensorTypes.V1)
        {
        }

        /// <summary>
        /// Needs MessageVersion 1 so that WriteToFrame returns a frame; a frame of any other case
        /// gives 0.
        /// </summary>
        public override uint CalculateCRC32()
        {
            var frame = WriteToFrame();
            if (frame.VersionCase == Phase1.Configuration2.VersionOneofCase.Configuration2V1)
                return NGCRC32.calcCrc_Configuration2V1(frame.Configuration2V1, CRC_SEED);

            return 0;
        }


        public override Phase1.Configuration2 WriteToFrame()
        {
            // Any other MessageVersion returns null.
            if (MessageVersion == 1)
            {
                
                // The mesh key is sent as the 16 bytes of its parsed Guid, in the same way as the
                // user ID.
                var frame = new Phase1.Configuration2()
                {
                    Configuration2V1 = new Phase1.Configuration2V1()
                    {
                        VIRTUALID = (uint)VirtualID,
                        USERID = ByteString.CopyFrom(UserID.ToByteArray()),
                        CONFIGURATION2CRC = this.ConfigurationCRC,
                        LOCATIONSTRING = ByteString.CopyFromUtf8(LocationString),
                        MESHPANID = MeshPANID,
                        NODETYPE = SensorProtoConvertHelper.ConvertNodeTypeToProto(this.NodeType),
                        MESHENCRYPTIONKEY = ByteString.CopyFrom((new System.Guid(MeshEncryptionKey)).ToByteArray()),
                        TIMESTAMP = SensorProtoConvertHelper.ConvertTimestampToEpocSeconds(this.Timestamp)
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
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified for NGGatewayConfiguration");
            }

            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
            {
                throw new Exception($"Unsupported Encoding: {encoding}");
            }

            // The header CRC must equal the CRC of the stripped body seeded with CRC_SEED;
            // otherwise the payload is rejected before parsing.
            var payloadcrc = SerializingTools.GetPayloadCRCValue(iInputBytes);

            var protobytes = SerializingTools.StripPayload(iInputBytes);
            var crc = NGCRC32.calculateByteBuffer(CRC_SEED, protobytes, protobytes.Length);

            if (crc != payloadcrc)
            {
                throw new Exception("Received payload CRC check failed: NGGatewayConfiguration");
            }

            var FromBckSys = new WrapperToSensor();
            FromBckSys.MergeFrom(new CodedInputStream(protobytes));

            var frame = FromBckSys.DataToSensor.Unpack<Phase1.Configuration2>();
            // Returns null when the unpacked frame is not a V1 configuration.
            return new NGSensorCommissioningV1().ReadFromFrame(frame);
        }

        public override NGSensorCommissioning ReadFromFrame(Phase1.Configuration2 frame)
        {
            if (frame.VersionCase == Phase1.Configuration2.VersionOneofCase.Configuration2V1)
            {

                // MessageVersion 1 lets the result be written again with WriteToFrame.
                var device = new NGSensorCommissioningV1()
                {
                    MessageVersion = 1,

                    VirtualID = (int)frame.Configuration2V1.VIRTUALID,

                    NodeType = SensorProtoConvertHelper.ConvertNodeTypeFromProto(frame.Configuration2V1.NODETYPE)

                    
                };
                
                device.LocationString = frame.Configuration2V1.LOCATIONSTRING != null ? frame.Configuration2V1.LOCATIONSTRING.ToStringUtf8() : string.Empty;
                device.ConfigurationCRC = frame.Configuration2V1.CONFIGURATION2CRC;
                // USERID and MESHENCRYPTIONKEY must each be exactly 16 bytes, or the Guid
                // constructor throws.
                device.UserID = frame.Configuration2V1.USERID != null ? new Guid(frame.Configuration2V1.USERID.ToByteArray()) : Guid.Empty;
                device.MeshEncryptionKey = (frame.Configuration2V1.MESHENCRYPTIONKEY != null) ? new Guid(frame.Configuration2V1.MESHENCRYPTIONKEY.ToByteArray()).ToString() : Guid.Empty.ToString();
                device.MeshPANID = frame.Configuration2V1.MESHPANID;
                device.Timestamp = SensorProtoConvertHelper.ConvertTimestampFromEpocSeconds(frame.Configuration2V1.TIMESTAMP);

                return device;
            }

            return null;
        }
    }
}
