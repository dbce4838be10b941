/*
 * Checks that header properties land in the right bits of the 16 header bytes for iNES 1.0 and NES
 * 2.0, and that NES 2.0 refuses values its fields cannot encode. Each test sets properties and
 * then either converts the header to bytes and compares them, or reads the bytes back through the
 * byte-array constructor.
 */
using System;
using System.Linq;
using famiROM;
using Xunit;

namespace RomTools.Tests
{
    /// <summary>
    /// The header bit fields of both versions, which opening and saving rest on.
    /// </summary>
    public class HeaderTests
    {
        [Fact]
        public void INes10FieldsSitInTheirBits()
        {
            var header = new iNESHeader10();
            header.Mapper = 74;
            header.Mirroring = iNESHeader.MirroringOption.FourScreen;
            header.IsTrained = true;
            header.Platform = iNESHeader.PlatformOption.Playchoice10;
            header.PrgRamByteCount = 16384;
            header.Flags9TvSystem = iNESHeader10.Flags9TvSystemType.PAL;
            header.Flags10TvSystem = iNESHeader10.Flags10TvSystemType.PAL;
            header.Flags10HasBusConflicts = true;
            header.Flags10SRAMat6000notPresent = true;

            byte[] raw = header;
            // Mapper 74 is 0x4A. Its low nibble A goes to the top of byte 6 with four-screen
            // (0x08) and trainer (0x04), giving 0xAC; its high nibble 4 goes to the top of byte 7
            // with PlayChoice (0x02), giving 0x42. 16384 bytes of RAM is 2 units, and byte 10 is
            // PAL 2 plus no SRAM 0x10 plus bus conflicts 0x20, which is 0x32.
            Assert.Equal(new byte[] { 0xAC, 0x42, 2, 1, 0x32 }, new[] { raw[6], raw[7], raw[8], raw[9], raw[10] });
            Assert.Equal("1.0", header.Version);

            header.Mirroring = iNESHeader.MirroringOption.Horizontal;
            // The array is expected to be the header's own storage: writing 3 into byte 10 reads
            // back as DUAL.
            raw[10] = 3;
            Assert.Equal(iNESHeader.MirroringOption.Horizontal, header.Mirroring);
            Assert.Equal(iNESHeader10.Flags10TvSystemType.DUAL, header.Flags10TvSystem);
            Assert.Throws<ArgumentOutOfRangeException>(() => header.PrgRamByteCount = 10000);
            Assert.Throws<ArgumentException>(() => header.PRGbyteCount = 20000);
        }

        [Fact]
        public void Nes20FieldsSitInTheirNibbles()
        {
            var header = new iNESHeader20();
            header.Mapper = 0x1A3;
            header.Submapper = 5;
            header.PrgRomPages = 0x210;
            header.ChrRomPages = 0x105;
            header.PrgRamWithBatteryByteCount = 8192;
            header.PrgRamNoBatteryByteCount = 128;
            header.VRamNoBatteryByteCount = 2097152;
            header.CpuPpuTiming = iNESHeader20.CpuPpuTimingOption.Dendy;
            header.Platform = iNESHeader.PlatformOption.VsUnisystem;
            header.VsPPU = iNESHeader20.VsPPUOption.RC2C05_05;
            header.VsMode = iNESHeader20.VsModeOption.RaidOnBungelingBay;
            header.MiscRomCount = 3;
            header.ExpansionDevice = iNESHeader20.ExpansionDevices.SNESMouse;

            byte[] raw = header;
            // PRG pages 0x210 and CHR pages 0x105 split into low bytes 0x10 and 0x05, with their
            // high nibbles together in byte 9 as 0x12. Byte 10's 0x71 holds shifts 7 and 1, for 64
            // << 7 = 8192 and 64 << 1 = 128. Byte 11's 0x0F is 64 << 15, which is 2 MB. Mapper
            // 0x1A3 gives byte 6 its 3, byte 7 its A and byte 8 its 1.
            Assert.Equal(new byte[] { 0x10, 0x05, 0x32, 0xA9, 0x51, 0x12, 0x71, 0x0F, 3, 0x6C, 3, 0x29 }, raw.Skip(4));

            var read = new iNESHeader20(raw);
            Assert.Equal(0x1A3, read.Mapper);
            Assert.Equal(5, read.Submapper);
            Assert.Equal(0x210, read.PrgRomPages);
            Assert.Equal(0x105, read.ChrRomPages);
            Assert.Equal(0x105 * 8192, read.CHRbyteCount);
            Assert.Equal(8192 + 128, read.PrgRamByteCount);
            Assert.Equal(2097152, read.VRamByteCount);
            Assert.True(read.IsBatteryBackup);
            Assert.Equal(iNESHeader20.VsPPUOption.RC2C05_05, read.VsPPU);
            Assert.Equal(iNESHeader20.VsModeOption.RaidOnBungelingBay, read.VsMode);
        }

        [Fact]
        public void Nes20RefusesWhatItsFieldsCannotHold()
        {
            var header = new iNESHeader20();

            var e = Assert.Throws<ArgumentException>(() => header.PrgRamWithBatteryByteCount = 1000);
            Assert.Contains("128 to 2097152", e.Message);
            Assert.Throws<Exception>(() => header.VsPPU);
            header.Platform = iNESHeader.PlatformOption.VsUnisystem;
            Assert.Throws<Exception>(() => header.ExtendedConsoleType);
            // 0xF00 pages would need F in the high nibble, and the setter is expected to refuse
            // it.
            Assert.Throws<ArgumentOutOfRangeException>(() => header.ChrRomPages = 0xF00);
        }
    }
}
