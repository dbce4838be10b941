/*
 * Reorders a 1 MiB image in 64 KiB blocks and formats checksums of byte buffers as hex strings.
 * Swap asks CalcSwapOffset where each input block lands and logs every copy, while CRC32 and Sum
 * stand alone.
 */
using System;
using System.Linq;
using System.Text;

namespace famiROM
{
    public class BinTools
    {
        public static byte[] Swap(byte[] buffer)
        {
            // Exactly 0x100000 bytes give sixteen 0x10000 blocks, which map one-to-one onto the
            // output.
            if (buffer==null || buffer.Length != 0x100000)
            {
                throw new Exception("invalid size for swap");
            }
            var copySize = 0x10000;
            var outbuff = new byte[buffer.Length];

            var i = 0;
            while (i < buffer.Length)
            {
                var outOffset = CalcSwapOffset(i);
                Array.Copy(buffer, i, outbuff, outOffset, copySize);
                Console.WriteLine("copied 0x{0:x5} to 0x{1:x5}", i, outOffset);
                i = i + copySize;
            }
            return outbuff;
        }

        private static int CalcSwapOffset(int address)
        {
            // Bits 16 to 19 are permuted (16→18, 17→19, 18→16, 19→17) and lower bits dropped, so
            // 0x10000 maps to 0x40000 and 0x80000 to 0x20000.
            var a1 = address & 0x00010000;
            var a2 = address & 0x00020000;
            var a3 = address & 0x00040000;
            var r = address & 0x00080000;

            var or = r >> 2;
            var o3 = a3 >> 2;
            var o2 = a2 << 2;
            var o1 = a1 << 2;

            return or | o3 | o2 | o1;
        }

        public static String CRC32(byte[] buffer)
        {
            var crc32 = new Crc32();
            var hash = crc32.ComputeHash(buffer);
            var sb = new StringBuilder();
            for (var i = 0; i < hash.Length; i++)
            {
                sb.Append(String.Format("{0:X2}", hash[i]));
            }
            return sb.ToString();
        }

        public static String Sum(byte[] buffer)
        {
            // The byte total is truncated to 16 bits, giving four hex digits.
            var sum = buffer.Sum(n => (int)n)%0x10000;
            return String.Format("{0:X4}", sum);
        }
    }
}
