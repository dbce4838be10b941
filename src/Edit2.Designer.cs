namespace famiROM
{
    partial class Edit2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Edit2));
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.batteryCheck = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.mirroringCombo = new System.Windows.Forms.ComboBox();
            this.saveAsButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.platformCombo = new System.Windows.Forms.ComboBox();
            this.mapperNud = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.prgRamUnitsNud = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.flags9TVCombo = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.gbV1Unofficial = new System.Windows.Forms.GroupBox();
            this.flags10busConflictCheckbox = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.flags10sramCheckbox = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.flags10tvCombo = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.newButton = new System.Windows.Forms.Button();
            this.openRomButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.formatCombo = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gbMiscRoms = new System.Windows.Forms.GroupBox();
            this.btnMiscRomUp = new System.Windows.Forms.Button();
            this.btnAddMiscRom = new System.Windows.Forms.Button();
            this.btnMiscRomDown = new System.Windows.Forms.Button();
            this.btnRemMiscRom = new System.Windows.Forms.Button();
            this.lbMiscRoms = new System.Windows.Forms.ListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.removeTrainerButton = new System.Windows.Forms.Button();
            this.selectTrainerBtn = new System.Windows.Forms.Button();
            this.trainerBinLabel = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chrListbox = new System.Windows.Forms.ListBox();
            this.loadChrButton = new System.Windows.Forms.Button();
            this.removeChrButton = new System.Windows.Forms.Button();
            this.chrDownButton = new System.Windows.Forms.Button();
            this.chrUpButton = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.prgListbox = new System.Windows.Forms.ListBox();
            this.loadPrgButton = new System.Windows.Forms.Button();
            this.prgDownButton = new System.Windows.Forms.Button();
            this.removePrgButton = new System.Windows.Forms.Button();
            this.prgUpButton = new System.Windows.Forms.Button();
            this.gbTitle = new System.Windows.Forms.GroupBox();
            this.btnRemTitle = new System.Windows.Forms.Button();
            this.btnSelectTitle = new System.Windows.Forms.Button();
            this.lblTitleFile = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.nudMiscRomCount = new System.Windows.Forms.NumericUpDown();
            this.allowOddSizeCheckBox = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.isTrainedCheckBox = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chrSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.prgSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cboExpansionDevice = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cboExtendedConsole = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cboVsMode = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cboVsPPU = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cboTvSystemV2 = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cboVramNoBattery = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cboVramBattery = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cboPrgRamNoBattery = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cboPrgRamBattery = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.submapperNud = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mapperNud)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prgRamUnitsNud)).BeginInit();
            this.gbV1Unofficial.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbMiscRoms.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbTitle.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMiscRomCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prgSizeNumericUpDown)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.submapperNud)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 41);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 17);
            this.label6.TabIndex = 11;
            this.label6.Text = "mapper";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 95);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 17);
            this.label7.TabIndex = 10;
            this.label7.Text = "battery";
            // 
            // batteryCheck
            // 
            this.batteryCheck.AutoSize = true;
            this.batteryCheck.Location = new System.Drawing.Point(86, 96);
            this.batteryCheck.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.batteryCheck.Name = "batteryCheck";
            this.batteryCheck.Size = new System.Drawing.Size(18, 17);
            this.batteryCheck.TabIndex = 9;
            this.batteryCheck.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 68);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 17);
            this.label11.TabIndex = 7;
            this.label11.Text = "mirroring";
            // 
            // mirroringCombo
            // 
            this.mirroringCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mirroringCombo.FormattingEnabled = true;
            this.mirroringCombo.Location = new System.Drawing.Point(86, 65);
            this.mirroringCombo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.mirroringCombo.Name = "mirroringCombo";
            this.mirroringCombo.Size = new System.Drawing.Size(120, 25);
            this.mirroringCombo.TabIndex = 8;
            // 
            // saveAsButton
            // 
            this.saveAsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.saveAsButton.Location = new System.Drawing.Point(235, 2);
            this.saveAsButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.saveAsButton.Name = "saveAsButton";
            this.saveAsButton.Size = new System.Drawing.Size(74, 23);
            this.saveAsButton.TabIndex = 2;
            this.saveAsButton.Text = "save as";
            this.saveAsButton.UseVisualStyleBackColor = true;
            this.saveAsButton.Click += new System.EventHandler(this.saveAsButton_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 121);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 17);
            this.label12.TabIndex = 6;
            this.label12.Text = "platform";
            // 
            // platformCombo
            // 
            this.platformCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.platformCombo.FormattingEnabled = true;
            this.platformCombo.Location = new System.Drawing.Point(86, 118);
            this.platformCombo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.platformCombo.Name = "platformCombo";
            this.platformCombo.Size = new System.Drawing.Size(120, 25);
            this.platformCombo.TabIndex = 5;
            this.platformCombo.SelectedIndexChanged += new System.EventHandler(this.platformCombo_SelectedIndexChanged);
            // 
            // mapperNud
            // 
            this.mapperNud.Location = new System.Drawing.Point(86, 39);
            this.mapperNud.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.mapperNud.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.mapperNud.Name = "mapperNud";
            this.mapperNud.Size = new System.Drawing.Size(120, 23);
            this.mapperNud.TabIndex = 4;
            this.mapperNud.ValueChanged += new System.EventHandler(this.mapperNud_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.prgRamUnitsNud);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.flags9TVCombo);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Location = new System.Drawing.Point(6, 145);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Size = new System.Drawing.Size(217, 81);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "iNES 1.0 extended";
            this.toolTip1.SetToolTip(this.groupBox1, "These are official properties but may not be recognized by emulators");
            // 
            // prgRamUnitsNud
            // 
            this.prgRamUnitsNud.Increment = new decimal(new int[] { 8, 0, 0, 0 });
            this.prgRamUnitsNud.Location = new System.Drawing.Point(80, 19);
            this.prgRamUnitsNud.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.prgRamUnitsNud.Maximum = new decimal(new int[] { 2040, 0, 0, 0 });
            this.prgRamUnitsNud.Name = "prgRamUnitsNud";
            this.prgRamUnitsNud.Size = new System.Drawing.Size(120, 23);
            this.prgRamUnitsNud.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 21);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 17);
            this.label8.TabIndex = 1;
            this.label8.Text = "wram KB";
            // 
            // flags9TVCombo
            // 
            this.flags9TVCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flags9TVCombo.FormattingEnabled = true;
            this.flags9TVCombo.Items.AddRange(new object[] { "0", "1" });
            this.flags9TVCombo.Location = new System.Drawing.Point(80, 45);
            this.flags9TVCombo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.flags9TVCombo.Name = "flags9TVCombo";
            this.flags9TVCombo.Size = new System.Drawing.Size(120, 25);
            this.flags9TVCombo.TabIndex = 2;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 48);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 17);
            this.label13.TabIndex = 3;
            this.label13.Text = "tv system";
            // 
            // gbV1Unofficial
            // 
            this.gbV1Unofficial.Controls.Add(this.flags10busConflictCheckbox);
            this.gbV1Unofficial.Controls.Add(this.label16);
            this.gbV1Unofficial.Controls.Add(this.flags10sramCheckbox);
            this.gbV1Unofficial.Controls.Add(this.label15);
            this.gbV1Unofficial.Controls.Add(this.flags10tvCombo);
            this.gbV1Unofficial.Controls.Add(this.label14);
            this.gbV1Unofficial.Location = new System.Drawing.Point(6, 232);
            this.gbV1Unofficial.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbV1Unofficial.Name = "gbV1Unofficial";
            this.gbV1Unofficial.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbV1Unofficial.Size = new System.Drawing.Size(217, 105);
            this.gbV1Unofficial.TabIndex = 2;
            this.gbV1Unofficial.TabStop = false;
            this.gbV1Unofficial.Text = "iNES 1.0 unofficial";
            this.toolTip1.SetToolTip(this.gbV1Unofficial, "These are unofficial additions to the iNES spec. They are usually not recognized by emulators.");
            // 
            // flags10busConflictCheckbox
            // 
            this.flags10busConflictCheckbox.AutoSize = true;
            this.flags10busConflictCheckbox.Location = new System.Drawing.Point(182, 76);
            this.flags10busConflictCheckbox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.flags10busConflictCheckbox.Name = "flags10busConflictCheckbox";
            this.flags10busConflictCheckbox.Size = new System.Drawing.Size(18, 17);
            this.flags10busConflictCheckbox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.flags10busConflictCheckbox, "check this to indicate the rom is susceptible to bus conflicts, e.g. mapper 2 games");
            this.flags10busConflictCheckbox.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(4, 75);
            this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(86, 17);
            this.label16.TabIndex = 1;
            this.label16.Text = "bus conflicts";
            // 
            // flags10sramCheckbox
            // 
            this.flags10sramCheckbox.AutoSize = true;
            this.flags10sramCheckbox.Location = new System.Drawing.Point(182, 50);
            this.flags10sramCheckbox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.flags10sramCheckbox.Name = "flags10sramCheckbox";
            this.flags10sramCheckbox.Size = new System.Drawing.Size(18, 17);
            this.flags10sramCheckbox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.flags10sramCheckbox, "this property is checked to explicitly indicate the game does not use prg ram");
            this.flags10sramCheckbox.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(4, 49);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(98, 17);
            this.label15.TabIndex = 3;
            this.label15.Text = "wram disabled";
            // 
            // flags10tvCombo
            // 
            this.flags10tvCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flags10tvCombo.FormattingEnabled = true;
            this.flags10tvCombo.Items.AddRange(new object[] { "0", "1" });
            this.flags10tvCombo.Location = new System.Drawing.Point(80, 19);
            this.flags10tvCombo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.flags10tvCombo.Name = "flags10tvCombo";
            this.flags10tvCombo.Size = new System.Drawing.Size(120, 25);
            this.flags10tvCombo.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(4, 22);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 17);
            this.label14.TabIndex = 5;
            this.label14.Text = "tv system";
            // 
            // newButton
            // 
            this.newButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.newButton.Location = new System.Drawing.Point(0, 2);
            this.newButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(74, 23);
            this.newButton.TabIndex = 0;
            this.newButton.Text = "new";
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // openRomButton
            // 
            this.openRomButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.openRomButton.Location = new System.Drawing.Point(78, 2);
            this.openRomButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.openRomButton.Name = "openRomButton";
            this.openRomButton.Size = new System.Drawing.Size(74, 23);
            this.openRomButton.TabIndex = 1;
            this.openRomButton.Text = "open";
            this.openRomButton.UseVisualStyleBackColor = true;
            this.openRomButton.Click += new System.EventHandler(this.openRomButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 15);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "format";
            // 
            // formatCombo
            // 
            this.formatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatCombo.FormattingEnabled = true;
            this.formatCombo.Items.AddRange(new object[] { "iNES 1.0" });
            this.formatCombo.Location = new System.Drawing.Point(86, 12);
            this.formatCombo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.formatCombo.Name = "formatCombo";
            this.formatCombo.Size = new System.Drawing.Size(120, 25);
            this.formatCombo.TabIndex = 1;
            this.formatCombo.SelectedIndexChanged += new System.EventHandler(this.formatCombo_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1 });
            this.statusStrip1.Location = new System.Drawing.Point(0, 476);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(554, 25);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(151, 20);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(241, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.newButton);
            this.splitContainer1.Panel2.Controls.Add(this.openRomButton);
            this.splitContainer1.Panel2.Controls.Add(this.saveAsButton);
            this.splitContainer1.Size = new System.Drawing.Size(313, 476);
            this.splitContainer1.SplitterDistance = 444;
            this.splitContainer1.TabIndex = 12;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(313, 444);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gbMiscRoms);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.gbTitle);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage1.Size = new System.Drawing.Size(305, 414);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "binaries";
            this.tabPage1.ToolTipText = "provide binaries and generate header values automatically";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gbMiscRoms
            // 
            this.gbMiscRoms.Controls.Add(this.btnMiscRomUp);
            this.gbMiscRoms.Controls.Add(this.btnAddMiscRom);
            this.gbMiscRoms.Controls.Add(this.btnMiscRomDown);
            this.gbMiscRoms.Controls.Add(this.btnRemMiscRom);
            this.gbMiscRoms.Controls.Add(this.lbMiscRoms);
            this.gbMiscRoms.Location = new System.Drawing.Point(5, 166);
            this.gbMiscRoms.Name = "gbMiscRoms";
            this.gbMiscRoms.Size = new System.Drawing.Size(295, 80);
            this.gbMiscRoms.TabIndex = 15;
            this.gbMiscRoms.TabStop = false;
            this.gbMiscRoms.Text = "misc roms";
            this.toolTip1.SetToolTip(this.gbMiscRoms, "Only enabled for certain cases\r\nPC10: INST ROM (8K), PROM Data (16B), PROM Counter Out data (16B)\r\nMapper 086.1: speech data ROM\r\nMapper 355: embedded PIC16C54 ROM");
            // 
            // btnMiscRomUp
            // 
            this.btnMiscRomUp.Font = new System.Drawing.Font("Impact", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMiscRomUp.Location = new System.Drawing.Point(260, 22);
            this.btnMiscRomUp.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnMiscRomUp.Name = "btnMiscRomUp";
            this.btnMiscRomUp.Size = new System.Drawing.Size(30, 23);
            this.btnMiscRomUp.TabIndex = 16;
            this.btnMiscRomUp.Text = "▲";
            this.btnMiscRomUp.UseVisualStyleBackColor = true;
            this.btnMiscRomUp.Click += new System.EventHandler(this.btnMiscRomUp_Click);
            // 
            // btnAddMiscRom
            // 
            this.btnAddMiscRom.Location = new System.Drawing.Point(196, 22);
            this.btnAddMiscRom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnAddMiscRom.Name = "btnAddMiscRom";
            this.btnAddMiscRom.Size = new System.Drawing.Size(60, 23);
            this.btnAddMiscRom.TabIndex = 16;
            this.btnAddMiscRom.Text = "add";
            this.btnAddMiscRom.UseVisualStyleBackColor = true;
            this.btnAddMiscRom.Click += new System.EventHandler(this.btnAddMiscRom_Click);
            // 
            // btnMiscRomDown
            // 
            this.btnMiscRomDown.Font = new System.Drawing.Font("Impact", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMiscRomDown.Location = new System.Drawing.Point(260, 51);
            this.btnMiscRomDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnMiscRomDown.Name = "btnMiscRomDown";
            this.btnMiscRomDown.Size = new System.Drawing.Size(30, 23);
            this.btnMiscRomDown.TabIndex = 17;
            this.btnMiscRomDown.Text = "▼";
            this.btnMiscRomDown.UseVisualStyleBackColor = true;
            this.btnMiscRomDown.Click += new System.EventHandler(this.btnMiscRomDown_Click);
            // 
            // btnRemMiscRom
            // 
            this.btnRemMiscRom.Location = new System.Drawing.Point(196, 51);
            this.btnRemMiscRom.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnRemMiscRom.Name = "btnRemMiscRom";
            this.btnRemMiscRom.Size = new System.Drawing.Size(60, 23);
            this.btnRemMiscRom.TabIndex = 17;
            this.btnRemMiscRom.Text = "remove";
            this.btnRemMiscRom.UseVisualStyleBackColor = true;
            this.btnRemMiscRom.Click += new System.EventHandler(this.btnRemMiscRom_Click);
            // 
            // lbMiscRoms
            // 
            this.lbMiscRoms.FormattingEnabled = true;
            this.lbMiscRoms.IntegralHeight = false;
            this.lbMiscRoms.ItemHeight = 17;
            this.lbMiscRoms.Location = new System.Drawing.Point(5, 22);
            this.lbMiscRoms.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.lbMiscRoms.Name = "lbMiscRoms";
            this.lbMiscRoms.Size = new System.Drawing.Size(187, 52);
            this.lbMiscRoms.TabIndex = 14;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.removeTrainerButton);
            this.groupBox3.Controls.Add(this.selectTrainerBtn);
            this.groupBox3.Controls.Add(this.trainerBinLabel);
            this.groupBox3.Location = new System.Drawing.Point(5, 246);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox3.Size = new System.Drawing.Size(295, 80);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "trainer bin";
            this.toolTip1.SetToolTip(this.groupBox3, "Anything here is generally an old FFE mapper patch. New roms should have no use for this.\r\nFunctionality provided for legacy support, but recommended to omit.");
            // 
            // removeTrainerButton
            // 
            this.removeTrainerButton.Location = new System.Drawing.Point(83, 22);
            this.removeTrainerButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.removeTrainerButton.Name = "removeTrainerButton";
            this.removeTrainerButton.Size = new System.Drawing.Size(74, 23);
            this.removeTrainerButton.TabIndex = 0;
            this.removeTrainerButton.Text = "remove";
            this.removeTrainerButton.UseVisualStyleBackColor = true;
            this.removeTrainerButton.Click += new System.EventHandler(this.removeTrainerButton_Click);
            // 
            // selectTrainerBtn
            // 
            this.selectTrainerBtn.Location = new System.Drawing.Point(5, 22);
            this.selectTrainerBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.selectTrainerBtn.Name = "selectTrainerBtn";
            this.selectTrainerBtn.Size = new System.Drawing.Size(74, 23);
            this.selectTrainerBtn.TabIndex = 2;
            this.selectTrainerBtn.Text = "select";
            this.selectTrainerBtn.UseVisualStyleBackColor = true;
            this.selectTrainerBtn.Click += new System.EventHandler(this.selectTrainerBtn_Click);
            // 
            // trainerBinLabel
            // 
            this.trainerBinLabel.AutoSize = true;
            this.trainerBinLabel.Location = new System.Drawing.Point(5, 53);
            this.trainerBinLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.trainerBinLabel.Name = "trainerBinLabel";
            this.trainerBinLabel.Size = new System.Drawing.Size(46, 17);
            this.trainerBinLabel.TabIndex = 3;
            this.trainerBinLabel.Text = "label9";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.chrListbox);
            this.groupBox6.Controls.Add(this.loadChrButton);
            this.groupBox6.Controls.Add(this.removeChrButton);
            this.groupBox6.Controls.Add(this.chrDownButton);
            this.groupBox6.Controls.Add(this.chrUpButton);
            this.groupBox6.Location = new System.Drawing.Point(5, 86);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(295, 80);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "CHR bin";
            // 
            // chrListbox
            // 
            this.chrListbox.FormattingEnabled = true;
            this.chrListbox.IntegralHeight = false;
            this.chrListbox.ItemHeight = 17;
            this.chrListbox.Location = new System.Drawing.Point(5, 22);
            this.chrListbox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chrListbox.Name = "chrListbox";
            this.chrListbox.Size = new System.Drawing.Size(187, 52);
            this.chrListbox.TabIndex = 12;
            // 
            // loadChrButton
            // 
            this.loadChrButton.Location = new System.Drawing.Point(196, 22);
            this.loadChrButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.loadChrButton.Name = "loadChrButton";
            this.loadChrButton.Size = new System.Drawing.Size(60, 23);
            this.loadChrButton.TabIndex = 3;
            this.loadChrButton.Text = "add";
            this.loadChrButton.UseVisualStyleBackColor = true;
            this.loadChrButton.Click += new System.EventHandler(this.loadChrButton_Click);
            // 
            // removeChrButton
            // 
            this.removeChrButton.Location = new System.Drawing.Point(196, 51);
            this.removeChrButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.removeChrButton.Name = "removeChrButton";
            this.removeChrButton.Size = new System.Drawing.Size(60, 23);
            this.removeChrButton.TabIndex = 11;
            this.removeChrButton.Text = "remove";
            this.removeChrButton.UseVisualStyleBackColor = true;
            this.removeChrButton.Click += new System.EventHandler(this.removeChrButton_Click);
            // 
            // chrDownButton
            // 
            this.chrDownButton.Font = new System.Drawing.Font("Impact", 8.25F);
            this.chrDownButton.Location = new System.Drawing.Point(260, 51);
            this.chrDownButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chrDownButton.Name = "chrDownButton";
            this.chrDownButton.Size = new System.Drawing.Size(30, 23);
            this.chrDownButton.TabIndex = 6;
            this.chrDownButton.Text = "▼";
            this.chrDownButton.UseVisualStyleBackColor = true;
            this.chrDownButton.Click += new System.EventHandler(this.chrDownButton_Click);
            // 
            // chrUpButton
            // 
            this.chrUpButton.Font = new System.Drawing.Font("Impact", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chrUpButton.Location = new System.Drawing.Point(260, 22);
            this.chrUpButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chrUpButton.Name = "chrUpButton";
            this.chrUpButton.Size = new System.Drawing.Size(30, 23);
            this.chrUpButton.TabIndex = 4;
            this.chrUpButton.Text = "▲";
            this.chrUpButton.UseVisualStyleBackColor = true;
            this.chrUpButton.Click += new System.EventHandler(this.chrUpButton_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.prgListbox);
            this.groupBox5.Controls.Add(this.loadPrgButton);
            this.groupBox5.Controls.Add(this.prgDownButton);
            this.groupBox5.Controls.Add(this.removePrgButton);
            this.groupBox5.Controls.Add(this.prgUpButton);
            this.groupBox5.Location = new System.Drawing.Point(5, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(295, 80);
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "PRG bin";
            // 
            // prgListbox
            // 
            this.prgListbox.FormattingEnabled = true;
            this.prgListbox.IntegralHeight = false;
            this.prgListbox.ItemHeight = 17;
            this.prgListbox.Location = new System.Drawing.Point(5, 22);
            this.prgListbox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.prgListbox.Name = "prgListbox";
            this.prgListbox.Size = new System.Drawing.Size(187, 52);
            this.prgListbox.TabIndex = 7;
            // 
            // loadPrgButton
            // 
            this.loadPrgButton.Location = new System.Drawing.Point(196, 22);
            this.loadPrgButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.loadPrgButton.Name = "loadPrgButton";
            this.loadPrgButton.Size = new System.Drawing.Size(60, 23);
            this.loadPrgButton.TabIndex = 1;
            this.loadPrgButton.Text = "add";
            this.loadPrgButton.UseVisualStyleBackColor = true;
            this.loadPrgButton.Click += new System.EventHandler(this.loadPrgButton_Click);
            // 
            // prgDownButton
            // 
            this.prgDownButton.Font = new System.Drawing.Font("Impact", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prgDownButton.Location = new System.Drawing.Point(260, 51);
            this.prgDownButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.prgDownButton.Name = "prgDownButton";
            this.prgDownButton.Size = new System.Drawing.Size(30, 23);
            this.prgDownButton.TabIndex = 10;
            this.prgDownButton.Text = "▼";
            this.prgDownButton.UseVisualStyleBackColor = true;
            this.prgDownButton.Click += new System.EventHandler(this.prgDownButton_Click);
            // 
            // removePrgButton
            // 
            this.removePrgButton.Location = new System.Drawing.Point(196, 51);
            this.removePrgButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.removePrgButton.Name = "removePrgButton";
            this.removePrgButton.Size = new System.Drawing.Size(60, 23);
            this.removePrgButton.TabIndex = 9;
            this.removePrgButton.Text = "remove";
            this.removePrgButton.UseVisualStyleBackColor = true;
            this.removePrgButton.Click += new System.EventHandler(this.removePrgButton_Click);
            // 
            // prgUpButton
            // 
            this.prgUpButton.Font = new System.Drawing.Font("Impact", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prgUpButton.Location = new System.Drawing.Point(260, 22);
            this.prgUpButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.prgUpButton.Name = "prgUpButton";
            this.prgUpButton.Size = new System.Drawing.Size(30, 23);
            this.prgUpButton.TabIndex = 8;
            this.prgUpButton.Text = "▲";
            this.prgUpButton.UseVisualStyleBackColor = true;
            this.prgUpButton.Click += new System.EventHandler(this.prgUpButton_Click);
            // 
            // gbTitle
            // 
            this.gbTitle.Controls.Add(this.btnRemTitle);
            this.gbTitle.Controls.Add(this.btnSelectTitle);
            this.gbTitle.Controls.Add(this.lblTitleFile);
            this.gbTitle.Location = new System.Drawing.Point(5, 326);
            this.gbTitle.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbTitle.Name = "gbTitle";
            this.gbTitle.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbTitle.Size = new System.Drawing.Size(295, 80);
            this.gbTitle.TabIndex = 6;
            this.gbTitle.TabStop = false;
            this.gbTitle.Text = "title bin";
            this.toolTip1.SetToolTip(this.gbTitle, resources.GetString("gbTitle.ToolTip"));
            // 
            // btnRemTitle
            // 
            this.btnRemTitle.Location = new System.Drawing.Point(83, 22);
            this.btnRemTitle.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnRemTitle.Name = "btnRemTitle";
            this.btnRemTitle.Size = new System.Drawing.Size(74, 23);
            this.btnRemTitle.TabIndex = 0;
            this.btnRemTitle.Text = "remove";
            this.btnRemTitle.UseVisualStyleBackColor = true;
            this.btnRemTitle.Click += new System.EventHandler(this.btnRemTitle_Click);
            // 
            // btnSelectTitle
            // 
            this.btnSelectTitle.Location = new System.Drawing.Point(5, 22);
            this.btnSelectTitle.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnSelectTitle.Name = "btnSelectTitle";
            this.btnSelectTitle.Size = new System.Drawing.Size(74, 23);
            this.btnSelectTitle.TabIndex = 2;
            this.btnSelectTitle.Text = "select";
            this.btnSelectTitle.UseVisualStyleBackColor = true;
            this.btnSelectTitle.Click += new System.EventHandler(this.btnSelectTitle_Click);
            // 
            // lblTitleFile
            // 
            this.lblTitleFile.AutoSize = true;
            this.lblTitleFile.Location = new System.Drawing.Point(5, 53);
            this.lblTitleFile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTitleFile.Name = "lblTitleFile";
            this.lblTitleFile.Size = new System.Drawing.Size(30, 17);
            this.lblTitleFile.TabIndex = 3;
            this.lblTitleFile.Text = "title";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.nudMiscRomCount);
            this.tabPage2.Controls.Add(this.allowOddSizeCheckBox);
            this.tabPage2.Controls.Add(this.label20);
            this.tabPage2.Controls.Add(this.isTrainedCheckBox);
            this.tabPage2.Controls.Add(this.label18);
            this.tabPage2.Controls.Add(this.chrSizeNumericUpDown);
            this.tabPage2.Controls.Add(this.label19);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.prgSizeNumericUpDown);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage2.Size = new System.Drawing.Size(305, 419);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "manual";
            this.tabPage2.ToolTipText = "leave data as is and overwrite header values";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 145);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 17);
            this.label10.TabIndex = 10;
            this.label10.Text = "misc roms";
            // 
            // nudMiscRomCount
            // 
            this.nudMiscRomCount.Location = new System.Drawing.Point(69, 142);
            this.nudMiscRomCount.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.nudMiscRomCount.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.nudMiscRomCount.Name = "nudMiscRomCount";
            this.nudMiscRomCount.Size = new System.Drawing.Size(120, 23);
            this.nudMiscRomCount.TabIndex = 9;
            // 
            // allowOddSizeCheckBox
            // 
            this.allowOddSizeCheckBox.AutoSize = true;
            this.allowOddSizeCheckBox.Location = new System.Drawing.Point(69, 72);
            this.allowOddSizeCheckBox.Name = "allowOddSizeCheckBox";
            this.allowOddSizeCheckBox.Size = new System.Drawing.Size(195, 21);
            this.allowOddSizeCheckBox.TabIndex = 0;
            this.allowOddSizeCheckBox.Text = "allow non power of 2 sizes";
            this.allowOddSizeCheckBox.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(91, 119);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(66, 17);
            this.label20.TabIndex = 1;
            this.label20.Text = "is trained";
            // 
            // isTrainedCheckBox
            // 
            this.isTrainedCheckBox.AutoSize = true;
            this.isTrainedCheckBox.Location = new System.Drawing.Point(69, 119);
            this.isTrainedCheckBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.isTrainedCheckBox.Name = "isTrainedCheckBox";
            this.isTrainedCheckBox.Size = new System.Drawing.Size(18, 17);
            this.isTrainedCheckBox.TabIndex = 2;
            this.isTrainedCheckBox.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(193, 45);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(26, 17);
            this.label18.TabIndex = 3;
            this.label18.Text = "KB";
            // 
            // chrSizeNumericUpDown
            // 
            this.chrSizeNumericUpDown.Increment = new decimal(new int[] { 8, 0, 0, 0 });
            this.chrSizeNumericUpDown.Location = new System.Drawing.Point(69, 43);
            this.chrSizeNumericUpDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chrSizeNumericUpDown.Maximum = new decimal(new int[] { 2040, 0, 0, 0 });
            this.chrSizeNumericUpDown.Name = "chrSizeNumericUpDown";
            this.chrSizeNumericUpDown.Size = new System.Drawing.Size(120, 23);
            this.chrSizeNumericUpDown.TabIndex = 4;
            this.chrSizeNumericUpDown.Value = new decimal(new int[] { 128, 0, 0, 0 });
            this.chrSizeNumericUpDown.ValueChanged += new System.EventHandler(this.chrSizeNumericUpDown_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 50);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(37, 17);
            this.label19.TabIndex = 5;
            this.label19.Text = "CHR";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(193, 19);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(26, 17);
            this.label17.TabIndex = 6;
            this.label17.Text = "KB";
            // 
            // prgSizeNumericUpDown
            // 
            this.prgSizeNumericUpDown.Increment = new decimal(new int[] { 16, 0, 0, 0 });
            this.prgSizeNumericUpDown.Location = new System.Drawing.Point(69, 17);
            this.prgSizeNumericUpDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.prgSizeNumericUpDown.Maximum = new decimal(new int[] { 4080, 0, 0, 0 });
            this.prgSizeNumericUpDown.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
            this.prgSizeNumericUpDown.Name = "prgSizeNumericUpDown";
            this.prgSizeNumericUpDown.Size = new System.Drawing.Size(120, 23);
            this.prgSizeNumericUpDown.TabIndex = 7;
            this.prgSizeNumericUpDown.Value = new decimal(new int[] { 256, 0, 0, 0 });
            this.prgSizeNumericUpDown.ValueChanged += new System.EventHandler(this.prgSizeNumericUpDown_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 24);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 17);
            this.label4.TabIndex = 8;
            this.label4.Text = "PRG";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cboExpansionDevice);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.cboExtendedConsole);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.cboVsMode);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.cboVsPPU);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.cboTvSystemV2);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.cboVramNoBattery);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.cboVramBattery);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.cboPrgRamNoBattery);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.cboPrgRamBattery);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.submapperNud);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(6, 145);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(217, 332);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "NES 2.0";
            this.groupBox4.Visible = false;
            // 
            // cboExpansionDevice
            // 
            this.cboExpansionDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExpansionDevice.FormattingEnabled = true;
            this.cboExpansionDevice.Items.AddRange(new object[] { "0", "1" });
            this.cboExpansionDevice.Location = new System.Drawing.Point(87, 296);
            this.cboExpansionDevice.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboExpansionDevice.Name = "cboExpansionDevice";
            this.cboExpansionDevice.Size = new System.Drawing.Size(113, 25);
            this.cboExpansionDevice.TabIndex = 30;
            this.cboExpansionDevice.SelectedIndexChanged += new System.EventHandler(this.cboExpansionDevice_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(4, 299);
            this.label29.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(79, 17);
            this.label29.TabIndex = 31;
            this.label29.Text = "exp. device";
            // 
            // cboExtendedConsole
            // 
            this.cboExtendedConsole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExtendedConsole.FormattingEnabled = true;
            this.cboExtendedConsole.Items.AddRange(new object[] { "0", "1" });
            this.cboExtendedConsole.Location = new System.Drawing.Point(87, 265);
            this.cboExtendedConsole.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboExtendedConsole.Name = "cboExtendedConsole";
            this.cboExtendedConsole.Size = new System.Drawing.Size(113, 25);
            this.cboExtendedConsole.TabIndex = 28;
            this.cboExtendedConsole.SelectedIndexChanged += new System.EventHandler(this.cboExtendedConsole_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(4, 268);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(83, 17);
            this.label27.TabIndex = 29;
            this.label27.Text = "ext. console";
            // 
            // cboVsMode
            // 
            this.cboVsMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVsMode.FormattingEnabled = true;
            this.cboVsMode.Items.AddRange(new object[] { "0", "1" });
            this.cboVsMode.Location = new System.Drawing.Point(87, 234);
            this.cboVsMode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboVsMode.Name = "cboVsMode";
            this.cboVsMode.Size = new System.Drawing.Size(113, 25);
            this.cboVsMode.TabIndex = 26;
            this.cboVsMode.SelectedIndexChanged += new System.EventHandler(this.cboVsMode_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(4, 237);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(67, 17);
            this.label26.TabIndex = 27;
            this.label26.Text = "Vs. Mode";
            // 
            // cboVsPPU
            // 
            this.cboVsPPU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVsPPU.FormattingEnabled = true;
            this.cboVsPPU.Items.AddRange(new object[] { "0", "1" });
            this.cboVsPPU.Location = new System.Drawing.Point(87, 203);
            this.cboVsPPU.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboVsPPU.Name = "cboVsPPU";
            this.cboVsPPU.Size = new System.Drawing.Size(113, 25);
            this.cboVsPPU.TabIndex = 24;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(4, 206);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(60, 17);
            this.label25.TabIndex = 25;
            this.label25.Text = "Vs. PPU";
            // 
            // cboTvSystemV2
            // 
            this.cboTvSystemV2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTvSystemV2.FormattingEnabled = true;
            this.cboTvSystemV2.Items.AddRange(new object[] { "0", "1" });
            this.cboTvSystemV2.Location = new System.Drawing.Point(87, 172);
            this.cboTvSystemV2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboTvSystemV2.Name = "cboTvSystemV2";
            this.cboTvSystemV2.Size = new System.Drawing.Size(113, 25);
            this.cboTvSystemV2.TabIndex = 22;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(4, 175);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(45, 17);
            this.label24.TabIndex = 23;
            this.label24.Text = "timing";
            // 
            // cboVramNoBattery
            // 
            this.cboVramNoBattery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVramNoBattery.FormattingEnabled = true;
            this.cboVramNoBattery.Items.AddRange(new object[] { "0", "1" });
            this.cboVramNoBattery.Location = new System.Drawing.Point(87, 141);
            this.cboVramNoBattery.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboVramNoBattery.Name = "cboVramNoBattery";
            this.cboVramNoBattery.Size = new System.Drawing.Size(113, 25);
            this.cboVramNoBattery.TabIndex = 20;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(4, 144);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(97, 17);
            this.label22.TabIndex = 21;
            this.label22.Text = "vram (no batt)";
            // 
            // cboVramBattery
            // 
            this.cboVramBattery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVramBattery.FormattingEnabled = true;
            this.cboVramBattery.Items.AddRange(new object[] { "0", "1" });
            this.cboVramBattery.Location = new System.Drawing.Point(87, 110);
            this.cboVramBattery.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboVramBattery.Name = "cboVramBattery";
            this.cboVramBattery.Size = new System.Drawing.Size(113, 25);
            this.cboVramBattery.TabIndex = 18;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(4, 113);
            this.label23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 17);
            this.label23.TabIndex = 19;
            this.label23.Text = "vram (batt)";
            // 
            // cboPrgRamNoBattery
            // 
            this.cboPrgRamNoBattery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrgRamNoBattery.FormattingEnabled = true;
            this.cboPrgRamNoBattery.Items.AddRange(new object[] { "0", "1" });
            this.cboPrgRamNoBattery.Location = new System.Drawing.Point(87, 79);
            this.cboPrgRamNoBattery.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboPrgRamNoBattery.Name = "cboPrgRamNoBattery";
            this.cboPrgRamNoBattery.Size = new System.Drawing.Size(113, 25);
            this.cboPrgRamNoBattery.TabIndex = 16;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(4, 83);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(99, 17);
            this.label21.TabIndex = 17;
            this.label21.Text = "wram (no batt)";
            // 
            // cboPrgRamBattery
            // 
            this.cboPrgRamBattery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrgRamBattery.FormattingEnabled = true;
            this.cboPrgRamBattery.Items.AddRange(new object[] { "0", "1" });
            this.cboPrgRamBattery.Location = new System.Drawing.Point(87, 48);
            this.cboPrgRamBattery.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cboPrgRamBattery.Name = "cboPrgRamBattery";
            this.cboPrgRamBattery.Size = new System.Drawing.Size(113, 25);
            this.cboPrgRamBattery.TabIndex = 14;
            this.cboPrgRamBattery.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboPrgRamBattery_DrawItem);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 51);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 17);
            this.label9.TabIndex = 15;
            this.label9.Text = "wram (batt)";
            // 
            // submapperNud
            // 
            this.submapperNud.Location = new System.Drawing.Point(87, 19);
            this.submapperNud.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.submapperNud.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.submapperNud.Name = "submapperNud";
            this.submapperNud.Size = new System.Drawing.Size(113, 23);
            this.submapperNud.TabIndex = 12;
            this.submapperNud.ValueChanged += new System.EventHandler(this.submapperNud_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 25);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 17);
            this.label1.TabIndex = 13;
            this.label1.Text = "submapper";
            // 
            // Edit2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(554, 501);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.formatCombo);
            this.Controls.Add(this.gbV1Unofficial);
            this.Controls.Add(this.mapperNud);
            this.Controls.Add(this.platformCombo);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.mirroringCombo);
            this.Controls.Add(this.batteryCheck);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "Edit2";
            this.Text = "edit";
            this.Load += new System.EventHandler(this.Edit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mapperNud)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prgRamUnitsNud)).EndInit();
            this.gbV1Unofficial.ResumeLayout(false);
            this.gbV1Unofficial.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbMiscRoms.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.gbTitle.ResumeLayout(false);
            this.gbTitle.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMiscRomCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prgSizeNumericUpDown)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.submapperNud)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox batteryCheck;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox mirroringCombo;
        private System.Windows.Forms.Button saveAsButton;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox platformCombo;
        private System.Windows.Forms.NumericUpDown mapperNud;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox flags9TVCombo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox gbV1Unofficial;
        private System.Windows.Forms.CheckBox flags10busConflictCheckbox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox flags10sramCheckbox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox flags10tvCombo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button newButton;
        private System.Windows.Forms.Button openRomButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox formatCombo;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button loadPrgButton;
        private System.Windows.Forms.Button loadChrButton;
        private System.Windows.Forms.Button chrUpButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button selectTrainerBtn;
        private System.Windows.Forms.Label trainerBinLabel;
        private System.Windows.Forms.Button chrDownButton;
        private System.Windows.Forms.ListBox prgListbox;
        private System.Windows.Forms.Button prgUpButton;
        private System.Windows.Forms.Button removePrgButton;
        private System.Windows.Forms.Button prgDownButton;
        private System.Windows.Forms.Button removeChrButton;
        private System.Windows.Forms.ListBox chrListbox;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown prgSizeNumericUpDown;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown chrSizeNumericUpDown;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox isTrainedCheckBox;
        private System.Windows.Forms.Button removeTrainerButton;
        private System.Windows.Forms.CheckBox allowOddSizeCheckBox;
        private System.Windows.Forms.NumericUpDown prgRamUnitsNud;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.NumericUpDown submapperNud;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboPrgRamNoBattery;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cboPrgRamBattery;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboVramNoBattery;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cboVramBattery;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cboTvSystemV2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cboVsPPU;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cboVsMode;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cboExtendedConsole;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cboExpansionDevice;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ListBox lbMiscRoms;
        private System.Windows.Forms.GroupBox gbMiscRoms;
        private System.Windows.Forms.Button btnMiscRomUp;
        private System.Windows.Forms.Button btnAddMiscRom;
        private System.Windows.Forms.Button btnMiscRomDown;
        private System.Windows.Forms.Button btnRemMiscRom;
        private System.Windows.Forms.GroupBox gbTitle;
        private System.Windows.Forms.Button btnRemTitle;
        private System.Windows.Forms.Button btnSelectTitle;
        private System.Windows.Forms.Label lblTitleFile;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudMiscRomCount;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
    }
}
