/*
 * Checks three framing rules of 001 through its helpers. Both CRC classes give the CRC-32/MPEG-2
 * check value, and a run can be resumed by seeding with an earlier result. A frame is one encoding
 * byte, then the big-endian CRC of the message bytes, then the message. Decoding rejects a frame
 * whose bytes no longer match its CRC, or whose first byte names another encoding.
 */
using System;
using System.Text;
using Google.Protobuf;
using NextGenerationDataService.Gateway;
using NextGenerationDataService.Utils;
using Xunit;

namespace Tests.NextGenerationDataService001
{
    /// <summary>The CRC and the frame layout every message above rests on.</summary>
    public class FramingRulesTests
    {
        /// <summary>
        /// The nine ASCII digits used as the standard check input for CRC models.
        /// </summary>
        private static readonly byte[] Check = Encoding.ASCII.GetBytes("123456789");

        [Fact]
        public void Crc_IsMpeg2AndChainsFieldByField()
        {
            // CRC-32/MPEG-2 check value.
            Assert.Equal(0x0376E6E7u, NGCRC32.calculateByteBuffer(uint.MaxValue, Check, Check.Length));
            // The second CRC class must give the same value as NGCRC32 for the same seed and
            // input.
            Assert.Equal(0x0376E6E7u, CRC32.calculateByteBuffer(uint.MaxValue, Check, Check.Length));
            // Feeding fields one after the other, seeded with the previous result, equals one pass.
            uint first = NGCRC32.calculateByteBuffer(uint.MaxValue, Check, 4);
            byte[] rest = new byte[5];
            Array.Copy(Check, 4, rest, 0, 5);
            Assert.Equal(0x0376E6E7u, NGCRC32.calculateByteBuffer(first, rest, rest.Length));
        }

        [Fact]
        public void Frame_IsHeaderThenBigEndianCrcThenMessage()
        {
            var message = new Filefinished.FileFinished { UID = 0x0102030405 };
            byte[] body = message.ToByteArray();
            byte[] frame = message.WriteProtoFrameToBuffer();

            // Five extra bytes: the one header byte and the four CRC bytes.
            Assert.Equal(body.Length + 5, frame.Length);
            Assert.Equal(0x10, frame[0]);
            uint crc = NGCRC32.calculateByteBuffer(uint.MaxValue, body, body.Length);
            // The CRC covers only the message bytes, not the header, and is stored most
            // significant byte first, for example 0x0376E6E7 as 03 76 E6 E7.
            Assert.Equal(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }, frame[1..5]);
            Assert.Equal(body, SerializingTools.StripPayload(frame));
        }

        [Fact]
        public void Frame_WithAChangedByteOrAnotherEncoding_IsRejected()
        {
            // Serialize yields the framed form, header and CRC included, that Deserialize reads.
            byte[] frame = new NGGatewayFileData { UID = 9, FRAGMENT_ID = 1, DATA = new byte[] { 1, 2, 3 } }.Serialize();

            // Flipping the low bit of the last message byte leaves the header intact, so only the
            // CRC check can catch it.
            frame[frame.Length - 1] ^= 0x01;
            Assert.Contains("CRC check failed", Assert.Throws<Exception>(() => NGGatewayFileData.Deserialize(frame)).Message);

            // Undo the flip so the CRC matches again; then only the header byte, set to 0x00, is
            // wrong, and the encoding check must be the one that fails.
            frame[frame.Length - 1] ^= 0x01;
            frame[0] = 0x00;
            Assert.Contains("Unsupported Encoding", Assert.Throws<Exception>(() => NGGatewayFileData.Deserialize(frame)).Message);
        }
    }
}
