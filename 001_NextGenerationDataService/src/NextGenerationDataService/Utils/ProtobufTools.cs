/*
 * Serializes any protobuf message into a byte array sized exactly by CalculateSize, writing it
 * through a CodedOutputStream wrapped around that array.
 */
using Google.Protobuf;

namespace NextGenerationDataService.Utils
{
    class ProtobufTools
    {
        public static byte[] WriteFrameToBuffer(IMessage frame)
        {

            byte[] buffer = new byte[frame.CalculateSize()];

            var output = new CodedOutputStream(buffer);
            frame.WriteTo(output);
            return buffer;

        }
    }   // class ProtobufTools
}   // namespace NextGenerationDataService.Utils
