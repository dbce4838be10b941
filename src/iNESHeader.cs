using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace famiROM
{
    /// <summary>
    /// represents an iNES rom file header
    /// </summary>
    public class iNESHeader
    {
        /// <summary>
        /// iNES Header Version Identifier, represented by values 1.0, 2.0 (some evidence exists for 0.7)
        /// </summary>
        public enum FormatIDOption
        {
            /// <summary>
            /// original iNES
            /// </summary>
            [Description("iNES")]
            iNES = 0,
            /// <summary>
            /// iNES 2.0 extended iNES format
            /// </summary>
            [Description("NES 2.0")]
            NES2 = 2,
        }

        /// <summary>
        /// Can be used to set or get platform flags from bits 0 and 1 in Flags7
        /// </summary>
        public enum PlatformOption : byte
        {
            /// <summary>
            /// NES/Famicom/Clone
            /// </summary>
            NES = 0,
            /// <summary>
            /// Nintendo Vs System
            /// </summary>
            VsUnisystem = 1,
            /// <summary>
            /// Nintendo Playchoice 10
            /// </summary>
            Playchoice10 = 2,
            /// <summary>
            /// when using iNES version 2.0 this field will extend to include detailed console type indication
            /// </summary>
            Extended = 3,
        }

        /// <summary>
        /// Values match the Flags6 bits the Mirroring property reads and writes. Bit 0 selects
        /// horizontal or vertical, and bit 3 selects four-screen, which takes precedence.
        /// </summary>
        public enum MirroringOption
        {
            Horizontal = 0,
            Vertical = 1,
            FourScreen = 8
        }

        /// <summary>
        /// These strings are what Version returns and accepts, and Report compares against them.
        /// </summary>
        public const string VERSION10 = "1.0";
        public const string VERSION20 = "2.0";

        /// <summary>
        /// contains raw header data
        /// </summary>
        protected byte[] _rawdata;
        /// <summary>
        /// PRG-RAM size units differ between Version 1 and 2
        /// </summary>
        protected byte header4 { get { return _rawdata[4]; } set { _rawdata[4] = value; } }
        /// <summary>
        /// Flags6 is used differently in 1.0 and 2.0, but 1.0 fields are maintained for
        /// backwards compatibility with emulators which do not interpret 2.0 properly
        /// (and don't fail for the otherwise invalid data in their 1.0 fields)
        /// </summary>
        protected byte Flags6 { get { return _rawdata[6]; } set { _rawdata[6] = value; } }
        /// <summary>
        /// Flags7 is used in both versions, but is limited to upper 4 bits of console type nibble
        /// in 1.0 version
        /// </summary>
        protected byte Flags7 { get { return _rawdata[7]; } set { _rawdata[7] = value; } }
        /// <summary>
        /// in 1.0 version this field is always populated by PRG RAM units
        /// </summary>
        protected byte header8 { get { return _rawdata[8]; } set { _rawdata[8] = value; } }
        /// <summary>
        /// Flags9 is only used in version 2
        /// </summary>
        protected byte Flags9 { get { return _rawdata[9]; } set { _rawdata[9] = value; } }
        /// <summary>
        /// Used to indicate TV system used by ROM image
        /// </summary>
        protected byte Flags10 { get { return _rawdata[10]; } set { _rawdata[10] = value; } }
        /// <summary>
        /// Used to indicate TV system used by ROM image
        /// </summary>
        protected byte header10 { get { return _rawdata[10]; } set { _rawdata[10] = value; } }
        /// <summary>
        /// rarely used extension to the original specification
        /// </summary>
        protected byte header11 { get { return _rawdata[11]; } set { _rawdata[11] = value; } }
        /// <summary>
        /// rarely used extension to the original specification
        /// </summary>
        protected byte header12 { get { return _rawdata[12]; } set { _rawdata[12] = value; } }
        /// <summary>
        /// rarely used extension to the original specification
        /// </summary>
        protected byte header13 { get { return _rawdata[13]; } set { _rawdata[13] = value; } }
        /// <summary>
        /// rarely used extension to the original specification
        /// </summary>
        protected byte header14 { get { return _rawdata[14]; } set { _rawdata[14] = value; } }
        /// <summary>
        /// rarely used extension to the original specification
        /// </summary>
        protected byte header15 { get { return _rawdata[15]; } set { _rawdata[15] = value; } }

        /// <summary>
        /// This refers to 16KB rom banks
        /// </summary>
        public virtual int PrgRomPages
        {
            get
            {
                return _rawdata[4];
            }
            set
            {
                // One byte holds the page count, so the value is limited to 0..255, i.e. up to 255
                // * 16 KB of PRG ROM.
                if (value > 255 || value < 0) throw new ArgumentOutOfRangeException("PrgRomPages", "value out of range for PRG rom pages: " + value);
                _rawdata[4] = (byte)value;
            }
        }

        /// <summary>
        /// This refers to 8KB rom banks
        /// </summary>
        public virtual int ChrRomPages
        {
            get
            {
                return _rawdata[5];
            }
            set
            {
                // One byte holds the page count, so the value is limited to 0..255, i.e. up to 255
                // * 8 KB of CHR ROM.
                if (value > 255 || value < 0) throw new ArgumentOutOfRangeException("ChrRomPages", "value out of range for CHR rom pages: " + value);
                _rawdata[5] = (byte)value;
            }
        }

        /// <summary>
        /// Gets / Sets Horizontal or Vertical display mirroring or Four Screen Mode
        /// </summary>
        public MirroringOption Mirroring
        {
            get
            {
                // True Four Screen Mode (bit 3) overrides Horizontal / Vertical Mirroring setting
                if ((Flags6 & 0x8) == 0x8) { return MirroringOption.FourScreen; }
                else { return (MirroringOption)(Flags6 & 0x1); }
            }
            set
            {
                // Bits 0 and 3 are both cleared before the new value is applied. Without this,
                // switching from FourScreen back to Horizontal would leave bit 3 set, and the
                // getter would still report FourScreen.
                byte ScreenModeLimitMask = (byte)Convert.ToInt32("11110110", 2);
                int currF = Flags6 & ScreenModeLimitMask;
                // The enum values are the raw bit patterns: Vertical sets bit 0 and FourScreen
                // sets bit 3.
                currF |= (byte)value;
                Flags6 = (byte)currF;
            }
        }

        /// <summary>
        /// Get / Set Mapper Number for Board or Hardware Type
        /// </summary>
        public virtual int Mapper
        {
            get
            {
                // The mapper number is split across two flag bytes. Its low nibble is the high
                // nibble of Flags6, shifted down by 4, and its high nibble is the high nibble of
                // Flags7, kept in place. For example, Flags6 0xA1 and Flags7 0x40 give mapper 0x4A
                // = 74.
                return (Flags6 >> 4) | (Flags7 & 0xF0);
            }
            set
            {
                // limit to 0-255 range
                if (value > 255 || value < 0)
                    throw new ArgumentOutOfRangeException("Mapper", "value out of range for mapper number: " + value);

                // need to split 8bit value into flags6 and flags7
                byte Flags6Mask = (byte)Convert.ToInt32("00001111", 2);
                byte Flags7Mask = (byte)Convert.ToInt32("11110000", 2);

                // For example, value 74 (0x4A) gives bottomNybble 0x0A, which goes to the top of
                // Flags6, and topNybble 0x40, which goes to Flags7 unshifted.
                int bottomNybble = value & Flags6Mask;
                int topNybble = value & Flags7Mask;

                // Retain other flags6 data
                int currF = Flags6 & Flags6Mask;
                // The lower nibble of Flags6 holds mirroring, battery, trainer and four-screen
                // bits, so it must stay intact.
                Flags6 = (byte)(currF | (bottomNybble << 4));

                // Retain other flags7 data
                currF = Flags7 & Flags6Mask;
                // Flags6Mask (0x0F) is reused here to keep the lower nibble of Flags7, which holds
                // the platform and format ID bits.
                Flags7 = (byte)(currF | topNybble);
            }
        }

        /// <summary>
        /// True if PRG RAM (sometimes declared as CPU RAM) is battery backed
        /// </summary>
        public bool IsBatteryBackup
        {
            get
            {
                return (Flags6 & 0x02) == 0x02;
            }
            set
            {
                int yesOrNo = value ? 0x02 : 0;
                // 0xFD clears only bit 1, the battery flag.
                int SaveRamMask = 0xFD;
                Flags6 = (byte)((Flags6 & SaveRamMask) | yesOrNo);
            }
        }

        public bool IsTrained
        {
            get
            {
                return (Flags6 & 0x04) == 0x04;
            }
            set
            {
                int yesOrNo = value ? 0x04 : 0;
                // This mask clears only bit 2, the trainer flag.
                int HasSaveDataTrainerMask = Convert.ToInt32("11111011", 2);
                Flags6 = (byte)((Flags6 & HasSaveDataTrainerMask) | yesOrNo);
            }
        }

        /// <summary>
        /// Set or Get the Platform indicator according to the standard iNES F7 checks
        /// </summary>
        /// <remarks>
        /// Extended console types are indicated upon detecting version 2.0 header - see Version property.
        /// </remarks>
        public PlatformOption Platform
        {
            get
            {
                int ConsoleTypes = 3; // 0000 0011
                return (PlatformOption)((Flags7 & ConsoleTypes));
            }
            set
            {
                byte i = (byte)value;
                if (i > 3 || i < 0)
                {
                    throw new ArgumentOutOfRangeException("Platform", "value out of range for platform indicator: " + value);
                }
                // get all bits except bit 0,1
                int MaskBits01_Zero =
                    Convert.ToInt32("11111100", 2);
                // Bits 0 and 1 of Flags7 are replaced by the platform value, and all other bits
                // are kept.
                Flags7 = (byte)(Flags7 & MaskBits01_Zero | i);
            }
        }

        /// <summary>
        /// Determine general Header version
        /// </summary>
        /// <value>
        /// "invalid" if version number is not a valid version constant
        /// </value>
        /// <exception cref="ArgumentException">version number is not a valid version constant</exception>
        public string Version
        {
            get
            {
                try
                {
                    // The FormatID getter throws for the undefined IDs 1 and 3. This catch turns
                    // that into "invalid", so reading Version never throws.
                    switch (FormatID)
                    {
                        case FormatIDOption.iNES:
                            return VERSION10;
                        case FormatIDOption.NES2:
                            return VERSION20;
                    }
                }
                catch (Exception) { }
                return "invalid";
            }
            set
            {
                Dictionary<string, byte> versionNumbers = new Dictionary<string, byte>()
                {
                    { VERSION10, (byte)FormatIDOption.iNES },
                    { VERSION20, (byte)FormatIDOption.NES2 },
                };
                // Only the exact strings "1.0" and "2.0" are accepted. The match is case- and
                // format-sensitive, so "2" is rejected.
                if (!versionNumbers.ContainsKey(value))
                {
                    throw new ArgumentException("invalid iNES version");
                }
                int NESFormatFlagValue = versionNumbers[value];
                FormatID = (FormatIDOption)NESFormatFlagValue;
            }

        }

        /// <summary>
        /// Get or Set the 2 bit value from Flags7 bits 2,3 indicating the iNES format in use
        /// </summary>
        /// <exception cref="NotImplementedException">missing version handler for version</exception>
        /// <exception cref="ArgumentException">value is not a valid supported iNES version</exception>
        public FormatIDOption FormatID
        {
            get
            {
                int FormatIDValueBits = Convert.ToInt32("00001100", 2);
                int FormatIDValue = (Flags7 & FormatIDValueBits) >> 2;
                // Only 0 and 2 are defined. Bit patterns 1 and 3 are reported as not implemented
                // rather than mapped to an option.
                if (!Enum.IsDefined(typeof(FormatIDOption), FormatIDValue))
                {
                    throw new NotImplementedException(string.Format("unknown iNES version id {0}", FormatIDValue));
                }
                return (FormatIDOption)FormatIDValue;
            }
            set
            {
                if (!Enum.IsDefined(typeof(FormatIDOption), value))
                {
                    throw new ArgumentException("invalid iNES version");
                }
                int NESFormatFlagValue = (int)value;
                int maskOutOldFlagValue_RetainRestofFlags7 =
                    Convert.ToInt32("11110011", 2);
                // The 2-bit format ID occupies bits 2 and 3 of Flags7. NES2 (2) becomes 0x08,
                // while the platform bits and the mapper nibble are kept.
                Flags7 = (byte)(Flags7 & maskOutOldFlagValue_RetainRestofFlags7 | NESFormatFlagValue << 2);
            }
        }



        /// <summary>
        /// Total PRG ROM size in bytes as indicated by PrgRomPages
        /// </summary>
        public virtual int PRGbyteCount
        {
            get { return PrgRomPages * 16384; }
            set
            {
                int baseSize = 16 * 1024;
                // The byte count must be a whole number of 16384-byte pages and no more than 255
                // of them. For example, 4177920 is the largest value accepted, and 20000 is
                // rejected.
                if (value < 0 || value > baseSize * 255)
                    throw new ArgumentOutOfRangeException("PRGbyteCount", "value out of range for PRG byte count: " + value);
                if (value % baseSize != 0) throw new ArgumentException("invalid PRG byte count: " + value);
                PrgRomPages = value / baseSize;
            }
        }
        /// <summary>
        /// Total CHR ROM size in bytes as indicated by ChrRomPages
        /// </summary>
        public virtual int CHRbyteCount
        {
            get { return ChrRomPages * 8192; }
            set
            {
                int baseSize = 8 * 1024;
                // The byte count must be a whole number of 8192-byte pages, at most 255 * 8192 =
                // 2088960.
                if (value < 0 || value > baseSize * 255)
                    throw new ArgumentOutOfRangeException("CHRbyteCount", "value out of range for CHR byte count: " + value);
                if (value % baseSize != 0) throw new ArgumentException("invalid CHR byte count: " + value);
                ChrRomPages = value / baseSize;
            }
        }

        /// <summary>
        /// total size in bytes of prgs which have been associated with this header,
        /// whether they are battery backed or not
        /// </summary>
        public virtual int PrgRamByteCount { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        /// <summary>
        /// set when a header has been inspected for content which has used iNES specified data
        /// in a way by which they should not
        /// </summary>
        public bool HasForeignContent { get; set; }

        private bool _isNew = true;

        /// <summary>
        /// creates a new default header object from raw header bytes
        /// </summary>
        public iNESHeader(byte[] buffer = null)
        {
            // Every header starts with HasForeignContent false. It is set only by a later check.
            _isNew = true;
            HasForeignContent = false;
            _rawdata = new byte[iNES.HEADER_LENGTH];
            // Exactly 16 bytes are copied. Any bytes past 16 in the buffer are ignored, and a
            // buffer shorter than 16 makes Array.Copy throw.
            if (buffer != null) Array.Copy(buffer, _rawdata, _rawdata.Length);
            else iNES.IDENTIFIER.CopyTo(_rawdata, 0);
        }

        /// <summary>
        /// Diagnostic tool implemented only for the derived classes, iNESHeader10 and iNESHeader20,
        /// where it should return at the earliest possible indication that the rom header we are checking
        /// was not created by spec - use this for diagnostic purposes only
        /// </summary>
        /// <returns>a string of information about wrongly used sub header field</returns>
        public virtual string RunForeignContentCheck()
        {
            // The base class reports nothing. Derived headers return a description of the first
            // misused field they find.
            return null;
        }

        public virtual string Report()
        {
            // Decimal is used so that the divisions below keep fractions instead of truncating.
            decimal KByte = 1024;
            StringBuilder text = new StringBuilder();
            text.Append("iNES ver.: ");
            text.Append(Version);
            text.AppendLine();
            text.AppendFormat(" platform: {0}", Platform);
            text.AppendLine();
            // The cast assumes this instance is an iNESHeader20. Load only builds that type for
            // headers whose Version is 2.0.
            if (this.Platform == iNESHeader.PlatformOption.VsUnisystem &&
                this.Version == iNESHeader.VERSION20)
            {
                text.AppendFormat("VS. PPU: {0}", ((iNESHeader20)this).VsPPU);
                text.AppendLine();
                text.AppendFormat("VS. Mode: {0}", ((iNESHeader20)this).VsMode);
                text.AppendLine();
            }
            text.AppendFormat("   mapper: {0}", Mapper);
            text.AppendLine();
            text.AppendFormat("mirroring: {0}", Mirroring);
            text.AppendLine();

            // Sizes are computed in decimal so non-integral kilobyte values would survive. For
            // example, 2 PRG pages give 32768 / 1024 = 32 KB and 32 * 8 = 256, shown as "32KB
            // (256kb)".
            decimal prg_total_Kbytes = this.PRGbyteCount / KByte;
            decimal prg_total_Mbits = prg_total_Kbytes * 8;
            decimal chr_total_Kbytes = this.CHRbyteCount / KByte;
            decimal chr_total_Mbits = chr_total_Kbytes * 8;
            string prgKorM = "k";
            string chrKorM = "k";
            // Once the kilobit figure reaches 1024 it is rescaled to the larger unit. For example,
            // 64 pages give 1024 KB and 8192 kb, which becomes "8mb".
            if (prg_total_Mbits >= KByte)
            {
                prg_total_Mbits = prg_total_Mbits / KByte;
                prgKorM = "m";
            }
            if (chr_total_Mbits >= KByte)
            {
                chr_total_Mbits = chr_total_Mbits / KByte;
                chrKorM = "m";
            }
            text.Append(string.Format(" prg size: {0}", prg_total_Kbytes));
            if (prg_total_Kbytes != 0) text.Append(string.Format("KB ({0}{1}b)", prg_total_Mbits, prgKorM));
            text.AppendLine();
            text.Append(string.Format(" chr size: {0}", chr_total_Kbytes));
            if (chr_total_Kbytes != 0) text.Append(string.Format("KB ({0}{1}b)", chr_total_Mbits, chrKorM));
            else if (this.FormatID == FormatIDOption.iNES) text.Append(" (vram implied)");
            text.AppendLine();
            if (this.Version == iNESHeader.VERSION10)
            {
                text.Append("  prg ram: ");
                // This branch casts to iNESHeader10, matching the type Load creates for 1.0
                // headers.
                if (this.PrgRamByteCount > 0) text.AppendFormat("{0}KB ({1} units)",
                                                                    this.PrgRamByteCount / 1024,
                                                                    ((iNESHeader10)this).PRGRamUnits);
                else if (this.IsBatteryBackup) text.Append("implied, usually 8KB");
                else text.Append("not specified");
                text.AppendLine();
            }
            else if (this.Version == iNESHeader.VERSION20)
            {
                // Version 2.0 splits RAM into battery-backed and plain amounts. Each line is
                // printed only when its amount is nonzero, so a header with no RAM prints no RAM
                // line at all.
                iNESHeader20 header = (iNESHeader20)this;
                int prgSaveKB = header.PrgRamWithBatteryByteCount / 1024;
                int prgNoSaveKB = header.PrgRamNoBatteryByteCount / 1024;
                if (prgSaveKB > 0)
                {
                    if (prgNoSaveKB > 0)
                    {
                        text.AppendLine(string.Format("  prg ram: {0}KB ({1}KB save, {2}KB work)", 
                            prgSaveKB + prgNoSaveKB,
                            prgSaveKB,
                            prgNoSaveKB)
                        );
                    }
                    else
                    {
                        text.AppendLine(string.Format("  prg ram: {0}KB save", prgSaveKB));
                    }
                }
                else if (prgNoSaveKB > 0)
                {
                    text.AppendLine(string.Format("  prg ram: {0}KB work", prgNoSaveKB));
                }

                int chrSaveKB = header.VRamWithBatteryByteCount / 1024;
                int chrNoSaveKB = header.VRamNoBatteryByteCount / 1024;
                if (chrSaveKB > 0)
                {
                    if (chrNoSaveKB > 0)
                    {
                        text.AppendLine(string.Format("  chr ram: {0}KB ({1}KB save, {2}KB vram)",
                            chrSaveKB + chrNoSaveKB,
                            chrSaveKB,
                            chrNoSaveKB)
                        );
                    }
                    else
                    {
                        text.AppendLine(string.Format("  chr ram: {0}KB save", chrSaveKB));
                    }
                }
                else if (chrNoSaveKB > 0)
                {
                    text.AppendLine(string.Format("  chr ram: {0}KB vram", chrNoSaveKB));
                }
            }
            else
            {
                // The RAM layout depends on the version, so nothing is reported when the version
                // is unknown.
                text.Append("unknown iNES version - can't determine ram");
                text.AppendLine();
            }
            text.AppendFormat("  battery: {0}", IsBatteryBackup ? "yes" : "no");
            text.AppendLine();
            text.AppendFormat("  trained: {0}", IsTrained ? "yes" : "no");
            text.AppendLine();
            // ExtendedBytesReport throws in this base class, so Report only completes on a derived
            // header.
            text.AppendLine(this.ExtendedBytesReport());
            return text.ToString();
        }

        /// <summary>
        /// called from Report() to appropriately handle individual derived types
        /// </summary>
        virtual internal string ExtendedBytesReport() { throw new NotImplementedException(); }

        /// <summary>
        /// constructs an appropriate sub object depending on loaded header bytes version
        /// </summary>
        /// <param name="buffer">raw data of the header bytes</param>
        static internal iNESHeader Load(byte[] buffer)
        {
            iNESHeader header = new iNESHeader(buffer);
            // A temporary base header is used only to read the version bits. The returned object
            // is then built afresh from the same buffer. A version other than 1.0 or 2.0 ends in
            // an ArgumentException.
            if (header.Version == iNESHeader.VERSION10)
            {
                return new iNESHeader10(buffer);
            }
            else if (header.Version == iNESHeader.VERSION20)
            {
                return new iNESHeader20(buffer);
            }
            throw new ArgumentException("invalid header bytes");
        }


        /// <summary>
        /// This returns the backing array itself, so writes to the result change this header, and
        /// later property sets show up in the array.
        /// </summary>
        public static implicit operator byte[](iNESHeader header)
        {
            return header._rawdata;
        }

    }
}
