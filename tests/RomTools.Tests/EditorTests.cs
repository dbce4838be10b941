/*
 * Drives the editor window through the Editor helper and checks opening, starting a new file,
 * saving and manual header editing, either by reading controls by name or by reading the saved
 * file back. Each test gets its own editor and its own folder, and Dispose closes the editor and
 * deletes the folder with everything written into it. Ines10 and Nes20 write sample images whose
 * header bytes give most fields a value other than the default, so a field that is not read shows
 * up as a failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using famiROM;
using Xunit;

namespace RomTools.Tests
{
    /// <summary>
    /// The jobs of the editor window, run through Edit2 as the program starts it.
    /// </summary>
    public class EditorTests : IDisposable
    {
        readonly Editor editor = new Editor();
        readonly string dir = TestRoms.NewFolder();

        public void Dispose()
        {
            editor.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// iNES 1.0: mapper 1, vertical, battery, trainer, 128 KB PRG, 16 KB CHR, 8 KB RAM, PAL,
        /// flags 10 PAL with bus conflicts, and a 127-byte title.
        /// </summary>
        string Ines10()
        {
            // The title is 127 bytes, so the file ends with it. OpensAnINes10File still expects it
            // to be found, while SavesBinariesAndOpensThemAgain uses a full 128 bytes.
            var title = new byte[127];
            "One".Select(c => (byte)c).ToArray().CopyTo(title, 0);
            // After the identifier, the header bytes are: 8 PRG units of 16 KB (128 KB) and 2 CHR
            // units of 8 KB (16 KB). Flags 6 is 0x17: mapper 1 in the high nibble, with vertical
            // mirroring, battery and trainer in bits 0 to 2. Then come one 8 KB RAM unit, flags 9
            // of 1 for PAL, and flags 10 of 0x22, which is PAL in bits 0-1 plus bus conflicts in
            // bit 5. Because the trainer flag is set, the 512-byte trainer comes straight after
            // the header.
            return TestRoms.Write(dir, "one.nes", TestRoms.Header(8, 2, 0x17, 0, 1, 1, 0x22), TestRoms.Pattern(512, 1),
                TestRoms.Pattern(128 * 1024, 3), TestRoms.Pattern(16 * 1024, 5), title);
        }

        /// <summary>
        /// NES 2.0 Vs. System: mapper 355 submapper 2, 8 KB work RAM, 8 KB battery VRAM,
        /// multi-region, Vs. PPU 5 and mode 3, a Zapper, and 4 bytes of misc rom.
        /// </summary>
        string Nes20()
        {
            // Flags 7 of 0x69 holds mapper bits 4-7 as 6, the NES 2.0 mark 10 in bits 2-3, and Vs.
            // System in bits 0-1. Byte 8 of 0x21 adds mapper bits 8-11 as 1 and submapper 2,
            // giving mapper 0x163 = 355. Byte 10 of 0x07 is a shift count: 64 << 7 = 8192 bytes of
            // work RAM and none with battery; byte 11 of 0x70 gives 8192 bytes of battery VRAM the
            // same way. Byte 13 of 0x35 is Vs. PPU 5 and mode 3, byte 14 counts one misc rom, and
            // byte 15 of 0x08 is the Zapper.
            return TestRoms.Write(dir, "two.nes", TestRoms.Header(2, 1, 0x30, 0x69, 0x21, 0, 0x07, 0x70, 2, 0x35, 1, 0x08),
                TestRoms.Pattern(32 * 1024, 3), TestRoms.Pattern(8 * 1024, 5), new byte[] { 1, 2, 3, 4 });
        }

        [Fact]
        public void StartsAsANewFile()
        {
            Assert.Equal("1.0", editor.Get<ComboBox>("formatCombo").SelectedItem);
            Assert.Equal(0, editor.Get<NumericUpDown>("mapperNud").Value);
            Assert.Equal("NES", editor.Get<ComboBox>("platformCombo").SelectedItem);
            Assert.Equal(64, editor.Get<NumericUpDown>("prgSizeNumericUpDown").Value);
            Assert.Equal(64, editor.Get<NumericUpDown>("chrSizeNumericUpDown").Value);
        }

        [Fact]
        public void OpensAnINes10File()
        {
            var path = Ines10();
            editor.Open(path);

            Assert.Equal("1.0", editor.Get<ComboBox>("formatCombo").SelectedItem);
            Assert.Equal(1, editor.Get<NumericUpDown>("mapperNud").Value);
            Assert.Equal("Vertical", editor.Get<ComboBox>("mirroringCombo").SelectedItem);
            Assert.True(editor.Get<CheckBox>("batteryCheck").Checked);
            Assert.Equal(8, editor.Get<NumericUpDown>("prgRamUnitsNud").Value);
            Assert.Equal(iNESHeader10.Flags9TvSystemType.PAL, editor.Get<ComboBox>("flags9TVCombo").SelectedItem);
            Assert.Equal(iNESHeader10.Flags10TvSystemType.PAL, editor.Get<ComboBox>("flags10tvCombo").SelectedItem);
            Assert.True(editor.Get<CheckBox>("flags10busConflictCheckbox").Checked);
            // Binaries taken from an opened file are listed by their kind, PRG and CHR, not by the
            // file name.
            Assert.Equal(new object[] { "PRG" }, editor.Get<ListBox>("prgListbox").Items.Cast<object>());
            Assert.Equal(new object[] { "CHR" }, editor.Get<ListBox>("chrListbox").Items.Cast<object>());
            Assert.Equal("TRAINER", editor.Get<Label>("trainerBinLabel").Text);
            Assert.Equal("TITLE", editor.Get<Label>("lblTitleFile").Text);
            Assert.Equal(128, editor.Get<NumericUpDown>("prgSizeNumericUpDown").Value);
            Assert.Equal(16, editor.Get<NumericUpDown>("chrSizeNumericUpDown").Value);
            Assert.True(editor.Get<CheckBox>("isTrainedCheckBox").Checked);
            Assert.Equal("Edit - one.nes", editor.Form.Text);
            Assert.Equal("opened " + path, editor.Status);
        }

        [Fact]
        public void OpensANes20File()
        {
            editor.Open(Nes20());

            Assert.Equal("2.0", editor.Get<ComboBox>("formatCombo").SelectedItem);
            Assert.Equal(355, editor.Get<NumericUpDown>("mapperNud").Value);
            Assert.Equal(2, editor.Get<NumericUpDown>("submapperNud").Value);
            Assert.Equal("VsUnisystem", editor.Get<ComboBox>("platformCombo").SelectedItem);
            // Battery PRG RAM is 0 because the high nibble of byte 10 is 0; only a nonzero shift
            // there would give a size.
            Assert.Equal(0, editor.Get<ComboBox>("cboPrgRamBattery").SelectedValue);
            Assert.Equal(8192, editor.Get<ComboBox>("cboPrgRamNoBattery").SelectedValue);
            Assert.Equal(8192, editor.Get<ComboBox>("cboVramBattery").SelectedValue);
            Assert.Equal(iNESHeader20.CpuPpuTimingOption.MultiRegion, editor.Get<ComboBox>("cboTvSystemV2").SelectedValue);
            Assert.Equal(iNESHeader20.VsPPUOption.RP2C04_0004, editor.Get<ComboBox>("cboVsPPU").SelectedValue);
            Assert.Equal(iNESHeader20.VsModeOption.SuperXevious, editor.Get<ComboBox>("cboVsMode").SelectedValue);
            Assert.Equal(iNESHeader20.ExpansionDevices.Zapper, editor.Get<ComboBox>("cboExpansionDevice").SelectedValue);
            var toolTip = (ToolTip)editor.Field("toolTip1");
            // The tooltips are expected to show the description text of the selected option; for
            // the Zapper that text is just its name.
            Assert.Equal("Vs. Unisystem (Super Xevious protection)", toolTip.GetToolTip(editor.Get<ComboBox>("cboVsMode")));
            Assert.Equal("Zapper", toolTip.GetToolTip(editor.Get<ComboBox>("cboExpansionDevice")));
            // The single misc rom takes the name of mapper 355's chip, and the group box is
            // enabled because this mapper has misc roms.
            Assert.Equal(new object[] { "PIC16C54" }, editor.Get<ListBox>("lbMiscRoms").Items.Cast<object>());
            Assert.True(editor.Get<GroupBox>("gbMiscRoms").Enabled);
        }

        [Fact]
        public void OpenRefusesUnknownFilesAndReadsUnifAsUnif()
        {
            var junk = TestRoms.Write(dir, "junk.nes", TestRoms.Pattern(100, 1));
            // Two bytes are fewer than the four Identify reads, so the rest of its buffer stays
            // zero and neither the iNES check nor the UNIF check passes.
            var tiny = TestRoms.Write(dir, "tiny.nes", new byte[] { 0x4e, 0x45 });
            foreach (var path in new[] { junk, tiny })
            {
                var e = Assert.Throws<Exception>(() => editor.Call("GetFile", path));
                Assert.Equal(Path.GetFileName(path) + Environment.NewLine + "unknown rom type", e.Message);
            }

            Func<string, int, byte[]> chunk = (id, length) =>
                id.Select(c => (byte)c).Concat(BitConverter.GetBytes(length)).Concat(new byte[length]).ToArray();
            // The 4 bytes of "UNIF" plus 28 zero bytes fill the 32-byte header. UNIF.LoadRom
            // counts PRG0 and PRG1 as 16384 + 16384 = 32768 PRG bytes and CHR0 as 8192 CHR bytes.
            // It skips MAPR and BATR by their fourth character, and PRGX as well, because X is not
            // a hex digit, so those 100 bytes are not counted.
            var unif = TestRoms.Write(dir, "cart.unf", "UNIF".Select(c => (byte)c).ToArray(), new byte[28], chunk("MAPR", 13),
                chunk("PRG0", 16384), chunk("PRG1", 16384), chunk("CHR0", 8192), chunk("PRGX", 100), chunk("BATR", 1));
            var rom = (ROM)editor.Call("GetFile", unif);

            Assert.IsType<UNIF>(rom);
            Assert.Equal(32768, rom.PRGbyteCount);
            Assert.Equal(8192, rom.CHRbyteCount);
        }

        [Fact]
        public void NewResetsEverything()
        {
            editor.Open(Nes20());
            // Opening Nes20 first means New has to clear values that differ from the defaults,
            // including the misc rom list and the _original field.
            editor.Click("newButton_Click");

            Assert.Equal("1.0", editor.Get<ComboBox>("formatCombo").SelectedItem);
            Assert.Equal(0, editor.Get<NumericUpDown>("mapperNud").Value);
            Assert.Equal("NES", editor.Get<ComboBox>("platformCombo").SelectedItem);
            Assert.Empty(editor.Get<ListBox>("prgListbox").Items);
            Assert.Empty(editor.Working.miscRoms);
            Assert.Empty(editor.Get<ListBox>("lbMiscRoms").Items);
            Assert.Null(editor.Field("_original"));
            Assert.Equal("Edit - {new file}", editor.Form.Text);
        }

        [Fact]
        public void SavesBinariesAndOpensThemAgain()
        {
            editor.Form.FormatSelection = iNESHeader.FormatIDOption.NES2;
            editor.Form.PlatformSelection = iNESHeader.PlatformOption.Playchoice10;
            editor.Get<NumericUpDown>("mapperNud").Value = 4;
            editor.Get<ComboBox>("cboTvSystemV2").SelectedValue = iNESHeader20.CpuPpuTimingOption.PAL;
            editor.Get<ComboBox>("cboPrgRamBattery").SelectedValue = 8192;
            var first = TestRoms.Pattern(16384, 3);
            var second = TestRoms.Pattern(16384, 5);
            editor.Working.prgBin.Add(new Bin { FileName = "first", Data = first });
            editor.Working.prgBin.Add(new Bin { FileName = "second", Data = second });
            editor.Call("LoadPrgBinList");
            editor.Get<ListBox>("prgListbox").SelectedIndex = 0;
            // With the first entry selected, moving it down swaps the two entries, so the saved
            // PRG must be "second" followed by "first".
            editor.Click("prgDownButton_Click");
            editor.Working.chrBin.Add(new Bin { FileName = "chr", Data = TestRoms.Pattern(8192, 7) });
            editor.Working.trainerBin = new Bin { FileName = "trainer", Data = TestRoms.Pattern(512, 9) };
            editor.Working.miscRoms.Add(new Bin { FileName = "inst", Data = TestRoms.Pattern(8192, 11) });
            // A 128-byte title holding 'T' and then zeros is read back as "T", so the trailing
            // zeros are not part of the title.
            var title = new byte[128];
            title[0] = (byte)'T';
            editor.Working.titleBin = new Bin { FileName = "title", Data = title };

            var path = Path.Combine(dir, "built.nes");
            editor.Call("SaveRom", path);
            var rom = TestRoms.Load(path);

            Assert.Equal(new object[] { "second", "first" }, editor.Get<ListBox>("prgListbox").Items.Cast<object>());
            var header = (iNESHeader20)rom.Header;
            Assert.Equal(4, header.Mapper);
            Assert.Equal(iNESHeader.PlatformOption.Playchoice10, header.Platform);
            Assert.Equal(iNESHeader20.CpuPpuTimingOption.PAL, header.CpuPpuTiming);
            Assert.Equal(8192, header.PrgRamWithBatteryByteCount);
            // Only the battery PRG RAM size was set, yet the battery flag is expected to be on in
            // the saved header.
            Assert.True(header.IsBatteryBackup);
            Assert.Equal(1, header.MiscRomCount);
            Assert.Equal(second.Concat(first), rom.PRGrom);
            Assert.Equal(editor.Working.chrBin[0].Data, rom.CHRrom);
            Assert.Equal(editor.Working.trainerBin.Data, rom.TrainerRom);
            Assert.Equal(editor.Working.miscRoms[0].Data, rom.MiscRoms.Single().Data);
            Assert.Equal("T", rom.EmbeddedTitle);

            editor.Open(path);
            Assert.Equal(iNESHeader20.CpuPpuTimingOption.PAL, editor.Get<ComboBox>("cboTvSystemV2").SelectedValue);
            // After reopening, the misc rom is named INST ROM for PlayChoice 10 instead of by its
            // file name "inst".
            Assert.Equal(new object[] { "INST ROM" }, editor.Get<ListBox>("lbMiscRoms").Items.Cast<object>());
        }

        [Fact]
        public void SaveRefusesATrainerOfAnotherSize()
        {
            // A trainer must be exactly 512 bytes; this one has 500.
            editor.Working.trainerBin = new Bin { FileName = "trainer", Data = new byte[500] };

            var e = Assert.Throws<Exception>(() => editor.Call("SaveRom", Path.Combine(dir, "bad.nes")));
            Assert.Equal("invalid trainer size", e.Message);
        }

        /// <summary>
        /// Misc roms exist for iNES 1.0 on PlayChoice 10, for mapper 86 only with NES 2.0 and
        /// submapper 1, and for mapper 355 with NES 2.0 even at submapper 0. The group box is
        /// expected to follow each change of format, platform, mapper or submapper.
        /// </summary>
        [Theory]
        [InlineData(iNESHeader.FormatIDOption.iNES, iNESHeader.PlatformOption.Playchoice10, 0, 0, true)]
        [InlineData(iNESHeader.FormatIDOption.iNES, iNESHeader.PlatformOption.NES, 86, 1, false)]
        [InlineData(iNESHeader.FormatIDOption.NES2, iNESHeader.PlatformOption.NES, 86, 1, true)]
        [InlineData(iNESHeader.FormatIDOption.NES2, iNESHeader.PlatformOption.NES, 86, 0, false)]
        [InlineData(iNESHeader.FormatIDOption.NES2, iNESHeader.PlatformOption.NES, 355, 0, true)]
        public void MiscRomsAreEnabledOnlyWhereTheyExist(iNESHeader.FormatIDOption format, iNESHeader.PlatformOption platform, int mapper, int submapper, bool enabled)
        {
            editor.Form.FormatSelection = format;
            editor.Form.PlatformSelection = platform;
            editor.Get<NumericUpDown>("mapperNud").Value = mapper;
            editor.Get<NumericUpDown>("submapperNud").Value = submapper;

            Assert.Equal(enabled, editor.Get<GroupBox>("gbMiscRoms").Enabled);
        }

        /// <summary>
        /// Each case starts from the default size of 64, and the typed number only sets the
        /// direction. Without odd sizes, typing 80 goes up to the next doubling, 128, and typing 48
        /// goes down to the halving, 32. With odd sizes, 72 steps up by 16 to 80 and 60 steps down
        /// by 16 to 48.
        /// </summary>
        [Theory]
        [InlineData(false, 80, 128)]
        [InlineData(false, 48, 32)]
        [InlineData(true, 72, 80)]
        [InlineData(true, 60, 48)]
        public void SizeSteppersSnapFromTheLastSize(bool oddSizes, int typed, int settled)
        {
            editor.Get<CheckBox>("allowOddSizeCheckBox").Checked = oddSizes;
            var prg = editor.Get<NumericUpDown>("prgSizeNumericUpDown");

            prg.Value = typed;

            Assert.Equal(settled, prg.Value);
        }

        [Fact]
        public void ManualTabWritesTheHeaderOverTheOpenedBody()
        {
            var path = Ines10();
            editor.Open(path);
            // Tab 1 is the manual header tab. Saving from it keeps every byte of the opened file
            // after the 16-byte header and writes only the edited header, even though 256 KB of
            // PRG and no trainer no longer match that body. Battery was not touched here, so it
            // keeps the opened value.
            editor.Get<TabControl>("tabControl1").SelectedIndex = 1;
            editor.Get<NumericUpDown>("mapperNud").Value = 2;
            editor.Get<NumericUpDown>("prgSizeNumericUpDown").Value = 256;
            editor.Get<CheckBox>("isTrainedCheckBox").Checked = false;

            var saved = Path.Combine(dir, "manual.nes");
            editor.Call("SaveRom", saved);

            var before = File.ReadAllBytes(path);
            var after = File.ReadAllBytes(saved);
            Assert.Equal(before.Skip(16), after.Skip(16));
            var header = new iNESHeader10(after);
            Assert.Equal(2, header.Mapper);
            Assert.Equal(256 * 1024, header.PRGbyteCount);
            Assert.Equal(16 * 1024, header.CHRbyteCount);
            Assert.False(header.IsTrained);
            Assert.True(header.IsBatteryBackup);
        }

        [Fact]
        public void ManualTabKeepsAnOpenedNes20MiscRomCount()
        {
            // PlayChoice 10, 32 KB PRG, 8 KB CHR and one misc rom: an 8 KB INST ROM.
            var path = TestRoms.Write(dir, "pc10.nes", TestRoms.Header(2, 1, 0, 0x0A, 0, 0, 0, 0, 0, 0, 1, 1),
                TestRoms.Pattern(32 * 1024, 3), TestRoms.Pattern(8 * 1024, 5), TestRoms.Pattern(8 * 1024, 7));
            editor.Open(path);
            editor.Get<TabControl>("tabControl1").SelectedIndex = 1;

            var saved = Path.Combine(dir, "manual2.nes");
            editor.Call("SaveRom", saved);

            // With nothing changed, the whole file must come back byte for byte, so the misc rom
            // count in byte 14 and the expansion device in byte 15 survive the manual tab.
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(saved));
        }
    }
}
