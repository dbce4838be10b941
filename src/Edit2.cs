/*
 * Edits an NES ROM header and its binary parts in a form, then writes a new .nes file.
 * ResetEverything binds every selector and puts the form into a blank iNES 1.0 state. OpenRom
 * loads an existing iNES file into the controls and into _workingData, whose PRG, CHR and misc
 * lists, plus trainer and title, track the list boxes index for index. The format and platform
 * change events show or hide the version-specific groups, change numeric limits and rebind
 * dependent combos, so header values must be assigned after format and platform. SaveRom either
 * rebuilds the file from the working binaries or, on the manual tab, writes a fresh header
 * followed by the opened file's bytes after its header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace famiROM
{
    public partial class Edit2 : Form
    {
        /// <summary>
        /// The opened iNES ROM, or null for a new file. SaveRom uses it for the suggested save name
        /// and, on the manual tab, as the source of every byte after the header.
        /// </summary>
        iNES _original = null;
        /// <summary>
        /// The parts the binaries tab builds from. Each list keeps the order of its list box, so a
        /// list box index can index the list directly. ResetEverything replaces it, and OpenRom
        /// clears and refills it.
        /// </summary>
        TempRomData _workingData = null;
        bool _isDirty = false;

        /// <summary>
        /// Set just before a size handler writes its own corrected value. The nested ValueChanged
        /// call then returns at once and clears the flag instead of adjusting a second time.
        /// </summary>
        bool _dncPrg = false;
        /// <summary>
        /// Last accepted PRG size in KB. Its difference from the new value tells the handler
        /// whether the user stepped up or down.
        /// </summary>
        int _lastPrgK = 0;
        /// <summary>
        /// CHR counterparts of _dncPrg and _lastPrgK, used the same way by
        /// chrSizeNumericUpDown_ValueChanged.
        /// </summary>
        bool _dncChr = false;
        int _lastChrK = 0;


        public Edit2()
        {
            // ResetEverything binds and selects items in the controls that InitializeComponent
            // creates, so it must run after it.
            InitializeComponent();
            ResetEverything();
        }

        /// <summary>
        /// Reads the format from the combo text. Only "2.0" gives NES2; "1.0", no selection or any
        /// other text gives iNES. The setter maps every value except NES2 to "1.0", and the
        /// resulting selection change runs formatCombo_SelectedIndexChanged.
        /// </summary>
        public iNESHeader.FormatIDOption FormatSelection
        {
            get
            {
                if (string.Equals((string)formatCombo.SelectedItem, "2.0"))
                {
                    return iNESHeader.FormatIDOption.NES2;
                }
                else
                {
                    return iNESHeader.FormatIDOption.iNES;
                }
            }
            set
            {
                formatCombo.SelectedItem = value == iNESHeader.FormatIDOption.NES2 ? "2.0" : "1.0";
            }
        }

        /// <summary>
        /// Parses the selected platform name back into the enum, and reports NES when nothing is
        /// selected. The setter selects by enum name, so it only works for names BindPlatform has
        /// put in the list.
        /// </summary>
        public iNESHeader.PlatformOption PlatformSelection
        {
            get
            {
                iNESHeader.PlatformOption platform = iNESHeader.PlatformOption.NES;
                var selectedPlatform = (string)platformCombo.SelectedItem;
                if (selectedPlatform != null)
                {
                    platform = (iNESHeader.PlatformOption)Enum.Parse(typeof(iNESHeader.PlatformOption), selectedPlatform);
                }
                return platform;
            }
            set
            {
                platformCombo.SelectedItem = value.ToString();
            }
        }

        private void Edit_Load(object sender, EventArgs e)
        {
        }

        private void openRomButton_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Filter = "iNES rom (*.nes)|*.nes";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // GetFile runs before ResetEverything. An unreadable or unknown file therefore
                    // throws into the catch below and leaves the form as it was.
                    var rom = GetFile(fileDialog.FileName);

                    ResetEverything();

                    OpenRom(rom);
                }
                catch (Exception ex)
                {
                    // Any exception from GetFile or OpenRom reaches the user only as its message
                    // text.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            // reset everything to new rom
            ResetEverything();

            // The title marks the form as editing a file that has not been saved anywhere yet.
            Text = "Edit - {new file}";
        }

        private void saveAsButton_Click(object sender, EventArgs e)
        {
            var fileDialog = new SaveFileDialog();
            fileDialog.DefaultExt = "nes";
            fileDialog.Filter = "iNES (.nes)|*.nes";
            // With an opened ROM, the dialog starts in that ROM's folder and suggests a copy name,
            // so "game.nes" becomes "game - copy.nes" and the original is not picked by default.
            if (_original != null)
            {
                fileDialog.InitialDirectory = Path.GetDirectoryName(_original.Filename);
                fileDialog.FileName = string.Format("{0} - copy.nes", Path.GetFileNameWithoutExtension(_original.Filename));
            }

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                SaveRom(fileDialog.FileName);

                // The status line changes only once SaveRom returns without throwing.
                toolStripStatusLabel1.Text = string.Format("saved {0}", fileDialog.FileName);
            }
        }

        private void formatCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            var isVersion1 = false;
            var isVersion2 = false;

            // Exactly one flag ends up true, so one set of version groups is shown and the other
            // hidden. The 1.0 call runs first, and whichever mode is shown rebinds the platform
            // list and sets the mapper and size maxima.
            switch (this.FormatSelection)
            {
                case iNESHeader.FormatIDOption.iNES: isVersion1 = true; break;
                case iNESHeader.FormatIDOption.NES2: isVersion2 = true; break;
            }

            SetVersion1Mode(isVersion1);
            SetVersion2Mode(isVersion2);
        }


        private void mapperNud_ValueChanged(object sender, EventArgs e)
        {
            // Whether misc ROM parts are allowed depends on the mapper and submapper pair, so a
            // change to either number rechecks it.
            ToggleMiscRomsInput();
        }

        private void submapperNud_ValueChanged(object sender, EventArgs e)
        {
            ToggleMiscRomsInput();
        }

        private void platformCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both groups are first disabled and rebound. The Bind methods test the current
            // platform, not the flag, so for VsUnisystem this call already fills the Vs lists; the
            // later call only enables them and binds again.
            ConfigureVsInputs(false);
            ConfigureExtendedConsoleInputs(false);

            var platform = PlatformSelection;
            if (platform == iNESHeader.PlatformOption.VsUnisystem)
            {
                ConfigureVsInputs(true);
            }
            else if (platform == iNESHeader.PlatformOption.Extended)
            {
                ConfigureExtendedConsoleInputs(true);
            }

            // Runs after the Vs and extended inputs are set, because Playchoice10 alone enables
            // the misc ROM group in either format.
            ToggleMiscRomsInput();
        }

        private void cboVsMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tooltip shows the selected option's description and falls back to its enum name.
            // With no selection, Convert.ToString of null gives an empty string, which clears the
            // tooltip.
            string tt = Convert.ToString(cboVsMode.SelectedValue);
            if (cboVsMode.SelectedValue != null)
            {
                var val = (iNESHeader20.VsModeOption)cboVsMode.SelectedValue;
                tt = Program.GetDescription(val) ?? val.ToString();
            }
            toolTip1.SetToolTip(cboVsMode, tt);
        }

        private void cboExtendedConsole_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same tooltip scheme as cboVsMode_SelectedIndexChanged, applied to the extended
            // console option.
            string tt = Convert.ToString(cboExtendedConsole.SelectedValue);
            if (cboExtendedConsole.SelectedValue != null)
            {
                var val = (iNESHeader20.ExtendedConsoleOption)cboExtendedConsole.SelectedValue;
                tt = Program.GetDescription(val) ?? val.ToString();
            }
            toolTip1.SetToolTip(cboExtendedConsole, tt);
        }

        private void cboExpansionDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same tooltip scheme, applied to the expansion device option.
            string tt = Convert.ToString(cboExpansionDevice.SelectedValue);
            if (cboExpansionDevice.SelectedValue != null)
            {
                var val = (iNESHeader20.ExpansionDevices)cboExpansionDevice.SelectedValue;
                tt = Program.GetDescription(val) ?? val.ToString();
            }
            toolTip1.SetToolTip(cboExpansionDevice, tt);
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // The status line shows the selected tab's ToolTipText. It tells the user whether
            // saving rebuilds from binaries or only rewrites the header.
            toolStripStatusLabel1.Text = tabControl1.SelectedTab.ToolTipText;
        }

        private void loadPrgButton_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Each chosen file is read whole and appended in the order the dialog returns
                // them. Only the bare file name is kept for display, and this order becomes the
                // PRG byte order at save.
                foreach (var file in fileDialog.FileNames)
                {
                    using (var fs = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        var buf = new byte[fs.Length];
                        fs.Read(buf, 0, (int)fs.Length);
                        _workingData.prgBin.Add(new Bin() { FileName = System.IO.Path.GetFileName(file), Data = buf });
                    }
                }

                // The list box is rebuilt from _workingData so its indexes keep matching prgBin.
                LoadPrgBinList();
            }
        }

        private void loadChrButton_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Same as loadPrgButton_Click but into chrBin. SaveRom concatenates these parts
                // after the PRG data.
                foreach (var file in fileDialog.FileNames)
                {
                    using (var fs = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        var buf = new byte[fs.Length];
                        fs.Read(buf, 0, (int)fs.Length);
                        _workingData.chrBin.Add(new Bin() { FileName = System.IO.Path.GetFileName(file), Data = buf });
                    }
                }

                LoadChrBinList();
            }
        }

        private void prgDownButton_Click(object sender, EventArgs e)
        {
            // Nothing selected (-1) or the last item leaves the order unchanged.
            int index = prgListbox.SelectedIndex;
            if (index < 0 || index == _workingData.prgBin.Count - 1)
            {
                return;
            }

            // Swaps the part with the next one. Rebuilding the list box clears its selection, so
            // the selection is set again to follow the moved item; moving index 1 down selects
            // index 2.
            var bin = _workingData.prgBin[index];
            _workingData.prgBin[index] = _workingData.prgBin[index + 1];
            _workingData.prgBin[index + 1] = bin;

            LoadPrgBinList();

            prgListbox.SelectedIndex = index + 1;
        }

        private void prgUpButton_Click(object sender, EventArgs e)
        {
            // Nothing selected (-1) or the first item already at the top leaves the order
            // unchanged.
            int index = prgListbox.SelectedIndex;
            if (index < 0 || index == 0)
            {
                return;
            }

            // Swaps with the previous part, then reselects the moved item at its new, lower index.
            var bin = _workingData.prgBin[index];
            _workingData.prgBin[index] = _workingData.prgBin[index - 1];
            _workingData.prgBin[index - 1] = bin;

            LoadPrgBinList();

            prgListbox.SelectedIndex = index - 1;
        }

        private void chrDownButton_Click(object sender, EventArgs e)
        {
            // CHR version of prgDownButton_Click: stops on no selection or on the last item.
            int index = chrListbox.SelectedIndex;
            if (index < 0 || index == _workingData.chrBin.Count - 1)
            {
                return;
            }

            var bin = _workingData.chrBin[index];
            _workingData.chrBin[index] = _workingData.chrBin[index + 1];
            _workingData.chrBin[index + 1] = bin;

            LoadChrBinList();

            chrListbox.SelectedIndex = index + 1;
        }

        private void chrUpButton_Click(object sender, EventArgs e)
        {
            // CHR version of prgUpButton_Click: stops on no selection or on the first item.
            int index = chrListbox.SelectedIndex;
            if (index < 0 || index == 0)
            {
                return;
            }

            var bin = _workingData.chrBin[index];
            _workingData.chrBin[index] = _workingData.chrBin[index - 1];
            _workingData.chrBin[index - 1] = bin;

            LoadChrBinList();

            chrListbox.SelectedIndex = index - 1;
        }

        private void removePrgButton_Click(object sender, EventArgs e)
        {
            int index = prgListbox.SelectedIndex;

            if (index < 0)
            {
                return;
            }

            // Removing shifts the later parts down one index. The list box is rebuilt to match and
            // is left with no selection.
            _workingData.prgBin.RemoveAt(index);

            LoadPrgBinList();
        }

        private void removeChrButton_Click(object sender, EventArgs e)
        {
            int index = chrListbox.SelectedIndex;

            if (index < 0)
            {
                return;
            }

            _workingData.chrBin.RemoveAt(index);

            LoadChrBinList();
        }

        private void btnAddMiscRom_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Misc ROM files are read whole, with no size check, and appended in dialog order.
            // SaveRom writes them in this order after CHR, and only under 2.0 while the misc ROM
            // group is enabled.
            foreach (var filename in dialog.FileNames)
            {
                var data = System.IO.File.ReadAllBytes(filename);
                _workingData.miscRoms.Add(new Bin { Data = data, FileName = System.IO.Path.GetFileName(filename) });
            }

            LoadMiscRomsBinList();
        }

        private void btnRemMiscRom_Click(object sender, EventArgs e)
        {
            var index = lbMiscRoms.SelectedIndex;
            if (index < 0)
            {
                return;
            }

            // Same removal scheme as the PRG and CHR lists.
            _workingData.miscRoms.RemoveAt(index);

            LoadMiscRomsBinList();
        }

        private void btnMiscRomUp_Click(object sender, EventArgs e)
        {
            int index = lbMiscRoms.SelectedIndex;
            if (index < 0 || index == 0)
            {
                return;
            }

            // Same swap-and-reselect scheme as prgUpButton_Click.
            var bin = _workingData.miscRoms[index];
            _workingData.miscRoms[index] = _workingData.miscRoms[index - 1];
            _workingData.miscRoms[index - 1] = bin;

            LoadMiscRomsBinList();

            lbMiscRoms.SelectedIndex = index - 1;
        }

        private void btnMiscRomDown_Click(object sender, EventArgs e)
        {
            int index = lbMiscRoms.SelectedIndex;
            if (index < 0 || index == _workingData.miscRoms.Count - 1)
            {
                return;
            }

            // Same swap-and-reselect scheme as prgDownButton_Click.
            var bin = _workingData.miscRoms[index];
            _workingData.miscRoms[index] = _workingData.miscRoms[index + 1];
            _workingData.miscRoms[index + 1] = bin;

            LoadMiscRomsBinList();

            lbMiscRoms.SelectedIndex = index + 1;
        }

        private void selectTrainerBtn_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A trainer must be exactly TRAINER_LENGTH bytes. Any other size is refused with a
            // message and the previous trainer is kept.
            var data = System.IO.File.ReadAllBytes(dialog.FileName);
            if (data.Length != iNES.TRAINER_LENGTH)
            {
                MessageBox.Show(string.Format("invalid trainer bin size, must be {0} bytes", iNES.TRAINER_LENGTH));
                return;
            }

            _workingData.trainerBin = new Bin { Data = data, FileName = System.IO.Path.GetFileName(dialog.FileName) };

            LoadTrainerBin();
        }

        private void removeTrainerButton_Click(object sender, EventArgs e)
        {
            // With no trainer, SaveRom clears the trained flag when it builds from binaries.
            _workingData.trainerBin = null;

            LoadTrainerBin();
        }

        private void btnSelectTitle_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var data = System.IO.File.ReadAllBytes(dialog.FileName);
            // More than 128 bytes is refused. A file under 128 bytes is copied into a zeroed
            // 128-byte buffer.
            if (data.Length > iNES.TITLE_LENGTH)
            {
                MessageBox.Show(string.Format("title bin too large, must be {0} bytes or less", iNES.TITLE_LENGTH));
                return;
            }

            if (data.Length < iNES.TITLE_LENGTH)
            {
                var nd = new byte[iNES.TITLE_LENGTH];
                data.CopyTo(nd, 0);
                data = nd;
            }

            // A title chosen here is always exactly TITLE_LENGTH bytes, so SaveRom writes a
            // fixed-size block for it.
            _workingData.titleBin = new Bin { Data = data, FileName = System.IO.Path.GetFileName(dialog.FileName) };

            LoadTitleBinDetail();
        }

        private void btnRemTitle_Click(object sender, EventArgs e)
        {
            _workingData.titleBin = null;

            LoadTitleBinDetail();
        }

        /// <summary>
        /// Keeps the manual PRG size on allowed steps. A power of two is accepted as it is.
        /// Otherwise, with odd sizes allowed the value snaps to a multiple of the increment, and
        /// without them it jumps to a power of two in the direction of the change. The early return
        /// skips updating _lastPrgK, so delta is measured from the last value recorded by this
        /// handler, OpenRom or ResetEverything.
        /// </summary>
        private void prgSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            var v = (int)prgSizeNumericUpDown.Value;
            // A positive delta means the size went up and a negative one means it went down.
            var delta = v - _lastPrgK;

            // do not needlessly modify oddball sizes
            if (_dncPrg || Eprom.IsPowerOfTwo((uint)v))
            {
                _dncPrg = false;
                return;
            }

            /*
             * adjust value if odd sizes (1.5, 3, 5, etc) are allowed
             * each up/down click with allowed odd sizes will adjust by the increment size
             */
            if (allowOddSizeCheckBox.Checked)
            {
                // always use defined increment for odd values
                var increment = (int)prgSizeNumericUpDown.Increment;
                // Rounds to the nearest multiple of the increment, with halves going away from
                // zero. With an increment of 16, 100 gives 6.25, then 6, then 96; 88 gives 5.5,
                // which rounds to 6, so also 96.
                var adjust = (int)(Math.Round(v / (decimal)increment, MidpointRounding.AwayFromZero) * increment);
                // adjust value up or down to hit the "next" ramping increment
                if (adjust == _lastPrgK)
                {
                    // If rounding lands back on the previous value, the user's change would be
                    // lost, so the value moves one more increment in that direction. With
                    // _lastPrgK at 96, typing 100 rounds to 96 and becomes 112.
                    if (delta > 0)
                    {
                        adjust += increment;
                    }
                    else if (delta < 0)
                    {
                        adjust -= increment;
                    }
                }

                if (adjust != v)
                {
                    // The flag is set before the write so the nested ValueChanged call accepts the
                    // value as it is.
                    _dncPrg = true;
                    prgSizeNumericUpDown.Value = adjust;
                }
            }
            /*
             * adjust value if odd sizes (1.5, 3, 5, etc) are NOT allowed
             * use existing value to calculate the "nearest power of 2" and "ramp" from that value
             */
            else
            {
                // Starts from the highest power of two the box allows: 2048 for the 1.0 maximum of
                // 4080, and 32768 for the 2.0 maximum of 61424.
                var maxPower2 = GetMaxPower2((int)prgSizeNumericUpDown.Maximum);

                var m = maxPower2;
                // Shifts down to the highest set bit of v at or below that limit, which is the
                // power of two just under v. For 80, which is 64 plus 16, the loop stops at 64.
                while (m > 0 && (m & v) == 0)
                {
                    m >>= 1;
                }

                if (delta > 0)
                {
                    // Stepping up doubles that power, so going from 64 to 80 gives 128. Stepping
                    // down keeps it, so going from 128 to 112 gives 64. Math.Min keeps a doubled
                    // value within the limit.
                    m <<= 1;
                }
                m = Math.Min(m, maxPower2);

                if (m != v)
                {
                    _dncPrg = true;
                    prgSizeNumericUpDown.Value = m;
                }
            }

            // This records the final value, either the corrected one or v left as it was.
            _lastPrgK = (int)prgSizeNumericUpDown.Value;
        }

        /// <summary>
        /// Same rules as prgSizeNumericUpDown_ValueChanged, applied to CHR. It uses _dncChr and
        /// _lastChrK, and the CHR box's increment of 8 (for example, 64 stepped up to 72 becomes
        /// 128).
        /// </summary>
        private void chrSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            var v = (int)chrSizeNumericUpDown.Value;
            var delta = v - _lastChrK;

            // do not needlessly modify oddball sizes
            if (_dncChr || Eprom.IsPowerOfTwo((uint)v))
            {
                _dncChr = false;
                return;
            }

            /*
             * adjust value if odd sizes (1.5, 3, 5, etc) are allowed
             * each up/down click with allowed odd sizes will adjust by the increment size
             */
            if (allowOddSizeCheckBox.Checked)
            {
                // always use defined increment for odd values
                var increment = (int)chrSizeNumericUpDown.Increment;
                var adjust = (int)(Math.Round(v / (decimal)increment, MidpointRounding.AwayFromZero) * increment);
                // adjust value up or down to hit the "next" ramping increment
                if (adjust == _lastChrK)
                {
                    if (delta > 0)
                    {
                        adjust += increment;
                    }
                    else if (delta < 0)
                    {
                        adjust -= increment;
                    }
                }

                if (adjust != v)
                {
                    _dncChr = true;
                    chrSizeNumericUpDown.Value = adjust;
                }
            }
            /*
             * adjust value if odd sizes (1.5, 3, 5, etc) are NOT allowed
             * use existing value to calculate the "nearest power of 2" and "ramp" from that value
             */
            else
            {
                // Unlike the PRG limit, this one ignores the box's Maximum. Without odd sizes the
                // corrected CHR size therefore never exceeds 1024 KB.
                var maxPower2 = 1024; // fixed upper limit of 1MB

                var m = maxPower2;
                while (m > 0 && (m & v) == 0)
                {
                    m >>= 1;
                }

                if (delta > 0)
                {
                    m <<= 1;
                }
                m = Math.Min(m, maxPower2);

                if (m != v)
                {
                    _dncChr = true;
                    chrSizeNumericUpDown.Value = m;
                }
            }

            _lastChrK = (int)chrSizeNumericUpDown.Value;
        }

        private void cboPrgRamBattery_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Draws each item's text right-aligned in its bounds. The selected item uses the
            // highlight text brush and the others use the combo's fore colour. When e.Index is -1
            // only the background is painted. The StringFormat and brush are created for each item
            // and disposed after drawing; the shared system brush is not disposed.
            var cbo = sender as ComboBox;
            if (cbo != null)
            {
                e.DrawBackground();

                if (e.Index >= 0)
                {
                    var sf = new StringFormat();
                    sf.Alignment = StringAlignment.Far;
                    //Define default color
                    var foreBrush = new SolidBrush(cbo.ForeColor);
                    Brush cb = foreBrush;

                    //If drawing highlighted selection, change color
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        cb = SystemBrushes.HighlightText;
                    }

                    e.Graphics.DrawString(cbo.Items[e.Index].ToString(), cbo.Font, cb, e.Bounds, sf);
                    sf.Dispose();
                    foreBrush.Dispose();
                }
            }
        }

        #region utility
        /// <summary>
        /// Puts the form into a blank iNES 1.0 state with a fresh TempRomData. Every combo is bound
        /// before any selection is set, because selecting by index or value needs the lists in
        /// place.
        /// </summary>
        private void ResetEverything()
        {
            _original = null;
            _workingData = new TempRomData();

            toolStripStatusLabel1.Text = string.Empty;

            BindFormats();
            BindMirroring();
            BindPlatform();
            BindFlags9Tv();
            BindFlags10Tv();
            BindPrgRamWithBattery();
            BindPrgRamNoBattery();
            BindVRAMWithBattery();
            BindVRAMNoBattery();
            BindVer2TV();
            BindVsMode();
            BindVsPPU();
            BindExtendedConsole();
            BindExpansion();

            // this fires off the selection change
            // which will reset all fields
            formatCombo.SelectedIndex = 0;


            mapperNud.Value = 0;
            batteryCheck.Checked = false;

            // Setting the platform runs platformCombo_SelectedIndexChanged when it differs, which
            // resets the Vs, extended console and misc ROM inputs.
            PlatformSelection = iNESHeader.PlatformOption.NES;

            prgRamUnitsNud.Value = 0;
            flags9TVCombo.SelectedIndex = 0;

            flags10tvCombo.SelectedIndex = 0;
            flags10sramCheckbox.Checked = false;
            flags10busConflictCheckbox.Checked = false;

            submapperNud.Value = 0;
            cboPrgRamBattery.SelectedIndex = 0;
            cboPrgRamNoBattery.SelectedIndex = 0;
            cboVramBattery.SelectedIndex = 0;
            cboVramNoBattery.SelectedIndex = 0;
            // Selected by value, which matches the "Value" member bound in BindVer2TV.
            cboTvSystemV2.SelectedValue = iNESHeader20.CpuPpuTimingOption.NTSC;
            // Index -1 leaves the Vs and extended console selectors empty. They get values only
            // from OpenRom or from the user after a matching platform is picked.
            cboVsMode.SelectedIndex = -1;
            cboVsPPU.SelectedIndex = -1;
            cboExtendedConsole.SelectedIndex = -1;
            cboExpansionDevice.SelectedValue = iNESHeader20.ExpansionDevices.StdControllers;

            prgListbox.Items.Clear();
            chrListbox.Items.Clear();
            lbMiscRoms.Items.Clear();
            trainerBinLabel.Text = string.Empty;
            lblTitleFile.Text = string.Empty;

            // 64 is a power of two, so the size handlers return early without recording it. That
            // is why _lastPrgK and _lastChrK are set explicitly below.
            prgSizeNumericUpDown.Value = 64;
            chrSizeNumericUpDown.Value = 64;
            allowOddSizeCheckBox.Checked = false;
            isTrainedCheckBox.Checked = false;
            nudMiscRomCount.Value = 0;

            _lastPrgK = (int)prgSizeNumericUpDown.Value;
            _lastChrK = (int)chrSizeNumericUpDown.Value;

        }

        private ROM GetFile(string rompath)
        {
            ROM rom = null;

            var filename = Path.GetFileName(rompath); // for exception

            // ROM.Identify chooses the loader. An unknown type throws, with the file name on its
            // own line before the reason, and openRomButton_Click shows that message.
            var fileType = ROM.Identify(rompath);
            switch (fileType)
            {
                case ROMFormat.iNES:
                    // The iNES object gets a null format option; OpenRom later reads the format
                    // from Header.FormatID.
                    rom = new iNES(default(iNESHeader.FormatIDOption?));
                    rom.LoadRom(rompath);
                    break;
                case ROMFormat.UNIF:
                    rom = new UNIF();
                    rom.LoadRom(rompath);
                    break;
                case ROMFormat.unknown:
                default:
                    throw new Exception(filename + Environment.NewLine + "unknown rom type");
            }

            return rom;
        }

        public void OpenRom(ROM rom)
        {
            // A UNIF file passes GetFile but stops here with a message. When it is opened through
            // openRomButton_Click, the form has already been reset by this point.
            if (!(rom is iNES))
            {
                MessageBox.Show("only iNES roms supported for now");
                return;
            }

            _original = (iNES)rom;
            _workingData.Clear();

            // The format is set first. Its change event shows the right groups and raises the
            // mapper and size maxima for NES 2.0, which the values assigned below need.
            FormatSelection = _original.Header.FormatID;

            if (_original.PRGbyteCount > 0)
            {
                _workingData.prgBin.Add(new Bin { Data = _original.PRGrom, FileName = "PRG" });
                // Integer division turns the byte count into KB, so 24576 bytes becomes 24.
                var prgk = _original.PRGbyteCount / 1024;
                prgSizeNumericUpDown.Value = prgk;
                // The size handler may have snapped the value; with odd sizes off, 48 KB becomes
                // 32. In that case odd sizes are enabled and the real size set again, and 48 is a
                // multiple of 16, so it stays.
                if (prgSizeNumericUpDown.Value != prgk)
                {
                    allowOddSizeCheckBox.Checked = true;
                    prgSizeNumericUpDown.Value = prgk;
                }
                // The value finally held by the box is recorded as the starting point for later up
                // and down steps.
                _lastPrgK = (int)prgSizeNumericUpDown.Value;
            }
            else
            {
                _lastPrgK = 0;
                prgSizeNumericUpDown.Value = 0;
            }
            LoadPrgBinList();


            if (_original.CHRbyteCount > 0)
            {
                _workingData.chrBin.Add(new Bin { Data = _original.CHRrom, FileName = "CHR" });

                // Same handling for CHR, with the CHR box's increment of 8.
                var chrk = _original.CHRbyteCount / 1024;
                chrSizeNumericUpDown.Value = chrk;
                if (chrSizeNumericUpDown.Value != chrk)
                {
                    allowOddSizeCheckBox.Checked = true;
                    chrSizeNumericUpDown.Value = chrk;
                }
                _lastChrK = (int)chrSizeNumericUpDown.Value;
            }
            else
            {
                _lastChrK = 0;
                chrSizeNumericUpDown.Value = 0;
            }
            LoadChrBinList();

            // The trainer and title are taken only when present and non-empty; otherwise their
            // labels show "none".
            if (_original.TrainerRom != null && _original.TrainerRom.Length > 0)
            {
                _workingData.trainerBin = new Bin { Data = _original.TrainerRom, FileName = "TRAINER" };
            }
            LoadTrainerBin();

            isTrainedCheckBox.Checked = _original.Header.IsTrained;
            if (_original.Header.FormatID == iNESHeader.FormatIDOption.NES2)
            {
                // MiscRomCount exists only in the NES 2.0 header, so the cast is made only for
                // that format.
                nudMiscRomCount.Value = ((iNESHeader20)_original.Header).MiscRomCount;
            }

            if (_original.MiscRoms != null) 
            {
                _workingData.miscRoms.AddRange(_original.MiscRoms);
            }
            LoadMiscRomsBinList();

            if (_original.EmbeddedTitleData != null && _original.EmbeddedTitleData.Length > 0)
            {
                _workingData.titleBin = new Bin { Data = _original.EmbeddedTitleData, FileName = "TITLE" };
            }
            LoadTitleBinDetail();

            mapperNud.Value = _original.Header.Mapper;
            // Selected by enum name, matching the names BindMirroring binds.
            mirroringCombo.SelectedItem = _original.Header.Mirroring.ToString();
            batteryCheck.Checked = _original.Header.IsBatteryBackup;
            // Setting the platform runs its change event, which binds the Vs or extended console
            // lists that the NES 2.0 block below selects from.
            PlatformSelection = _original.Header.Platform;

            // version 1.0 extended informal header support
            if (_original.Header.FormatID == iNESHeader.FormatIDOption.iNES)
            {
                var header10 = (iNESHeader10)_original.Header;
                // The header stores bytes and the box shows KB, so 8192 becomes 8.
                prgRamUnitsNud.Value = header10.PrgRamByteCount / 1024;
                flags9TVCombo.SelectedItem = header10.Flags9TvSystem;

                // The flags 10 fields are read only when HasForeignContent is false; otherwise
                // they keep their reset defaults.
                if (!header10.HasForeignContent)
                {
                    flags10tvCombo.SelectedItem = header10.Flags10TvSystem;
                    flags10sramCheckbox.Checked = header10.Flags10SRAMat6000notPresent;
                    flags10busConflictCheckbox.Checked = header10.Flags10HasBusConflicts;
                }
            }

            // NES2.0 support
            if (_original.Header.FormatID == iNESHeader.FormatIDOption.NES2)
            {
                var header20 = (iNESHeader20)_original.Header;

                submapperNud.Value = header20.Submapper;
                // These four are selected by byte count, the "Bytes" value member of the
                // PrgRamIndicator lists.
                cboPrgRamBattery.SelectedValue = header20.PrgRamWithBatteryByteCount;
                cboPrgRamNoBattery.SelectedValue = header20.PrgRamNoBatteryByteCount;
                cboVramBattery.SelectedValue = header20.VRamWithBatteryByteCount;
                cboVramNoBattery.SelectedValue = header20.VRamNoBatteryByteCount;
                cboTvSystemV2.SelectedValue = header20.CpuPpuTiming;
                // Vs and extended console values are set only for their own platform, since only
                // then do those combos have items.
                if (PlatformSelection == iNESHeader.PlatformOption.VsUnisystem)
                {
                    cboVsMode.SelectedValue = header20.VsMode;
                    cboVsPPU.SelectedValue = header20.VsPPU;
                }
                else if (PlatformSelection == iNESHeader.PlatformOption.Extended)
                {
                    cboExtendedConsole.SelectedValue = header20.ExtendedConsoleType;
                }

                cboExpansionDevice.SelectedValue = header20.ExpansionDevice;
            }


            toolStripStatusLabel1.Text = "opened " + _original.Filename;
            this.Text = "Edit - " + System.IO.Path.GetFileName(_original.Filename);
        }

        private void LoadPrgBinList()
        {
            // A full rebuild keeps list box index i equal to prgBin index i, which the move and
            // remove handlers rely on.
            prgListbox.Items.Clear();
            for (int i = 0; i < _workingData.prgBin.Count; i++)
            {
                prgListbox.Items.Add(_workingData.prgBin[i].FileName);
            }
        }

        private void LoadChrBinList()
        {
            chrListbox.Items.Clear();
            for (int i = 0; i < _workingData.chrBin.Count; i++)
            {
                chrListbox.Items.Add(_workingData.chrBin[i].FileName);
            }
        }

        private void LoadTrainerBin()
        {
            // Shows the trainer's file name, or "none" when there is no trainer.
            trainerBinLabel.Text = _workingData.trainerBin != null ? _workingData.trainerBin.FileName : "none";
        }

        private void LoadMiscRomsBinList()
        {
            lbMiscRoms.Items.Clear();
            lbMiscRoms.Items.AddRange(_workingData.miscRoms.Select(n => n.FileName).ToArray());
        }

        private void LoadTitleBinDetail()
        {
            lblTitleFile.Text = _workingData.titleBin != null ? _workingData.titleBin.FileName : "none";
        }

        private void SetVersion1Mode(bool visible)
        {
            // Shows or hides both 1.0 groups. Only when they are shown does it rebind the
            // platforms without Extended and set the 1.0 limits: mapper 255, PRG 255×16 = 4080 KB
            // and CHR 255×8 = 2040 KB.
            groupBox1.Visible = visible;
            gbV1Unofficial.Visible = visible;
            if (visible)
            {
                BindPlatform(null);
                mapperNud.Maximum = 255;
                prgSizeNumericUpDown.Maximum = 255 * 16;
                chrSizeNumericUpDown.Maximum = 255 * 8;
            }
        }

        private void SetVersion2Mode(bool visible)
        {
            // When shown, the platform list gains Extended and the limits become mapper 4095, PRG
            // 3839×16 = 61424 KB and CHR 3839×8 = 30712 KB.
            groupBox4.Visible = visible;
            if (visible)
            {
                BindPlatform("2.0");
                mapperNud.Maximum = 4095;
                prgSizeNumericUpDown.Maximum = 3839 * 16;
                chrSizeNumericUpDown.Maximum = 3839 * 8;
            }
        }

        private void BindFormats()
        {
            // Replaces the designer's single "iNES 1.0" entry with "1.0" and "2.0", the exact
            // strings FormatSelection and SaveRom compare against. Clearing leaves index -1, so
            // setting 0 raises formatCombo_SelectedIndexChanged.
            formatCombo.Items.Clear();
            formatCombo.Items.Add("1.0");
            formatCombo.Items.Add("2.0");
            formatCombo.SelectedIndex = 0;
        }

        private void BindMirroring()
        {
            // SaveRom parses the selected name back into MirroringOption, so the list holds the
            // enum names exactly.
            mirroringCombo.DataSource = null;
            var mirroringTypes = Enum.GetNames(typeof(iNESHeader.MirroringOption));
            mirroringCombo.DataSource = mirroringTypes;
        }

        private void BindPlatform(string version = null)
        {
            // The current platform is read before the list is replaced and restored only if it is
            // still listed. Switching to 1.0 therefore drops a selected Extended platform.
            var currentSelection = this.PlatformSelection;

            var platformTypes = new List<string>();
            platformTypes.Add(iNESHeader.PlatformOption.NES.ToString());
            platformTypes.Add(iNESHeader.PlatformOption.Playchoice10.ToString());
            platformTypes.Add(iNESHeader.PlatformOption.VsUnisystem.ToString());

            if (string.Equals(version, "2.0"))
            {
                platformTypes.Add(iNESHeader.PlatformOption.Extended.ToString());
            }

            platformCombo.DataSource = platformTypes;

            if (platformTypes.Contains(currentSelection.ToString()))
            {
                this.PlatformSelection = currentSelection;
            }
        }

        private void BindFlags9Tv()
        {
            flags9TVCombo.Items.Clear();
            // The enum values themselves are the items. SaveRom casts SelectedItem back to the
            // enum, and OpenRom selects items with header values.
            flags9TVCombo.Items.Add(iNESHeader10.Flags9TvSystemType.NTSC);
            flags9TVCombo.Items.Add(iNESHeader10.Flags9TvSystemType.PAL);
            flags9TVCombo.SelectedIndex = 0;
        }

        private void BindFlags10Tv()
        {
            flags10tvCombo.Items.Clear();
            // Three options here against two for flags 9; SaveRom casts the selection back to
            // Flags10TvSystemType.
            flags10tvCombo.Items.Add(iNESHeader10.Flags10TvSystemType.NTSC);
            flags10tvCombo.Items.Add(iNESHeader10.Flags10TvSystemType.PAL);
            flags10tvCombo.Items.Add(iNESHeader10.Flags10TvSystemType.DUAL);
            flags10tvCombo.SelectedIndex = 0;
        }

        private void BindPrgRamWithBattery()
        {
            // ValueMember "Bytes" lets OpenRom select by byte count and SaveRom read SelectedValue
            // as an int.
            cboPrgRamBattery.ValueMember = "Bytes";
            cboPrgRamBattery.DisplayMember = "Label";
            cboPrgRamBattery.DataSource = PrgRamIndicator.GetList();
        }

        private void BindPrgRamNoBattery()
        {
            cboPrgRamNoBattery.ValueMember = "Bytes";
            cboPrgRamNoBattery.DisplayMember = "Label";
            cboPrgRamNoBattery.DataSource = PrgRamIndicator.GetList();
        }

        private void BindVRAMWithBattery()
        {
            cboVramBattery.ValueMember = "Bytes";
            cboVramBattery.DisplayMember = "Label";
            cboVramBattery.DataSource = PrgRamIndicator.GetList();
        }

        private void BindVRAMNoBattery()
        {
            cboVramNoBattery.ValueMember = "Bytes";
            cboVramNoBattery.DisplayMember = "Label";
            cboVramNoBattery.DataSource = PrgRamIndicator.GetList();
        }

        private void BindVer2TV()
        {
            // Every timing option, labelled by its enum name and valued by the option itself.
            var data = Enum.GetValues(typeof(iNESHeader20.CpuPpuTimingOption))
                .Cast<iNESHeader20.CpuPpuTimingOption>()
                .Select(v => new ComboItem<string, iNESHeader20.CpuPpuTimingOption>(v.ToString(), v))
                .ToList();
            cboTvSystemV2.ValueMember = "Value";
            cboTvSystemV2.DisplayMember = "Label";
            cboTvSystemV2.DataSource = data;
        }

        private void BindVsPPU()
        {
            // Emptied first and filled only while VsUnisystem is selected; for any other platform
            // the combo has no items.
            cboVsPPU.DataSource = null;
            if (this.PlatformSelection == iNESHeader.PlatformOption.VsUnisystem)
            {
                // Pairs each option with its name, giving the name as Label and the option as
                // Value.
                var data = Enum.GetValues(typeof(iNESHeader20.VsPPUOption))
                    .Cast<iNESHeader20.VsPPUOption>()
                    .ToList()
                    .ToDictionary(v => v, v => v.ToString())
                    .Select(v => new ComboItem<string, iNESHeader20.VsPPUOption>(v.Value, v.Key))
                    .ToList();
                cboVsPPU.ValueMember = "Value";
                cboVsPPU.DisplayMember = "Label";
                cboVsPPU.DataSource = data;
            }
        }

        private void BindVsMode()
        {
            cboVsMode.DataSource = null;
            if (this.PlatformSelection == iNESHeader.PlatformOption.VsUnisystem)
            {
                var data = Enum.GetValues(typeof(iNESHeader20.VsModeOption))
                    .Cast<iNESHeader20.VsModeOption>()
                    .ToList()
                    .ToDictionary(v => v, v => v.ToString())
                    .Select(v => new ComboItem<string, iNESHeader20.VsModeOption>(v.Value, v.Key))
                    .ToList();
                cboVsMode.ValueMember = "Value";
                cboVsMode.DisplayMember = "Label";
                cboVsMode.DataSource = data;
            }
        }

        private void BindExtendedConsole()
        {
            cboExtendedConsole.DataSource = null;
            if (this.PlatformSelection == iNESHeader.PlatformOption.Extended)
            {
                // Only options whose numeric value is 3 or more, sorted by label.
                List<ComboItem<string, iNESHeader20.ExtendedConsoleOption>> data = Enum.GetValues(typeof(iNESHeader20.ExtendedConsoleOption))
                    .Cast<iNESHeader20.ExtendedConsoleOption>()
                    .Where(v => (int)v >= 3)
                    .ToList()
                    .ToDictionary(v => v, v => v.ToString())
                    .Select(v => new ComboItem<string, iNESHeader20.ExtendedConsoleOption>(v.Value, v.Key))
                    .OrderBy(p => p.Label)
                    .ToList();
                cboExtendedConsole.ValueMember = "Value";
                cboExtendedConsole.DisplayMember = "Label";
                cboExtendedConsole.DataSource = data;
            }
        }

        private void BindExpansion()
        {
            var data = Enum.GetValues(typeof(iNESHeader20.ExpansionDevices))
                .Cast<iNESHeader20.ExpansionDevices>()
                .OrderBy(v => v.ToString())
                .ToList();
            // Sorted by name, then option 0 is moved to the front so it is listed first.
            data.Remove((iNESHeader20.ExpansionDevices)0);
            data.Insert(0, (iNESHeader20.ExpansionDevices)0);

            // Each label starts with the value in two hex digits, so value 26 shows "1A" followed
            // by the name.
            var list = data
                .Select(v => new ComboItem<string, iNESHeader20.ExpansionDevices>(string.Format("{0:X2} {1}", (int)v, v), v))
                .ToList();
            cboExpansionDevice.ValueMember = "Value";
            cboExpansionDevice.DisplayMember = "Label";
            cboExpansionDevice.DataSource = list;
        }

        private void ConfigureVsInputs(bool enabled)
        {
            // Sets whether the user can change the Vs selectors, then rebinds them for the current
            // platform.
            cboVsPPU.Enabled = enabled;
            cboVsMode.Enabled = enabled;
            BindVsMode();
            BindVsPPU();
        }

        private void ConfigureExtendedConsoleInputs(bool enabled)
        {
            cboExtendedConsole.Enabled = enabled;
            BindExtendedConsole();
        }

        private void ToggleMiscRomsInput()
        {
            // The misc ROM group is enabled for Playchoice10 in either format. Under NES 2.0 it is
            // also enabled for mapper 86 with submapper 1, or for mapper 355. SaveRom reads
            // gbMiscRoms.Enabled to decide whether misc parts are counted and written.
            var enabled = false;
            if (PlatformSelection == iNESHeader.PlatformOption.Playchoice10)
            {
                enabled = true; // set for regardless of format selection
            }
            else if (FormatSelection == iNESHeader.FormatIDOption.NES2)
            {
                if (mapperNud.Value == 86 && submapperNud.Value == 1)
                {
                    enabled = true;
                }
                else if (mapperNud.Value == 355)
                {
                    enabled = true;
                }
            }

            gbMiscRoms.Enabled = enabled;
        }

        private void SaveRom(string filename)
        {
            var format = (string)formatCombo.SelectedItem;

            // The header is built fresh from the controls; values from the opened file's header
            // reach it only through them.
            var rom = new iNES(format);
            rom.Header.Mapper = (int)this.mapperNud.Value;
            // Turns the selected mirroring name back into the enum value.
            rom.Header.Mirroring = (famiROM.iNESHeader.MirroringOption)Enum.Parse(typeof(famiROM.iNESHeader.MirroringOption), (string)mirroringCombo.SelectedValue);
            rom.Header.IsBatteryBackup = batteryCheck.Checked;
            rom.Header.Platform = this.PlatformSelection;

            // Stays 0 under 1.0, so misc ROMs are never written in that format, even for
            // Playchoice10.
            var miscRomCount = 0;

            if (format == "1.0")
            {
                var header10 = (iNESHeader10)rom.Header;
                header10.PrgRamByteCount = (int)prgRamUnitsNud.Value * 1024;
                header10.Flags9TvSystem = (famiROM.iNESHeader10.Flags9TvSystemType)flags9TVCombo.SelectedItem;
                header10.Flags10TvSystem = (famiROM.iNESHeader10.Flags10TvSystemType)flags10tvCombo.SelectedItem;
                header10.Flags10SRAMat6000notPresent = flags10sramCheckbox.Checked;
                header10.Flags10HasBusConflicts = flags10busConflictCheckbox.Checked;
            }
            else if (format == "2.0")
            {
                var header20 = (iNESHeader20)rom.Header;
                header20.Submapper = (int)submapperNud.Value;
                header20.PrgRamWithBatteryByteCount = (int)cboPrgRamBattery.SelectedValue;
                header20.PrgRamNoBatteryByteCount = (int)cboPrgRamNoBattery.SelectedValue;
                header20.VRamWithBatteryByteCount = (int)cboVramBattery.SelectedValue;
                header20.VRamNoBatteryByteCount = (int)cboVramNoBattery.SelectedValue;
                header20.CpuPpuTiming = (iNESHeader20.CpuPpuTimingOption)cboTvSystemV2.SelectedValue;
                if (header20.Platform == iNESHeader.PlatformOption.VsUnisystem)
                {
                    header20.VsMode = (iNESHeader20.VsModeOption)cboVsMode.SelectedValue;
                    header20.VsPPU = (iNESHeader20.VsPPUOption)cboVsPPU.SelectedValue;
                }
                else if (header20.Platform == iNESHeader.PlatformOption.Extended)
                {
                    header20.ExtendedConsoleType = (iNESHeader20.ExtendedConsoleOption)cboExtendedConsole.SelectedValue;
                }
                header20.ExpansionDevice = (iNESHeader20.ExpansionDevices)cboExpansionDevice.SelectedValue;

                if (gbMiscRoms.Enabled)
                {
                    // Under 2.0 the count is the working list's size only while the misc ROM group
                    // is enabled; otherwise it stays 0 and the parts are skipped.
                    miscRomCount = _workingData.miscRoms.Count;
                }
                header20.MiscRomCount = miscRomCount;
            }

            if (tabControl1.SelectedIndex == 0) // build from binaries
            {
                // build prg rom from list of binaries
                if (_workingData.prgBin != null)
                {
                    // Concatenates the PRG parts in list order; two 16384-byte parts give a
                    // 32768-byte PRG and a PRGbyteCount of 32768. An empty list gives a
                    // zero-length array.
                    var prgBytes = 0;
                    for (int i = 0; i < _workingData.prgBin.Count; i++)
                    {
                        prgBytes += _workingData.prgBin[i].Data.Length;
                    }

                    var prg = new byte[prgBytes];
                    var ndx = 0;
                    for (int i = 0; i < _workingData.prgBin.Count; i++)
                    {
                        _workingData.prgBin[i].Data.CopyTo(prg, ndx);
                        ndx += _workingData.prgBin[i].Data.Length;
                    }
                    rom.PRGrom = prg;
                    rom.Header.PRGbyteCount = rom.PRGrom.Length;
                }

                // build chr rom from list of binaries
                if (_workingData.chrBin != null)
                {
                    // The CHR parts are concatenated the same way, and CHRbyteCount is taken from
                    // the result.
                    var chrBytes = 0;
                    for (int i = 0; i < _workingData.chrBin.Count; i++)
                    {
                        chrBytes += _workingData.chrBin[i].Data.Length;
                    }

                    var chr = new byte[chrBytes];
                    var ndx = 0;
                    for (int i = 0; i < _workingData.chrBin.Count; i++)
                    {
                        _workingData.chrBin[i].Data.CopyTo(chr, ndx);
                        ndx += _workingData.chrBin[i].Data.Length;
                    }
                    rom.CHRrom = chr;
                    rom.Header.CHRbyteCount = rom.CHRrom.Length;
                }

                if (_workingData.trainerBin != null)
                {
                    // Checked again because a trainer taken from an opened file never went through
                    // selectTrainerBtn_Click's size test.
                    if (_workingData.trainerBin.Data.Length != iNES.TRAINER_LENGTH)
                    {
                        throw new Exception("invalid trainer size");
                    }
                    rom.TrainerRom = _workingData.trainerBin.Data;
                    rom.Header.IsTrained = true;
                }
                else
                {
                    rom.Header.IsTrained = false;
                }

                if (miscRomCount > 0)
                {
                    rom.MiscRoms = new List<Bin>();
                    rom.MiscRoms.AddRange(_workingData.miscRoms);
                }

                if (_workingData.titleBin != null)
                {
                    rom.EmbeddedTitleData = _workingData.titleBin.Data;
                }

                // Write order: header, trainer when flagged, PRG, CHR, misc ROMs in list order,
                // then title.
                using (var fs = System.IO.File.Create(filename))
                {
                    // The header is converted to bytes by its explicit cast to byte[], and
                    // HEADER_LENGTH bytes of that are written.
                    fs.Write((byte[])rom.Header, 0, iNES.HEADER_LENGTH);
                    if (rom.Header.IsTrained)
                    {
                        fs.Write(rom.TrainerRom, 0, iNES.TRAINER_LENGTH);
                    }
                    if (rom.PRGrom != null)
                    {
                        fs.Write(rom.PRGrom, 0, rom.PRGrom.Length);
                    }

                    if (rom.CHRrom != null)
                    {
                        fs.Write(rom.CHRrom, 0, rom.CHRrom.Length);
                    }

                    if (miscRomCount > 0)
                    {
                        foreach (var misc in rom.MiscRoms)
                        {
                            fs.Write(misc.Data, 0, misc.Data.Length);
                        }
                    }

                    if (rom.EmbeddedTitleData != null)
                    {
                        fs.Write(rom.EmbeddedTitleData, 0, rom.EmbeddedTitleData.Length);
                    }

                    fs.Close();
                }
            }
            else if (tabControl1.SelectedIndex == 1) // don't touch binaries and just rewrite header
            {
                // On the manual tab the header sizes come from the KB boxes (48 becomes 49152
                // bytes), and the trained flag and misc count come from their controls. The binary
                // parts are not rebuilt.
                var prgk = (int)prgSizeNumericUpDown.Value;
                rom.Header.PRGbyteCount = prgk * 1024;

                var chrk = (int)chrSizeNumericUpDown.Value;
                rom.Header.CHRbyteCount = chrk * 1024;

                rom.Header.IsTrained = isTrainedCheckBox.Checked;

                if (rom.Header.FormatID == iNESHeader.FormatIDOption.NES2)
                {
                    ((iNESHeader20)rom.Header).MiscRomCount = (int)nudMiscRomCount.Value;
                }

                using (var fs = System.IO.File.Create(filename))
                {
                    fs.Write((byte[])rom.Header, 0, iNES.HEADER_LENGTH);

                    // Everything after the opened file's header is copied byte for byte, so the
                    // new header must describe that data. With no opened file, only the header is
                    // written.
                    if (_original != null && _original.FileContent != null)
                    {
                        var remainder = _original.FileContent.Length - iNES.HEADER_LENGTH;
                        if (remainder > 0)
                        {
                            fs.Write(_original.FileContent, iNES.HEADER_LENGTH, remainder);
                        }
                    }

                    fs.Close();
                }
            }
            else
            {
                // Only tab indexes 0 and 1 have a build path.
                throw new NotImplementedException("unknown rom build");
            }
        }

        /// <summary>
        /// Returns the highest power of two not above value by counting right shifts until the
        /// value reaches zero. 4080 takes 11 shifts, giving 2048; an input of 0 or 1 returns 1.
        /// </summary>
        private int GetMaxPower2(int value)
        {
            var i = 0;
            while ((value = value >> 1) > 0)
            {
                i++;
            }
            return 1 << i;
        }
        #endregion

    }
}
