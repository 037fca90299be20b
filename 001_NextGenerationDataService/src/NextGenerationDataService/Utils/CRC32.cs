/*
 * Computes a CRC-32 over the first size bytes of buffer, using the library's MPEG-2 definition
 * with a caller-supplied initial value, and returns the four digest bytes read as a UInt32.
 */
using Nito.KitchenSink.CRC;
using System;
using System.Security.Cryptography;

namespace NextGenerationDataService.Utils
{
    public static class CRC32
    {
        public static UInt32 calculateByteBuffer(UInt32 initial_value, byte[] buffer, int size)
        {
            var crcValue = Nito.KitchenSink.CRC.CRC32.Definition.Mpeg2;
            crcValue.Initializer = initial_value;
            HashAlgorithm digest = crcValue.Create();
            digest.Initialize();
            digest.ComputeHash(buffer, 0, size);
            return BitConverter.ToUInt32(digest.Hash, 0);
        }
    }
}
