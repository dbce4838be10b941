/*
 * Reads and writes the NES 2.0 fields of a 16-byte cartridge header on top of the base iNES
 * header, packing each value into nibbles or bit groups of header bytes 8 to 15 and of Flags9.
 * Mapper and ROM page counts are split: the base class holds the low eight bits and this class
 * holds the high four, so getters recombine the parts and setters write both. RAM sizes are stored
 * as shift indicators, converted by LookupRamByteCount and LookupRamIndicator. Fields in byte 13
 * mean different things depending on Platform, so their accessors check SystemType first, and
 * ExtendedBytesReport chooses which ones to print the same way.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace famiROM
{
    public class iNESHeader20 : iNESHeader
    {
        /// <summary>
        /// Stored in the low two bits of header12, so these four values cover every possible
        /// setting.
        /// </summary>
        public enum CpuPpuTimingOption : byte
        {
            NTSC = 0, PAL=1, MultiRegion=2, Dendy=3
        }
        
        /// <summary>
        /// Stored in the low six bits of header15; the Description text is what ExtendedBytesReport
        /// prints.
        /// </summary>
        public enum ExpansionDevices : byte
        {
            [Description("Standard NES/Famicom controllers")]
            StdControllers=0, [Description("Famicom controllers with Microphone")]
            FamiControllersWithMic=1, [Description("NES Four Score/Satellite with two additional standard controllers")]
            NES4ScoreSatellite=2, [Description("Famicom Four Players Adapter with two additional standard controllers")]
            Fami4PlayersAdapter=3, [Description("Vs. System")]
            VsSystem=4, [Description("Vs. System with reversed inputs")]
            VsSystemRevInputs=5, [Description("Vs. Pinball (Japan)")]
            VsPinballJapan=6, [Description("Vs. Zapper")]
            VsZapper=7, [Description("Zapper")]
            Zapper=8, [Description("Two Zappers")]
            ZapperX2=9, [Description("Bandai Hyper Shot")]
            BandaiHyperShot=0xA, [Description("Power Pad Side A")]
            PowerPadSideA=0xB, [Description("Power Pad Side B")]
            PowerPadSideB=0xC, [Description("Family Trainer Side A")]
            FamilyTrainerSideA=0xD, [Description("Family Trainer Side B")]
            FamilyTrainerSideB=0xE, [Description("Arkanoid Vaus Controller (NES)")]
            VausNES=0xF, [Description("Arkanoid Vaus Controller (Famicom)")]
            VausFami=0x10, [Description("Two Vaus Controllers plus Famicom Data Recorder")]
            VausX2PlusFamiDataRec=0x11, [Description("Konami Hyper Shot")]
            KonamiHyperShot=0x12, [Description("Coconuts Pachinko Controller")]
            CoconutsPachinko=0x13, [Description("Exciting Boxing Punching Bag")]
            ExcitingBoxingPunchingBag=0x14, [Description("Jissen Mahjong Controller")]
            JissenMahjong=0x15, [Description("Party Tap")]
            PartyTap=0x16, [Description("Oeka Kids Tablet")]
            OekaKidsTablet=0x17, [Description("Sunsoft Barcode Battler")]
            SunsoftBarcodeBattler=0x18, [Description("Miracle Piano Keyboard")]
            MiraclePiano=0x19, [Description("Pokkun Moguraa")]
            PokkunMoguraa=0x1A, [Description("Top Rider")]
            TopRider=0x1B, [Description("Double-Fisted")]
            DoubleFisted=0x1C, [Description("Famicom 3D System")]
            Famicom3D=0x1D, [Description("Doremikko Keyboard")]
            DoremikkoKeyboard=0x1E, [Description("R.O.B. Gyro Set")]
            ROBGyroSet=0x1F, [Description("Famicom Data Recorder (don't emulate keyboard)")]
            FamiDataRecNoKeyboard=0x20, [Description("ASCII Turbo File")]
            ASCIITurboFile=0x21, [Description("IGS Storage Battle Box")]
            IGSStorageBattleBox=0x22, [Description("Family BASIC Keyboard plus Famicom Data Recorder")]
            FamilyBASICKBPlusFamiDataRec=0x23, [Description("Dongda PEC-586 Keyboard")]
            DongdaPEC586Keyboard=0x24, [Description("Bit Corp. Bit-79 Keyboard")]
            BitCorpBit79Keyboard=0x25, [Description("Subor Keyboard")]
            SuborKeyboard=0x26, [Description("Subor Keyboard plus mouse (3x8-bit protocol)")]
            SuborKeyboardPlusMouse3x8bit=0x27, [Description("Subor Keyboard plus mouse (24-bit protocol)")]
            SuborKeyboardPlusMouse24bit=0x28, [Description("SNES Mouse")]
            SNESMouse=0x29, [Description("Multicart")]
            Multicart=0x2A, [Description("Two SNES controllers replacing the two standard NES controllers")]
            SNESx2=0x2B, [Description("RacerMate Bicycle")]
            RacerMateBicycle=0x2C, [Description("U-Force")]
            UForce=0x2D
        }
        
        /// <summary>
        /// Stored in the low nibble of header13 when Platform is VsUnisystem; the setter rejects
        /// the unused values 0xD to 0xF.
        /// </summary>
        public enum VsPPUOption : int
        {
            RP2C03B=0x00,
            RP2C03G=0x01,
            RP2C04_0001=0x02,
            RP2C04_0002=0x03,
            RP2C04_0003=0x04,
            RP2C04_0004=0x05,
            RC2C03B=0x06,
            RC2C03C=0x07,
            RC2C05_01=0x08,
            RC2C05_02=0x09,
            RC2C05_03=0x0A,
            RC2C05_04=0x0B,
            RC2C05_05=0x0C
        }
        
        /// <summary>
        /// Stored in the upper nibble of header13 for Vs. System roms; the setter rejects values
        /// above 6.
        /// </summary>
        public enum VsModeOption : int
        {
            [Description("Vs. Unisystem (normal)")]
            VsUnisystem=0, [Description("Vs. Unisystem (RBI Baseball protection)")]
            RBIBaseball=1, [Description("Vs. Unisystem (TKO Boxing protection)")]
            TKOBoxing=2, [Description("Vs. Unisystem (Super Xevious protection)")]
            SuperXevious=3, [Description("Vs. Unisystem (Vs. Ice Climber Japan protection)")]
            VsIceClimberJapan=4,
            [Description("Vs. Dual System (normal)")]
            VsDualSystem=5,
            [Description("Vs. Dual System (Raid on Bungeling Bay protection)")]
            RaidOnBungelingBay=6
        }
        
        /// <summary>
        /// Shares the low nibble of header13 with VsPPUOption and applies only when Platform is
        /// Extended; the setter rejects values above 0xA.
        /// </summary>
        public enum ExtendedConsoleOption : int
        {
            [Description("Regular NES/Famicom/Dendy")]
            Standard=0, [Description("Nintendo Vs. System")]
            VsSystem=1, [Description("Playchoice 10")]
            Playchoice10=2, [Description("CPU that supports Decimal Mode")]
            DecimalMode=3, [Description("V.R. Technology VT01 with monochrome palette")]
            VT01Mono=4, [Description("V.R. Technology VT01 with red/cyan STN palette")]
            VT01RedCyanSTN=5, [Description("V.R. Technology VT02")]
            VT02=6, [Description("V.R. Technology VT03")]
            VT03=7, [Description("V.R. Technology VT09")]
            VT09=8, [Description("V.R. Technology VT32")]
            VT32=9, [Description("V.R. Technology VT369")]
            VT369=0xA
        }
        
        /// <summary>
        /// Derived from Platform rather than stored; it guards the header13 accessors.
        /// </summary>
        public enum SystemTypeOption : int
        {
            Standard, VsSystem, ExtendedConsole
        }
        
        /// <summary>
        /// Selects the two timing bits of header12.
        /// </summary>
        public const byte CPUPPUTIMINGMASK = 3;
        

        /// <summary>
        /// The 12-bit mapper number: the base class supplies bits 0-7 and the low nibble of header8
        /// supplies bits 8-11.
        /// </summary>
        public override int Mapper
        {
            get
            {
                return (Nibble.lower(header8) << 8) | base.Mapper;
            }
            set
            {
                
                // Rejects anything that does not fit in 12 bits.
                if (value > 4095 || value < 0)
                {
                    throw new ArgumentOutOfRangeException("Mapper", "value out of range for mapper number: " + value);
                }
                
                // Example: 0x123 stores 0x23 through the base setter and 0x1 in the low nibble of
                // header8, leaving the submapper nibble untouched.
                base.Mapper = value & 0xFF;
                
                byte b = (byte)((value >> 8) & 0x0F);
                
                header8 = (byte)((header8 & 0xF0) | b);
            }
        }
        
        /// <summary>
        /// Upper nibble of header8, returned as 0 to 15; the setter keeps the low nibble, which
        /// holds mapper bits 8-11.
        /// </summary>
        public int Submapper
        {
            get
            {
                return Nibble.upper(header8) >> 4;
            }
            set
            {
                if (value > 15 || value < 0)
                {
                    throw new ArgumentOutOfRangeException("Submapper", "value out of range for submapper number: " + value);
                }
                // Example: submapper 5 becomes 0x50, merged with the existing low nibble.
                byte t = (byte)((value & 0xF) << 4);
                header8 = (byte)((header8 & 0x0F) | t);
            }
        }

        /// <summary>
        /// The low nibble of Flags9 gives bits 8-11 of the PRG page count, so 0x1 there with 0x23
        /// from the base reads as 0x123. The value 0xF marks the exponent-multiplier size form,
        /// which is not decoded here, so the getter returns -1 and callers must check for it.
        /// </summary>
        public override int PrgRomPages
        {
            get
            {
                byte b = Nibble.lower(Flags9);
                if (b < 0xF)
                {
                    return (b << 8) | base.PrgRomPages;
                }
                // Not implemented calculation for PRG rom data size
                return -1;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("PrgRomPages", "value out of range for PRG rom pages: " + value);
                }
                // 0xEFF is the largest count whose high nibble stays below 0xF; larger counts
                // would need the exponent form.
                if (value > 0xEFF) //OVER 3839 = JUMBO ROM TERRITORY
                {
                    throw new ArgumentOutOfRangeException("can't set jumbo rom size by prg pages");
                }
                byte lsb = (byte)(value & 0xFF);
                byte msnib = (byte)((value >> 8) & 0x0F);
                base.PrgRomPages = lsb;
                // Keeps the upper nibble of Flags9, which holds the CHR page bits.
                Flags9 = (byte)(Nibble.upper(Flags9) | msnib);
            }
        }

        /// <summary>
        /// Returns the size the base class computes, except that the exponent form in the low
        /// nibble of Flags9 throws instead of being decoded.
        /// </summary>
        public override int PRGbyteCount
        {
            get
            {
                if (Nibble.lower(Flags9) == 0xF)
                {
                    throw new NotImplementedException("jumbo roms not supported");
                }
                
                return base.PRGbyteCount;
            }
            set
            {
                if (value < 0) throw new ArgumentException("invalid prg rom size");
                // 0x3BFC000 is 0xEFF pages of 16384 bytes, the largest PRG size the page form can
                // hold.
                if (value <= 0x3BFC000){ //Not implemented: jumbo roms
                    base.PRGbyteCount = value;
                } else throw new NotImplementedException("jumbo roms not supported");
            }
        }

        /// <summary>
        /// Mirrors PrgRomPages but uses the upper nibble of Flags9; 0xF there also yields -1.
        /// </summary>
        public override int ChrRomPages
        {
            get
            {
                // The upper nibble of Flags9 holds the upper bits of the CHR page count, shifted
                // down to 0..15 and then up by 8.
                int b = Nibble.upper(Flags9) >> 4;
                if (b < 0xF)
                {
                    return (b << 8) | base.ChrRomPages;
                }
                // Not implemented calculation for CHR rom data size
                return -1;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("ChrRomPages", "value out of range for CHR rom pages: " + value);
                }
                if (value > 0xEFF) //OVER. 3839 = JUMBO ROM TERRITORY
                {
                    throw new ArgumentOutOfRangeException("can't set jumbo rom size by chr pages");
                }
                byte lsb = (byte)(value & 0xFF);
                byte msnib = (byte)((value >> 8) & 0x0F);
                base.ChrRomPages = lsb;
                // Writes the high bits into the upper nibble and keeps the PRG bits in the low
                // nibble.
                Flags9 = (byte)((msnib << 4) | Nibble.lower(Flags9));
            }
        }

        public override int CHRbyteCount
        {
            get
            {
                if (Nibble.upper(Flags9) >> 4 == 0xF)
                {
                    throw new NotImplementedException("jumbo roms not supported");
                }
                
                return base.CHRbyteCount;
            }
            set
            {
                if (value < 0) throw new ArgumentException("invalid chr rom size");
                // 0x1DFE000 is 0xEFF pages of 8192 bytes, the CHR counterpart of the PRG limit.
                if (value <= 0x1DFE000)//Not implemented: jumbo roms
                {
                    base.CHRbyteCount = value;
                }
                else throw new NotImplementedException("jumbo roms not supported");
            }
        }

        /// <summary>
        /// Battery-backed PRG RAM, held as an indicator in the upper nibble of header10; for
        /// example, indicator 7 reads as 64 &lt;&lt; 7 = 8192 bytes.
        /// </summary>
        public int PrgRamWithBatteryByteCount
        {
            get
            {
                return LookupRamByteCount(Nibble.upper(header10) >> 4);
            }
            set
            {
                // Only 0, or a power of two from 128 to 64 << 15 bytes, has an indicator; anything
                // else yields -1.
                int i = LookupRamIndicator(value);
                if (i == -1)
                {
                    throw new ArgumentException(string.Format("invalid ram byte count: must be power of 2 in range of 128 to {0}", Program.RAM2MB));
                }
                byte b = Nibble.lower(header10);
                header10 = (byte)((i << 4) | b);
                // Runs after header10 is written so the sum reads the new value; IsBatteryBackup
                // becomes true when either battery-backed RAM is non-zero and false when both are
                // zero. The no-battery setters leave it alone.
                IsBatteryBackup = PrgRamWithBatteryByteCount + VRamWithBatteryByteCount > 0;
            }
        }

        /// <summary>
        /// Volatile PRG RAM in the low nibble of header10; the setter keeps the battery nibble in
        /// place.
        /// </summary>
        public int PrgRamNoBatteryByteCount
        {
            get
            {
                return LookupRamByteCount(Nibble.lower(header10));
            }
            set
            {
                int i = LookupRamIndicator(value);
                if (i == -1)
                {
                    throw new ArgumentException(string.Format("invalid ram byte count: must be power of 2 in range of 128 to {0}", Program.RAM2MB));
                }
                byte b = Nibble.upper(header10);
                header10 = (byte)(b | i);
            }
        }

        /// <summary>
        /// Battery-backed CHR RAM in the upper nibble of header11, with the same indicator scale
        /// and battery flag update as PrgRamWithBatteryByteCount.
        /// </summary>
        public int VRamWithBatteryByteCount
        {
            get
            {
                return LookupRamByteCount(Nibble.upper(header11) >> 4);
            }
            set
            {
                int i = LookupRamIndicator(value);
                if (i == -1)
                {
                    throw new ArgumentException(string.Format("invalid vram byte count: must be power of 2 in range of 128 to {0}", Program.RAM2MB));
                }
                byte b = Nibble.lower(header11);
                header11 = (byte)((i << 4) | b);
                IsBatteryBackup = PrgRamWithBatteryByteCount + VRamWithBatteryByteCount > 0;
            }
        }

        /// <summary>
        /// Volatile CHR RAM in the low nibble of header11; the setter keeps the battery nibble.
        /// </summary>
        public int VRamNoBatteryByteCount
        {
            get
            {
                return LookupRamByteCount(Nibble.lower(header11));
            }
            set
            {
                int i = LookupRamIndicator(value);
                if (i == -1)
                {
                    throw new ArgumentException(string.Format("invalid vram byte count: must be power of 2 in range of 128 to {0}", Program.RAM2MB));
                }
                byte b = Nibble.upper(header11);
                header11 = (byte)(b | i);
            }
        }

        /// <summary>
        /// Read from the low two bits of header12; the setter keeps the bits selected by the 1111
        /// 1100 mask and replaces only the timing bits.
        /// </summary>
        public CpuPpuTimingOption CpuPpuTiming
        {
            get
            {
                return (CpuPpuTimingOption)(header12 & CPUPPUTIMINGMASK);
            }
            set
            {
                byte v = (byte)value;
                if (v > 3 || v < 0)
                {
                    throw new ArgumentOutOfRangeException("CpuPpuTiming", string.Format("value out of range for cpu timing: {0}", value));
                }
                byte b = Nibble.bitsat(header12, "1111 1100");
                header12 = (byte)(b | v);
            }
        }

        /// <summary>
        /// VsUnisystem maps to VsSystem and Extended to ExtendedConsole; every other Platform value
        /// counts as Standard.
        /// </summary>
        public SystemTypeOption SystemType
        {
            get
            {
                if (Platform == PlatformOption.VsUnisystem) { return SystemTypeOption.VsSystem; }
                if (Platform == PlatformOption.Extended) { return SystemTypeOption.ExtendedConsole; }
                return SystemTypeOption.Standard;
            }
        }

        /// <summary>
        /// Both accessors throw unless SystemType is VsSystem, because the same nibble means
        /// ExtendedConsoleType on extended consoles, so Platform must be set before this value is
        /// written.
        /// </summary>
        public VsPPUOption VsPPU
        {
            get
            {
                if (SystemType != SystemTypeOption.VsSystem) { throw new Exception("platform value says this is not a Vs. System rom"); }
                return (VsPPUOption)Nibble.lower(header13);
            }
            set
            {
                if (SystemType != SystemTypeOption.VsSystem) { throw new Exception("platform value says this is not a Vs. System rom"); }
                int i = (int)value;
                if (i < 0 || i > 15)
                {
                    throw new ArgumentOutOfRangeException("VsPPU", "value out of range for Vs PPU: " + i);
                }
                if (i > 0xC)
                {
                    throw new Exception(string.Format("value {0:X2} not defined for VsPPU", i));
                }
                byte b = Nibble.upper(header13);
                header13 = (byte)(b | i);
            }
        }

        /// <summary>
        /// Upper nibble of header13; guarded like VsPPU, so it is only read or written for Vs.
        /// System roms.
        /// </summary>
        public VsModeOption VsMode
        {
            get
            {
                if (SystemType != SystemTypeOption.VsSystem) { throw new Exception("platform value says this is not a Vs. System rom"); }
                return (VsModeOption)(Nibble.upper(header13) >> 4);
            }
            set
            {
                if (SystemType != SystemTypeOption.VsSystem) { throw new Exception("platform value says this is not a Vs. System rom"); }
                int i = (int)value;
                if (i < 0 || i > 15)
                {
                    throw new ArgumentOutOfRangeException("VsMode", "value out of range for Vs Mode: " + i);
                }
                if (i > 6)
                {
                    throw new ArgumentException(string.Format("value {0} not defined for VsMode", i));
                }
                byte b = Nibble.lower((int)value);
                // Keeps the PPU nibble below and writes the mode into the upper nibble.
                header13 = (byte)(Nibble.lower(header13) | (b << 4));
            }
        }

        /// <summary>
        /// Low nibble of header13 read as a console type; it throws unless Platform is Extended, so
        /// a Vs. PPU value is never reinterpreted as a console.
        /// </summary>
        public ExtendedConsoleOption ExtendedConsoleType
        {
            get
            {
                if (SystemType != SystemTypeOption.ExtendedConsole) { throw new Exception("platform value says this is not an extended console rom"); }
                return (ExtendedConsoleOption)Nibble.lower(header13);
            }
            set
            {
                if (SystemType != SystemTypeOption.ExtendedConsole) { throw new Exception("platform value says this is not an extended console rom"); }
                int i = (int)value;
                if (i < 0 || i > 15)
                {
                    throw new ArgumentOutOfRangeException("ExtendedConsoleType", string.Format("value out of range for extended console: {0:X2}", i));
                }
                if (i > 0xA)
                {
                    throw new Exception(string.Format("value {0:X2} not defined for ExtendedConsoleType", i));
                }
                byte b = Nibble.upper(header13);
                header13 = (byte)(b | i);
            }
        }

        /// <summary>
        /// Low two bits of header14, 0 to 3; the setter keeps the other bits.
        /// </summary>
        public int MiscRomCount
        {
            get
            {
                return header14 & 0x03;
            }
            set
            {
                if (value > 3 || value < 0)
                {
                    throw new ArgumentOutOfRangeException("MiscRomCount", string.Format("value {0:X2} is invalid for MiscRomCount", value));
                }
                byte v = (byte)value;
                byte b = Nibble.bitsexcept(header14, 0x03);
                header14 = (byte)(b | v);
            }
        }

        /// <summary>
        /// Total PRG RAM, the sum of the volatile and battery-backed sizes. The setter always
        /// throws because one total cannot be split between the two nibbles, so the two properties
        /// must be set separately.
        /// </summary>
        public override int PrgRamByteCount
        {
            get
            {
                return this.PrgRamNoBatteryByteCount + this.PrgRamWithBatteryByteCount;
            }
            set
            {
                throw new NotImplementedException("use separate battery/no battery values to indicate prg ram");
            }
        }

        /// <summary>
        /// Total CHR RAM from the two header11 nibbles; read-only.
        /// </summary>
        public int VRamByteCount
        {
            get
            {
                return this.VRamNoBatteryByteCount + this.VRamWithBatteryByteCount;
            }
        }
        
        /// <summary>
        /// Low six bits of header15; the setter casts to byte before the 0 to 63 check and keeps
        /// the upper two bits.
        /// </summary>
        public ExpansionDevices ExpansionDevice
        {
            get
            {
                return (ExpansionDevices)(header15 & 0x3F);
            }
            set
            {
                int v = (byte)value;
                if (v > 63 || v < 0)
                {
                    throw new ArgumentOutOfRangeException("ExpansionDevice", string.Format("value {0:X2} is invalid for ExpansionDevice", v));
                }
                byte b = Nibble.bitsexcept(header15, 0x3F);
                header15 = (byte)(b | v);
            }
        }

        /// <summary>
        /// With no buffer, the base builds a blank header and Version is set to mark it as NES 2.0;
        /// with a buffer, the version stays as the base read it.
        /// </summary>
        public iNESHeader20(byte[] buffer = null) : base(buffer)
        {
            if (buffer == null)
            {
                Version = VERSION20;
            }
        }
        
        /// <summary>
        /// Turns a 4-bit indicator into a byte count: 0 means no RAM, otherwise the result is 64
        /// &lt;&lt; indicator, so 1 gives 128 and 15 gives 2097152. Values outside 0 to 15 throw.
        /// </summary>
        public static int LookupRamByteCount(int indicator)
        {
            if (indicator == 0)
            {
                return 0;
            }
            if (indicator < 0 || indicator > 15)
            {
                throw new ArgumentOutOfRangeException("indicator");
            }
            
            return 64 << indicator;
        }

        /// <summary>
        /// Inverse of LookupRamByteCount: scans indicators 1 to 15 for an exact match and returns
        /// -1 when none matches, which the RAM setters turn into an ArgumentException.
        /// </summary>
        public static int LookupRamIndicator(int byteCount)
        {
            if (byteCount == 0)
            {
                return 0;
            }
            for (int i = 1; i <= 15; i++)
            {
                if ((64 << i) == byteCount)
                {
                    return i;
                }
            }
            return -1;
        }
        
        
        public override string Report()
        {
            return base.Report();
        }

        /// <summary>
        /// Lists the NES 2.0 fields: timing, then either the Vs. PPU and mode or the console type,
        /// as chosen by Platform, then the expansion device. Checking Platform first keeps the
        /// guarded getters from throwing. The last line has no trailing newline.
        /// </summary>
        internal override string ExtendedBytesReport()
        {
            var sb = new StringBuilder();

            sb.AppendLine(string.Format("   timing: {0}", Program.GetDescription(CpuPpuTiming)));
            if (Platform == PlatformOption.VsUnisystem)
            {
                sb.AppendLine(string.Format("  Vs. PPU: {0}", Program.GetDescription(VsPPU)));
                sb.AppendLine(string.Format(" Vs. Mode: {0}", Program.GetDescription(VsMode)));
            }
            else if (Platform == PlatformOption.Extended)
            {
                sb.AppendLine(string.Format("  console: {0}", Program.GetDescription(ExtendedConsoleType)));
            }
            sb.Append(string.Format("expansion: {0}", Program.GetDescription(ExpansionDevice)));

            return sb.ToString();
        }
    }
}
