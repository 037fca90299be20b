/*
 * Converts a request for one fragment, identified by FRAGMENT_ID and UID, to and from the
 * Filerequest.FileRequest protobuf frame. The request also carries a firmware version string.
 * Serialize runs WriteToFrame through SerializingTools.WriteProtoFrameToBuffer. Deserialize
 * validates the encoding and CRC, then maps the fields back.
 */
using Google.Protobuf;
using NextGenerationDataService.Utils;
using System;

namespace NextGenerationDataService.Gateway
{
    /**
     * This class handles the file requests in the data stream between the Gateway and the cloud during the
     * firmware update process.
     */

    public class NGGatewayFileRequest
    {
        public uint FRAGMENT_ID { get; set; }
        public ulong UID { get; set; }

        /// <summary>
        /// Travels in the frame's DEPRECATEDFIRMWAREVERSION field. It defaults to an empty string,
        /// which proto3 also returns for an unset field, so an absent version round-trips as empty.
        /// </summary>
        public string FIRMWARE_VERSION { get; set; } = "";

        public byte[] Serialize()
        {
            return SerializingTools.WriteProtoFrameToBuffer(WriteToFrame());
        }

        public Filerequest.FileRequest WriteToFrame()
        {
            Filerequest.FileRequest fW_ = new Filerequest.FileRequest()
            {
                FRAGMENTNR = FRAGMENT_ID,
                UID = UID,
                DEPRECATEDFIRMWAREVERSION = FIRMWARE_VERSION
            };
            return fW_;
        }

        public static NGGatewayFileRequest Deserialize(byte[] iInputBytes)
        {
            // Null or zero-length input throws before any header is read.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in ProtobufConverter.ReadGWFilerequestFromBuffer");
            }

            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
                throw new Exception($"Unsupported Encoding: {encoding}");

            uint crc = SerializingTools.GetPayloadCRCValue(iInputBytes);
            var msgBytes = SerializingTools.StripPayload(iInputBytes);
            // The stored CRC must equal a CRC32 over the stripped bytes, seeded with 0xFFFFFFFF,
            // or the method throws before parsing.
            if (NGCRC32.calculateByteBuffer(0xFFFFFFFF, msgBytes, msgBytes.Length) != crc)
                throw new Exception($"Recived payload CRC check failed: NGGatewayConfiguration");

            Filerequest.FileRequest fileRequest = new Filerequest.FileRequest();
            fileRequest.MergeFrom(new CodedInputStream(msgBytes));
            // FRAGMENT_ID and UID read as 0 when they are absent from the frame.
            return new NGGatewayFileRequest()
            {
                FRAGMENT_ID = fileRequest.FRAGMENTNR,
                UID = fileRequest.UID,
                FIRMWARE_VERSION = fileRequest.DEPRECATEDFIRMWAREVERSION
            };
        }
    }
}
