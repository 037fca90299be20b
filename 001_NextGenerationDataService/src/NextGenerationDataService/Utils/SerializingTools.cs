/*
 * Builds and reads the byte frame for configuration payloads: one encoding byte, a four-byte CRC
 * stored most-significant byte first, then the protobuf bytes. WriteProtoFrameToBuffer assembles a
 * frame, and the Deserialize methods use the three reading helpers to take one apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Google.Protobuf;
using NextGenerationDataService.Utils;

namespace NextGenerationDataService.Utils
{
    public static class SerializingTools
    {
        /// <summary>
        /// Computes the CRC over the protobuf bytes first and adds the header byte last, so the
        /// encoding sits at offset 0, the CRC at 1 to 4, and the message from 5 on.
        /// </summary>
        static public byte[] WriteProtoFrameToBuffer(this IMessage frame)
        {
            byte[] output = new byte[frame.CalculateSize()];
            Google.Protobuf.CodedOutputStream cos = new CodedOutputStream(output);
            frame.WriteTo(cos);
            return PrependPayloadHeader(PrependPayloadCRC(output), PayloadEncoding.proto3);
        }

        public enum PayloadEncoding
        {
            None = 0,
            proto3 = 0x10,
        }

        static public byte[] PrependPayloadHeader(byte[] payload,
                                                  PayloadEncoding encoding)
        {
            byte headerByte = 0;

            // ORing into a zero byte gives the enum value itself, 0x10 for proto3.
            headerByte = System.Convert.ToByte(headerByte | (byte)encoding);

            byte[] outputBytes = new byte[payload.Length+1];

            payload.CopyTo(outputBytes, 1);

            outputBytes[0] = headerByte;

            return outputBytes;
        }

        static public byte[] PrependPayloadCRC(byte[] payload)
        {
            byte[] crcBytes =
                BitConverter.GetBytes(NGCRC32.calculateByteBuffer(uint.MaxValue,
                                                                  payload,
                                                                  payload.Length));
            // BitConverter uses machine byte order, so reversing on little-endian hosts stores
            // 0x12345678 as the bytes 12 34 56 78.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(crcBytes);
            }

            byte[] outputBytes = new byte[payload.Length + sizeof(System.UInt32)];

            payload.CopyTo(outputBytes, sizeof(System.UInt32));
            Array.Copy(crcBytes, 0, outputBytes, 0, sizeof(System.UInt32));

            return outputBytes;
        }

        static public PayloadEncoding GetPayloadEncoding(byte[] payload)
        {
            // Only an exact 0x10 counts as proto3; any other value gives None, and an empty array
            // throws.
            if (payload[0] == 0x10)
            {
                return PayloadEncoding.proto3;
            }

            return PayloadEncoding.None;
        }

        static public uint GetPayloadCRCValue(byte[] payload)
        {
            byte[] tempBytes = new byte[sizeof(System.UInt32)];
            Array.Copy(payload, 1, tempBytes, 0, sizeof(System.UInt32));

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(tempBytes);
            }

            return BitConverter.ToUInt32(tempBytes, 0);
        }

        static public byte[] StripPayload(byte[] payload)
        {
            // Drops the five-byte prefix; input shorter than five bytes makes the array size
            // negative and throws.
            byte[] tempBytes = new byte[payload.Length-5];
            Array.Copy(payload, 5, tempBytes, 0, tempBytes.Length);
            return tempBytes;
        }
    }
}
