/*
 * Converts a message that holds only a UID to and from the Filefinished.FileFinished protobuf
 * frame. Serialize frames it through SerializingTools.WriteProtoFrameToBuffer. Deserialize checks
 * the buffer's encoding and CRC before parsing it.
 */
using Google.Protobuf;
using NextGenerationDataService.Utils;
using System;

namespace NextGenerationDataService.Gateway
{
    /**
     * This class handles the file finished message used in the datastream between the Gateway and Cloud during
     * the firmware update process.
     */

    public class NGGatewayFileFinished
    {
        public ulong UID { get; set; }

        /// <summary>
        /// Deserialize accepts this output only if it is proto3-encoded and its stored CRC matches
        /// the message bytes.
        /// </summary>
        public byte[] Serialize()
        {
            return SerializingTools.WriteProtoFrameToBuffer(WriteToFrame());
        }

        public Filefinished.FileFinished WriteToFrame()
        {
            Filefinished.FileFinished fF_ = new Filefinished.FileFinished()
            {
                UID = UID
            };
            return fF_;
        }

        public static NGGatewayFileFinished Deserialize(byte[] iInputBytes)
        {
            // Null or zero-length input throws before any header is read.
            if (iInputBytes == null || iInputBytes.Length == 0)
            {
                throw new Exception("No input array specified in ProtobufConverter.ReadGWFirmwareMetadataFromBuffer");
            }

            var encoding = SerializingTools.GetPayloadEncoding(iInputBytes);
            if (encoding != SerializingTools.PayloadEncoding.proto3)
                throw new Exception($"Unsupported Encoding: {encoding}");

            // The stored CRC must match a CRC32 over the stripped bytes, seeded with 0xFFFFFFFF.
            // Otherwise an exception is thrown and parsing is skipped.
            uint crc = SerializingTools.GetPayloadCRCValue(iInputBytes);
            var msgBytes = SerializingTools.StripPayload(iInputBytes);
            if (NGCRC32.calculateByteBuffer(0xFFFFFFFF, msgBytes, msgBytes.Length) != crc)
                throw new Exception($"Recived payload CRC check failed: NGGatewayConfiguration");

            Filefinished.FileFinished fileFinished = new Filefinished.FileFinished();
            fileFinished.MergeFrom(new CodedInputStream(msgBytes));
            // A UID that is absent from the frame reads as proto3's default of 0.
            return new NGGatewayFileFinished()
            {
                UID = fileFinished.UID
            };
        }
    }
}
