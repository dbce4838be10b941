using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace famiROM
{
    public enum ROMFormat
    {
        iNES,
        UNIF,
        unknown
    }

    /// <summary>
    /// Base of the rom image formats. Report and Split are written for iNES only.
    /// </summary>
    public abstract class ROM
    {
        public abstract string Filename { get; set; }
        public abstract ROMFormat Format { get; }
        public abstract int PRGbyteCount { get; }
        public abstract int CHRbyteCount { get; }

        /// <summary>
        /// The whole file as LoadRom read it.
        /// </summary>
        public byte[] FileContent { get; set; }

        /// <summary>
        /// The header in the last 32 bytes of PRG, set by LoadRom.
        /// </summary>
        public InternalHeader Internal { get; set; }

        public abstract void LoadRom(string rompath);

        public virtual string Report() { throw new NotImplementedException(); }

        public virtual bool Split(Eprom prgItem, Eprom chrItem, bool outputExtras = true) { throw new NotImplementedException(); }

        /// <summary>
        /// Tells the format from the first four bytes of the file.
        /// </summary>
        public static ROMFormat Identify(string rompath)
        {
            var start = new byte[4];
            using (var fs = File.OpenRead(rompath))
            {
                fs.Read(start, 0, start.Length);
            }
            if (iNES.Validate(start)) return ROMFormat.iNES;
            if (Encoding.ASCII.GetString(start) == "UNIF") return ROMFormat.UNIF;
            return ROMFormat.unknown;
        }

        /// <summary>
        /// Cuts data into parts of length bytes; the last part may be shorter.
        /// </summary>
        public static List<byte[]> DivideToLength(byte[] data, int length)
        {
            var parts = new List<byte[]>();
            for (int i = 0; i < (data.Length + length - 1) / length; i++)
            {
                parts.Add(data.Skip(i * length).Take(length).ToArray());
            }
            return parts;
        }

        /// <summary>
        /// Repeats data until length bytes are filled; multiples counts the copies begun.
        /// </summary>
        public static byte[] RepeatToLength(byte[] data, int length, out int multiples)
        {
            var result = new byte[length];
            multiples = 0;
            for (int pos = 0; pos < length; pos += data.Length)
            {
                Array.Copy(data, 0, result, pos, Math.Min(data.Length, length - pos));
                multiples++;
            }
            return result;
        }
    }
}
