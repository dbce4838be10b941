/*
 * Exercises the ROM library without the window: reports, board guesses, splitting into EPROM
 * images, the internal header and the checksum helpers. Each test writes its images into its own
 * folder, and Dispose deletes that folder along with the split outputs. Chip picks an EPROM by its
 * extended label, and Output reads back a file that a split wrote into the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using famiROM;
using Xunit;

namespace RomTools.Tests
{
    /// <summary>
    /// The public calls beside the window: report, board guess, split, internal header and sums.
    /// </summary>
    public class LibraryTests : IDisposable
    {
        readonly string dir = TestRoms.NewFolder();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        static Eprom Chip(string label)
        {
            // Single throws if no chip, or more than one, has the label.
            return Eprom.GetList(true).Single(e => e.ExtendedLabel == label);
        }

        byte[] Output(string name)
        {
            return File.ReadAllBytes(Path.Combine(dir, name));
        }

        [Fact]
        public void ReportsAnINes10File()
        {
            var title = new byte[127];
            Encoding.ASCII.GetBytes("Hello").CopyTo(title, 0);
            // Flags 6 of 0x12 gives mapper 1 with battery, and flags 8 of 1 gives one 8 KB RAM
            // unit. With no CHR, the title follows the PRG directly.
            var path = TestRoms.Write(dir, "report.nes", TestRoms.Header(1, 0, 0x12, 0, 1), TestRoms.Pattern(16384, 3), title);

            var report = TestRoms.Load(path).Report();

            Assert.StartsWith("report.nes" + Environment.NewLine + "iNES ver.: 1.0", report);
            Assert.Contains("  prg ram: 8KB (1 units)", report);
            Assert.Contains("boards: (MMC1 [NES-SNROM, NES-SOROM, NES-SUROM, NES-SXROM])", report);
            // The title line begins with a bare \n, not Environment.NewLine.
            Assert.Contains("embedded title:\nHello" + Environment.NewLine, report);
            // The values another tool (zlib's crc32) gives for the same bytes.
            Assert.Contains("prg: 52E7BA22", report);
            Assert.Contains("data: EBA4B0FB", report);
            Assert.Contains("file: A07C2122", report);
            Assert.DoesNotContain("chr: ", report);
        }

        [Fact]
        public void ReportsNes20Fields()
        {
            // Byte 10 of 0x77 is 64 << 7 = 8192 bytes both with and without battery, 16 KB in all.
            // Byte 13 of 0x12 is PPU 2 and mode 1. Expansion 0x2E = 46 has no name, so the report
            // shows the number.
            var vs = TestRoms.Write(dir, "vs.nes", TestRoms.Header(1, 1, 0, 0x09, 0, 0, 0x77, 0, 1, 0x12, 0, 0x2E),
                TestRoms.Pattern(16384, 3), TestRoms.Pattern(8192, 5));
            // Flags 7 of 0x0B marks the extended console type, whose number 6 sits in byte 13, and
            // byte 12 of 3 is Dendy timing.
            var extended = TestRoms.Write(dir, "vt.nes", TestRoms.Header(1, 1, 0, 0x0B, 0, 0, 0, 0, 3, 0x06, 0, 0x08),
                TestRoms.Pattern(16384, 3), TestRoms.Pattern(8192, 5));

            var report = TestRoms.Load(vs).Report();
            Assert.Contains("  prg ram: 16KB (8KB save, 8KB work)", report);
            Assert.Contains("   timing: PAL", report);
            Assert.Contains("  Vs. PPU: RP2C04_0001", report);
            Assert.Contains(" Vs. Mode: Vs. Unisystem (RBI Baseball protection)", report);
            Assert.Contains("expansion: 46", report);
            Assert.Contains("boards: (version not supported for guessing)", report);

            report = TestRoms.Load(extended).Report();
            Assert.Contains("   timing: Dendy", report);
            Assert.Contains("  console: V.R. Technology VT02", report);
            Assert.Contains("expansion: Zapper", report);
        }

        [Fact]
        public void ReportWarnsOfForeignHeaderBytes()
        {
            var path = TestRoms.Write(dir, "dirty.nes", TestRoms.Header(1, 1, 0, 0, 0, 0, 0, 0, 0x55), TestRoms.Pattern(24576, 3));
            var report = TestRoms.Load(path).Report();
            // Byte 12 holds 0x55, and bytes 11 to 15 are printed with 0x and no padding.
            Assert.Contains("*** warning ***" + Environment.NewLine + "data in bytes 11-15, potential problems " + Environment.NewLine + "0x0 0x55 0x0 0x0 0x0", report);

            // Bytes 7 to 15 hold the text the warning names, and the header alone is enough for
            // this check.
            var diskDude = TestRoms.Header(1, 1, 0, 0x44, 0x69, 0x73, 0x6B, 0x44, 0x75, 0x64, 0x65, 0x21);
            Assert.Contains("*** warning ***" + Environment.NewLine + "DiskDude! found in header", new iNESHeader10(diskDude).Report());
        }

        /// <summary>
        /// Mapper 1 with 128 KB PRG and no CHR lists only CHR RAM boards, and setting the battery
        /// drops SGROM, which takes none. The MMC3 case, with 2 RAM units, lists no board and
        /// leaves only the mapper name. Mapper 200 has no name in LookupMapper, so the result is
        /// empty.
        /// </summary>
        [Theory]
        [InlineData(1, 128, 0, true, 0, "MMC1 [NES-SNROM, NES-SOROM, NES-SUROM, NES-SXROM]")]
        [InlineData(1, 128, 0, false, 0, "MMC1 [NES-SGROM, NES-SNROM, NES-SOROM, NES-SUROM, NES-SXROM]")]
        [InlineData(1, 256, 128, true, 0, "MMC1 [NES-SKROM]")]
        [InlineData(4, 512, 256, false, 2, "MMC3")]
        [InlineData(0, 64, 8, false, 0, "NROM")]
        [InlineData(200, 32, 8, false, 0, "")]
        public void GuessesBoardsThatFitSizesAndBattery(int mapper, int prgKB, int chrKB, bool battery, int ramUnits, string boards)
        {
            var rom = new iNES("1.0");
            rom.Header.Mapper = mapper;
            rom.Header.PRGbyteCount = prgKB * 1024;
            rom.Header.CHRbyteCount = chrKB * 1024;
            rom.Header.IsBatteryBackup = battery;
            ((iNESHeader10)rom.Header).PRGRamUnits = ramUnits;

            Assert.Equal(boards, rom.GuessBoard());
        }

        [Fact]
        public void SplitsIntoRepeatedChipsWithExtras()
        {
            var prg = TestRoms.Pattern(32768, 3);
            var chr = TestRoms.Pattern(8192, 5);
            // Flags 6 of 0x04 marks the trainer, which sits between the header and the PRG. The
            // 128 bytes after the CHR are the title.
            var path = TestRoms.Write(dir, "cart.nes", TestRoms.Header(2, 1, 0x04), TestRoms.Pattern(512, 7), prg, chr, TestRoms.Pattern(128, 9));

            Assert.True(TestRoms.Load(path).Split(Chip("27C010 (128K)"), Chip("2764 (8K)"), true));

            // 32 KB on a 128 KB chip is repeated four times, hence x4. The 8 KB CHR fills the 2764
            // exactly and gets no count.
            Assert.Equal(Enumerable.Repeat(prg, 4).SelectMany(p => p), Output("cart_prg_27C010_x4.bin"));
            Assert.Equal(chr, Output("cart_chr_2764.bin"));
            Assert.Equal(TestRoms.Pattern(512, 7), Output("cart_ffe.bin"));
            Assert.Equal(TestRoms.Pattern(128, 9), Output("cart_title.bin"));
        }

        [Fact]
        public void SplitDividesLargerImagesAndRepeatsAShortLastPart()
        {
            var prg = TestRoms.Pattern(49152, 3);
            var path = TestRoms.Write(dir, "big.nes", TestRoms.Header(3, 0), prg);

            TestRoms.Load(path).Split(Chip("27C256 (32K)"), null, false);

            Assert.Equal(prg.Take(32768), Output("big_prg_27C256_1_of_2.bin"));
            // 48 KB on a 32 KB chip divides into 32 KB and 16 KB, and the short last part is
            // repeated to fill its chip, hence x2.
            Assert.Equal(prg.Skip(32768).Concat(prg.Skip(32768)), Output("big_prg_27C256_2_of_2_x2.bin"));
            // With no CHR chip and extras off, only the two PRG parts are added next to the source
            // file.
            Assert.Equal(new[] { "big.nes", "big_prg_27C256_1_of_2.bin", "big_prg_27C256_2_of_2_x2.bin" },
                Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void SplitSwapsTheWholeChipImage()
        {
            var prg = TestRoms.Pattern(262144, 3);
            var path = TestRoms.Write(dir, "swap.nes", TestRoms.Header(16, 0), prg);
            int multiples;

            TestRoms.Load(path).Split(Chip("27C080 (1M) swap"), null);

            // 256 KB is repeated four times into 1 MB, and then the whole result is swapped at
            // once, not each copy.
            Assert.Equal(BinTools.Swap(ROM.RepeatToLength(prg, 1048576, out multiples)), Output("swap_prg_27C080_x4_s.bin"));
        }

        [Fact]
        public void SplitNamesMiscRomsByBoard()
        {
            var pc10 = TestRoms.Write(dir, "pc.nes", TestRoms.Header(1, 1, 0, 0x02), TestRoms.Pattern(16384, 3),
                TestRoms.Pattern(8192, 5), TestRoms.Pattern(8192, 7), TestRoms.Pattern(32, 9));
            // Flags 6 of 0x60, flags 7 of 0x58 and byte 8 of 0x10 give NES 2.0 mapper 86 with
            // submapper 1, whose 300-byte misc rom is written out as speech.
            var speech = TestRoms.Write(dir, "talk.nes", TestRoms.Header(1, 1, 0x60, 0x58, 0x10), TestRoms.Pattern(16384, 3),
                TestRoms.Pattern(8192, 5), TestRoms.Pattern(300, 11));

            TestRoms.Load(pc10).Split(Chip("27C128 (16K)"), Chip("2764 (8K)"));
            TestRoms.Load(speech).Split(Chip("27C128 (16K)"), Chip("2764 (8K)"));

            Assert.Equal(TestRoms.Pattern(8192, 7), Output("pc_pc10_inst.bin"));
            // The 32 bytes after the 8 KB INST ROM split into 16 bytes of data and 16 of counter
            // out.
            Assert.Equal(TestRoms.Pattern(16, 9), Output("pc_pc10_data.bin"));
            Assert.Equal(TestRoms.Pattern(32, 9).Skip(16), Output("pc_pc10_counterout.bin"));
            Assert.Equal(TestRoms.Pattern(300, 11), Output("talk_speech.bin"));
        }

        /// <summary>
        /// PRG whose last 32 bytes are an internal header: title "  GAME" right-aligned, PRG sum
        /// 0x1234, CHR sum 0x5678, sizes 0x43, mapper 1, title length 3 (4 characters), maker 9.
        /// </summary>
        static byte[] PrgWithInternalHeader(int length)
        {
            var prg = TestRoms.Pattern(length, 3);
            // These are 26 bytes: 16 title bytes, then PRG sum 0x1234, CHR sum 0x5678, sizes 0x43
            // and the rest. Copied to length - 32, they leave the last 6 of the 32 bytes as
            // pattern.
            var header = Encoding.ASCII.GetBytes("            GAME").Concat(new byte[] { 0x12, 0x34, 0x56, 0x78, 0x43, 0x01, 0, 3, 9, 0x17 }).ToArray();
            header.CopyTo(prg, length - 32);
            return prg;
        }

        [Fact]
        public void ReadsTheInternalHeader()
        {
            var path = TestRoms.Write(dir, "inner.nes", TestRoms.Header(2, 0), PrgWithInternalHeader(32768));
            var rom = TestRoms.Load(path);

            var report = rom.Internal.Report();
            Assert.Contains("title: GAME", report);
            Assert.Contains("prg chksum: 1234", report);
            Assert.Contains("chr chksum: 5678", report);
            // The sizes byte 0x43 splits into PRG 4 and CHR 3.
            Assert.Contains("prg: 04" + Environment.NewLine + "chr: 03", report);
            Assert.Contains("header checksum: 17" + Environment.NewLine + "calc header checksum: E2", report);
            Assert.StartsWith("20 20 20 20 20 20 20 20 20 20 20 20 47 41 4D 45              GAME" + Environment.NewLine + "12 34 56 78 43 01", rom.Internal.Print());
            Assert.Contains("full (32): ", rom.Internal.PrgChecksumReport(rom.PRGrom));
        }

        static string Sum(byte[] prg, int last)
        {
            // The internal header starts at last - 32, so its stored PRG checksum sits at last -
            // 16 and last - 15. Those two bytes are left out of the sum, which is taken mod 65536
            // and printed as four hex digits.
            var bank = prg.Skip(prg.Length - last).ToArray();
            return string.Format("{0:X4}", (bank.Sum(b => b) - bank[last - 16] - bank[last - 15]) % 65536);
        }

        [Fact]
        public void ChecksumsTheFullPrgAndItsLastBanks()
        {
            var prg = PrgWithInternalHeader(65536);
            var small = PrgWithInternalHeader(16384);
            var header = new InternalHeader(prg);

            Assert.Equal(string.Format("full (64): {0}\n32K: {1}\nlast 16: {2}\n", Sum(prg, 65536), Sum(prg, 32768), Sum(prg, 16384)),
                header.PrgChecksumReport(prg));
            // A 16 KB PRG has no 32 KB bank, and the 32K and last 16 lines are expected to equal
            // the full sum.
            Assert.Equal(string.Format("full (16): {0}\n32K: {0}\nlast 16: {0}\n", Sum(small, 16384)), new InternalHeader(small).PrgChecksumReport(small));
        }

        [Fact]
        public void SumsCrcsAndSwapsBinaries()
        {
            var check = Encoding.ASCII.GetBytes("123456789");
            Assert.Equal("CBF43926", BinTools.CRC32(check));
            Assert.Equal("CBF43926", Crc32.ToString(check));
            // Empty input leaves the start value 0xFFFFFFFF, whose complement is 0.
            Assert.Equal("00000000", Crc32.ToString(new byte[0]));
            Assert.Equal("0006", BinTools.Sum(new byte[] { 1, 2, 3 }));
            // 0x10001 ones sum to 65537, which wraps to 1.
            Assert.Equal("0001", BinTools.Sum(Enumerable.Repeat((byte)1, 0x10001).ToArray()));

            var blocks = Enumerable.Range(0, 16).SelectMany(b => Enumerable.Repeat((byte)b, 0x10000)).ToArray();
            var swapped = BinTools.Swap(blocks);
            // Output block k takes input block (k mod 4) * 4 + k / 4, a 4 by 4 transpose of the
            // sixteen 64 KB blocks, so block 1 comes from input block 4 and block 4 from input
            // block 1.
            Assert.Equal(new byte[] { 0, 4, 8, 12, 1, 5, 9, 13, 2, 6, 10, 14, 3, 7, 11, 15 }, Enumerable.Range(0, 16).Select(b => swapped[b * 0x10000]));
            Assert.Equal("invalid size for swap", Assert.Throws<Exception>(() => BinTools.Swap(new byte[0x80000])).Message);
        }
    }
}
