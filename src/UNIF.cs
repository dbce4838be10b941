using System;
using System.IO;
using System.Text;

namespace famiROM
{
    /// <summary>
    /// A UNIF image: "UNIF", a 4-byte revision, 24 reserved bytes, then chunks of a 4-character
    /// ID, a 32-bit little-endian length and the data. The PRG0-PRGF and CHR0-CHRF chunks hold
    /// its PRG and CHR data.
    /// </summary>
    public class UNIF : ROM
    {
        public const int HEADER_LENGTH = 32;
        private const string CHUNK_DIGITS = "0123456789ABCDEF";

        private int _prgByteCount, _chrByteCount;

        public override string Filename { get; set; }

        public override ROMFormat Format { get { return ROMFormat.UNIF; } }

        public override int PRGbyteCount
        {
            get { return _prgByteCount; }
        }

        public override int CHRbyteCount
        {
            get { return _chrByteCount; }
        }

        public override void LoadRom(string rompath)
        {
            Filename = rompath;
            FileContent = File.ReadAllBytes(rompath);

            int pos = HEADER_LENGTH;
            while (pos + 8 <= FileContent.Length)
            {
                string id = Encoding.ASCII.GetString(FileContent, pos, 4);
                int length = BitConverter.ToInt32(FileContent, pos + 4);
                pos += 8 + length;

                if (CHUNK_DIGITS.IndexOf(id[3]) < 0) continue;
                if (id.StartsWith("PRG")) _prgByteCount += length;
                else if (id.StartsWith("CHR")) _chrByteCount += length;
            }
        }
    }
}
