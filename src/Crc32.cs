using System.Security.Cryptography;

namespace famiROM
{
    /// <summary>
    /// The standard CRC-32: reflected polynomial 0xEDB88320, start and final xor 0xFFFFFFFF. The
    /// hash is most significant byte first, so "123456789" gives CB F4 39 26.
    /// </summary>
    public class Crc32 : HashAlgorithm
    {
        private uint _crc;

        public Crc32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public override void Initialize()
        {
            _crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                _crc ^= array[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    _crc = (_crc & 1) != 0 ? 0xEDB88320 ^ (_crc >> 1) : _crc >> 1;
                }
            }
        }

        protected override byte[] HashFinal()
        {
            uint crc = ~_crc;
            return new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc };
        }

        /// <summary>
        /// The CRC-32 of bytes as eight upper-case hex digits.
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            return BinTools.CRC32(bytes);
        }
    }
}
