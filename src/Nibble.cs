using System;

namespace famiROM
{
    /// <summary>
    /// Bit helpers for header bytes. upper leaves the high four bits in place, so callers shift
    /// them down themselves.
    /// </summary>
    public static class Nibble
    {
        public static byte lower(int b)
        {
            return (byte)(b & 0x0F);
        }

        public static byte upper(int b)
        {
            return (byte)(b & 0xF0);
        }

        /// <summary>
        /// The bits of b where the mask string has 1s, e.g. "1111 1100"; spaces are only for
        /// reading.
        /// </summary>
        public static byte bitsat(byte b, string mask)
        {
            return (byte)(b & Convert.ToInt32(mask.Replace(" ", ""), 2));
        }

        public static byte bitsexcept(byte b, int mask)
        {
            return (byte)(b & ~mask);
        }
    }
}
