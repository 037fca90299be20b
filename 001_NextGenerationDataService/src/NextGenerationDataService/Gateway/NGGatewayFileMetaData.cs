/*
 * Describes a transfer by UID, a free-text metadata string and a fragment count, and converts it
 * to and from the Filemetadata.FileMetaData protobuf frame. The JsonProperty attributes give a
 * separate camelCase JSON form (uid, metaData, numberOfFragments) for Newtonsoft.Json. This JSON
 * form sits beside the binary path through SerializingTools.
 */
using Google.Protobuf;
using Newtonsoft.Json;
using NextGenerationDataService.Utils;
using System;

namespace NextGenerationDataService.Gateway
{
    /**
     * This class handles the meta data related to the datastream of the cloud to gateway firmware update process.
     */

    public class NGGatewayFileMetaData
    {
        [JsonProperty("uid")]
        public ulong UID { get; set; }

        [JsonProperty("metaData")]
        public string META_DATA { get; set; } = "";

        /// <summary>
        /// Passed through unchanged; nothing in this class checks it against fragment IDs.
        /// </summary>
        [JsonProperty("numberOfFragments")]
        public uint NUMBER_OF_FRAGMENTS { get; set; }

        public byte[] Serialize()
        {
            return SerializingTools.WriteProtoFrameToBuffer(WriteToFrame());
        }

        public Filemetadata.FileMetaData WriteToFrame()
        {
            // META_DATA is stored as UTF-8 bytes, so its byte length can exceed its character
            // count. For example, "é" becomes two bytes.
            Filemetadata.FileMetaData fW_ = new Filemetadata.FileMetaData()
            {
                METADATA = ByteString.CopyFromUtf8(META_DATA),
                NUMBEROFFRAGMENTS = NUMBER_OF_FRAGMENTS,
                UID = UID
            };
            return fW_;
        }

        public static NGGatewayFileMetaData Deserialize(byte[] iInputBytes)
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
            // The stored CRC must equal a CRC32 over the stripped bytes, seeded with 0xFFFFFFFF,
            // or the method throws before parsing.
            if (NGCRC32.calculateByteBuffer(0xFFFFFFFF, msgBytes, msgBytes.Length) != crc)
                throw new Exception($"Recived payload CRC check failed: NGGatewayFirmware");

            Filemetadata.FileMetaData metaData_ = new Filemetadata.FileMetaData();
            metaData_.MergeFrom(new CodedInputStream(msgBytes));
            // Decodes METADATA as UTF-8. An unset field yields an empty string, which matches the
            // property's default.
            return new NGGatewayFileMetaData()
            {
                META_DATA = metaData_.METADATA.ToStringUtf8(),
                NUMBER_OF_FRAGMENTS = metaData_.NUMBEROFFRAGMENTS,
                UID = metaData_.UID
            };
        }
    }
}
