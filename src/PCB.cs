/*
 * Holds a fixed table of cartridge boards, each with its iNES mapper number, whether it takes a
 * battery, and the PRG ROM, CHR ROM, CHR RAM and PRG RAM sizes it allows, all in KB. GetAll builds
 * a new list on every call, so a caller can change what it gets without affecting later calls.
 * LookupMapper turns a mapper number into its common name and gives an empty string for any number
 * outside its switch, so a caller can tell a named mapper from an unnamed one.
 */
using System.Collections.Generic;

namespace famiROM
{
    /// <summary>
    /// A cartridge board and the sizes it takes, in KB.
    /// </summary>
    public class PCB
    {
        public string Board { get; set; }
        public int iNESMapper { get; set; }
        /// <summary>
        /// Stays false unless an entry in GetAll sets it, so a board takes a battery only where its
        /// entry says so.
        /// </summary>
        public bool AllowsBattery { get; set; }
        /// <summary>
        /// Each size array lists alternatives, not parts to be added up: SGROM's PRGRom of { 128,
        /// 256 } means one 128 KB or one 256 KB chip.
        /// </summary>
        public int[] PRGRom { get; set; }
        public int[] CHRRom { get; set; }
        public int[] CHRRam { get; set; }
        public int[] PRGRam { get; set; }

        /// <summary>
        /// Every size array starts empty. A board whose initializer leaves out, say, CHRRom then
        /// has a zero-length array rather than null, so a loop or Contains over any of the four
        /// needs no null check.
        /// </summary>
        public PCB()
        {
            PRGRom = new int[0];
            CHRRom = new int[0];
            CHRRam = new int[0];
            PRGRam = new int[0];
        }

        public static List<PCB> GetAll()
        {
            var l = new List<PCB>();
            // The two NROM entries differ only in PRG size, 16 KB against 32 KB. Both take one 8
            // KB CHR ROM and no RAM.
            l.Add(new PCB { Board = "NES-NROM-128", iNESMapper = 0, PRGRom = new[] { 16 }, CHRRom = new[] { 8 } });
            l.Add(new PCB { Board = "NES-NROM-256", iNESMapper = 0, PRGRom = new[] { 32 }, CHRRom = new[] { 8 } });
            l.Add(new PCB { Board = "NES-SAROM", iNESMapper = 1, PRGRom = new[] { 64 }, CHRRom = new[] { 16, 32, 64 }, PRGRam = new[] { 8 }, AllowsBattery = true });
            l.Add(new PCB { Board = "NES-SBROM", iNESMapper = 1, PRGRom = new[] { 64 }, CHRRom = new[] { 16, 32, 64 } });
            l.Add(new PCB { Board = "NES-SCROM", iNESMapper = 1, PRGRom = new[] { 64 }, CHRRom = new[] { 128 } });
            l.Add(new PCB { Board = "NES-SEROM", iNESMapper = 1, PRGRom = new[] { 32 }, CHRRom = new[] { 16, 32, 64 } });
            // A board with CHR RAM sets CHRRam and leaves CHRRom empty, so SGROM lists no CHR ROM
            // size at all.
            l.Add(new PCB { Board = "NES-SGROM", iNESMapper = 1, PRGRom = new[] { 128, 256 }, CHRRam = new[] { 8 } });
            l.Add(new PCB { Board = "NES-SKROM", iNESMapper = 1, PRGRom = new[] { 128, 256 }, CHRRom = new[] { 128 }, PRGRam = new[] { 8 }, AllowsBattery = true });
            l.Add(new PCB { Board = "NES-SLROM", iNESMapper = 1, PRGRom = new[] { 128, 256 }, CHRRom = new[] { 128 } });
            l.Add(new PCB { Board = "NES-SNROM", iNESMapper = 1, PRGRom = new[] { 128, 256 }, CHRRam = new[] { 8 }, PRGRam = new[] { 8 }, AllowsBattery = true });
            l.Add(new PCB { Board = "NES-SOROM", iNESMapper = 1, PRGRom = new[] { 128, 256 }, CHRRam = new[] { 8 }, PRGRam = new[] { 16 }, AllowsBattery = true });
            l.Add(new PCB { Board = "NES-SUROM", iNESMapper = 1, PRGRom = new[] { 512 }, CHRRam = new[] { 8 }, PRGRam = new[] { 8 }, AllowsBattery = true });
            l.Add(new PCB { Board = "NES-SXROM", iNESMapper = 1, PRGRom = new[] { 128, 256, 512 }, CHRRam = new[] { 8 }, PRGRam = new[] { 32 }, AllowsBattery = true });
            l.Add(new PCB { Board = "NES-UNROM", iNESMapper = 2, PRGRom = new[] { 128 }, CHRRam = new[] { 8 } });
            l.Add(new PCB { Board = "NES-UOROM", iNESMapper = 2, PRGRom = new[] { 256 }, CHRRam = new[] { 8 } });
            l.Add(new PCB { Board = "NES-CNROM", iNESMapper = 3, PRGRom = new[] { 16, 32 }, CHRRom = new[] { 16, 32 } });
            l.Add(new PCB { Board = "NES-TBROM", iNESMapper = 4, PRGRom = new[] { 64 }, CHRRom = new[] { 16, 32, 64 } });
            l.Add(new PCB { Board = "NES-TEROM", iNESMapper = 4, PRGRom = new[] { 32 }, CHRRom = new[] { 16, 32, 64 } });
            l.Add(new PCB { Board = "NES-TFROM", iNESMapper = 4, PRGRom = new[] { 128, 256, 512 }, CHRRom = new[] { 16, 32, 64 } });
            l.Add(new PCB { Board = "NES-TGROM", iNESMapper = 4, PRGRom = new[] { 128, 256, 512 }, CHRRam = new[] { 8 } });
            l.Add(new PCB { Board = "NES-TKROM", iNESMapper = 4, PRGRom = new[] { 128, 256, 512 }, CHRRom = new[] { 128, 256 }, PRGRam = new[] { 8 }, AllowsBattery = true });
            l.Add(new PCB { Board = "NES-TLROM", iNESMapper = 4, PRGRom = new[] { 128, 256, 512 }, CHRRom = new[] { 128, 256 } });
            l.Add(new PCB { Board = "NES-TNROM", iNESMapper = 4, PRGRom = new[] { 128, 256, 512 }, CHRRam = new[] { 8 }, PRGRam = new[] { 8 }, AllowsBattery = true });
            l.Add(new PCB { Board = "NES-TSROM", iNESMapper = 4, PRGRom = new[] { 128, 256, 512 }, CHRRom = new[] { 128, 256 }, PRGRam = new[] { 8 } });
            l.Add(new PCB { Board = "NES-AN1ROM", iNESMapper = 7, PRGRom = new[] { 64 }, CHRRam = new[] { 8 } });
            l.Add(new PCB { Board = "NES-ANROM", iNESMapper = 7, PRGRom = new[] { 128 }, CHRRam = new[] { 8 } });
            l.Add(new PCB { Board = "NES-AOROM", iNESMapper = 7, PRGRom = new[] { 128, 256 }, CHRRam = new[] { 8 } });

            return l;
        }

        /// <summary>
        /// The mapper's common name, empty for a number not known here.
        /// </summary>
        public static string LookupMapper(int mapper)
        {
            // Names more mappers than GetAll has boards for: 5, 9, 10, 13, 34 and 66 get a name
            // here but have no board entry.
            switch (mapper)
            {
                case 0: return "NROM";
                case 1: return "MMC1";
                case 2: return "UxROM";
                case 3: return "CNROM";
                case 4: return "MMC3";
                case 5: return "MMC5";
                case 7: return "AxROM";
                case 9: return "MMC2";
                case 10: return "MMC4";
                case 13: return "CPROM";
                case 34: return "BNROM";
                case 66: return "GxROM";
                // Gives an empty string, not null; LibraryTests expects this result for mapper
                // 200.
                default: return string.Empty;
            }
        }
    }
}
