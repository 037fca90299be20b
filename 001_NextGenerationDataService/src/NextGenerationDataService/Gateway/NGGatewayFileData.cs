/*
 * Converts one numbered fragment of file bytes, tagged with a UID, to and from the
 * Filedata.FileData protobuf frame. Serialize goes through WriteToFrame and
 * SerializingTools.WriteProtoFrameToBuffer. Deserialize validates the encoding and CRC, then
 * parses the frame and copies its fields back.
 */
using Google.Protobuf;
using NextGenerationDataService.Utils;
using System;

namespace NextGenerationDataService.Gateway
{
    /**
     * This class handles the data stream between the Cloud and Gateway during the firmware update process.
     */

    public class NGGatewayFileData
    {
        /// <summary>
        /// Sent as the frame's FRAGMENTNR field.
        /// </summary>
        public uint FRAGMENT_ID { get; set; }
        public ulong UID { get; set; }
        public byte[] DATA { get; set; }

        public byte[] Serialize()
        {
            return SerializingTools.WriteProtoFrameToBuffer(WriteToFrame());
        }

        public Filedata.FileData WriteToFrame()
        {
            // ByteString.CopyFrom copies DATA, so changing the array after this call does not
            // alter the frame.
            Filedata.FileData fW_ = new Filedata.FileData()
            {
                DATA = ByteString.CopyFrom(DATA),
                FRAGMENTNR = FRAGMENT_ID,
                UID = UID
            };
            return fW_;
        }

        public static NGGatewayFileData Deserialize(byte[] iInputBytes)
        {
            // Null or zero-length input throws before any header is read.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in ProtobufConverter.ReadGWFirmwareMetadataFromBuffer");
            }

            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
                throw new Exception($"Unsupported Encoding: {encoding}");

            uint crc = SerializingTools.GetPayloadCRCValue(iInputBytes);
            var msgBytes = SerializingTools.StripPayload(iInputBytes);
            // Recomputes a CRC32, seeded with 0xFFFFFFFF, over the stripped message and compares
            // it with the CRC stored in the buffer. On a mismatch it throws, with an
            // ArithmeticException as the inner exception.
            if (NGCRC32.calculateByteBuffer(0xFFFFFFFF, msgBytes, msgBytes.Length) != crc)
                throw new Exception($"Recived payload CRC check failed: NGGatewayFileData", new ArithmeticException());

            Filedata.FileData gw_ = new Filedata.FileData();
            gw_.MergeFrom(new CodedInputStream(msgBytes));
            // ToByteArray returns a fresh array, so the result shares no memory with the parsed
            // frame.
            return new NGGatewayFileData()
            {
                DATA = gw_.DATA.ToByteArray(),
                FRAGMENT_ID = gw_.FRAGMENTNR,
                UID = gw_.UID
            };
        }
    }
}
