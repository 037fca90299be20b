// A stand-in for the Nito.KitchenSink.CRC package (not served), written for this project.
// Only what NextGenerationDataService's Utils/CRC32.cs and Utils/NGCRC32.cs call: the MPEG-2
// CRC-32 definition (polynomial 0x04C11DB7, no reflection, no final XOR) with a settable
// initial register, run as a HashAlgorithm whose 4 hash bytes are the CRC value in host byte order.
using System;
using System.Security.Cryptography;

namespace Nito.KitchenSink.CRC
{
    public sealed class CRC32 : HashAlgorithm
    {
        private const uint Polynomial = 0x04C11DB7;

        public sealed class Definition
        {
            public uint Initializer { get; set; }

            /// <summary>CRC-32/MPEG-2. Each read gives a fresh copy, so setting Initializer does not change the preset.</summary>
            public static Definition Mpeg2
            {
                get { return new Definition { Initializer = 0xFFFFFFFF }; }
            }

            public HashAlgorithm Create()
            {
                return new CRC32(this);
            }
        }

        private readonly uint initializer;
        private uint register;

        private CRC32(Definition definition)
        {
            HashSizeValue = 32;
            initializer = definition.Initializer;
            register = initializer;
        }

        public override void Initialize()
        {
            register = initializer;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                register ^= (uint)array[i] << 24;
                for (int bit = 0; bit < 8; bit++)
                {
                    register = (register & 0x80000000u) != 0 ? (register << 1) ^ Polynomial : register << 1;
                }
            }
        }

        protected override byte[] HashFinal()
        {
            return BitConverter.GetBytes(register);
        }
    }
}
