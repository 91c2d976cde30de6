namespace RPMConfV6
{
    partial class RPMv6Conf
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPMv6Conf));
            stsMain = new System.Windows.Forms.StatusStrip();
            stsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            buttonSettings = new System.Windows.Forms.Button();
            buttonConnect = new System.Windows.Forms.Button();
            buttonDisconnect = new System.Windows.Forms.Button();
            btnRefresh = new System.Windows.Forms.Button();
            progressBar1 = new System.Windows.Forms.ProgressBar();
            tabPageRelays = new System.Windows.Forms.TabPage();
            nudR3Ton = new System.Windows.Forms.NumericUpDown();
            nudR3DelayToff = new System.Windows.Forms.NumericUpDown();
            nudR3DelayTon = new System.Windows.Forms.NumericUpDown();
            nudR3RPMHyst = new System.Windows.Forms.NumericUpDown();
            cbR3Type = new System.Windows.Forms.ComboBox();
            nudR3RPM = new System.Windows.Forms.NumericUpDown();
            nudR2Ton = new System.Windows.Forms.NumericUpDown();
            nudR2DelayToff = new System.Windows.Forms.NumericUpDown();
            nudR2DelayTon = new System.Windows.Forms.NumericUpDown();
            nudR2RPMHyst = new System.Windows.Forms.NumericUpDown();
            cbR2Type = new System.Windows.Forms.ComboBox();
            nudR2RPM = new System.Windows.Forms.NumericUpDown();
            nudR1Ton = new System.Windows.Forms.NumericUpDown();
            nudR1DelayToff = new System.Windows.Forms.NumericUpDown();
            nudR1DelayTon = new System.Windows.Forms.NumericUpDown();
            nudR1RPMHyst = new System.Windows.Forms.NumericUpDown();
            cbR1Type = new System.Windows.Forms.ComboBox();
            nudR1RPM = new System.Windows.Forms.NumericUpDown();
            nudR0Ton = new System.Windows.Forms.NumericUpDown();
            nudR0DelayToff = new System.Windows.Forms.NumericUpDown();
            nudR0DelayTon = new System.Windows.Forms.NumericUpDown();
            nudR0RPMHyst = new System.Windows.Forms.NumericUpDown();
            label17 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            cbR0Type = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            nudR0RPM = new System.Windows.Forms.NumericUpDown();
            lblWarning75p_2 = new System.Windows.Forms.Label();
            lblR3Tmr = new System.Windows.Forms.Label();
            lblR3Status = new System.Windows.Forms.Label();
            lblR2Tmr = new System.Windows.Forms.Label();
            lblR2Status = new System.Windows.Forms.Label();
            lblR1Tmr = new System.Windows.Forms.Label();
            lblR1Status = new System.Windows.Forms.Label();
            lblR0Tmr = new System.Windows.Forms.Label();
            lblR0Status = new System.Windows.Forms.Label();
            lblRPMs = new System.Windows.Forms.Label();
            lblTmr = new System.Windows.Forms.Label();
            lblStatus = new System.Windows.Forms.Label();
            lblRPM = new System.Windows.Forms.Label();
            tabPageGenerales = new System.Windows.Forms.TabPage();
            cbGralSPBaudRate = new System.Windows.Forms.ComboBox();
            label8 = new System.Windows.Forms.Label();
            cbGralModo = new System.Windows.Forms.ComboBox();
            label7 = new System.Windows.Forms.Label();
            nudGralPPV = new System.Windows.Forms.NumericUpDown();
            label63 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            nudGralMBAddress = new System.Windows.Forms.NumericUpDown();
            lblGralModoActual = new System.Windows.Forms.Label();
            lblModo = new System.Windows.Forms.Label();
            lblBID = new System.Windows.Forms.Label();
            lblSID = new System.Windows.Forms.Label();
            Ind_BID = new System.Windows.Forms.Label();
            Ind_SID = new System.Windows.Forms.Label();
            lblMBcntr6 = new System.Windows.Forms.Label();
            lblMBcntr5 = new System.Windows.Forms.Label();
            lblMBcntr4 = new System.Windows.Forms.Label();
            lblMBcntr3 = new System.Windows.Forms.Label();
            lblMBcntr2 = new System.Windows.Forms.Label();
            lblMBcntr1 = new System.Windows.Forms.Label();
            cntrMB_OK = new System.Windows.Forms.TextBox();
            cntrMB_IA = new System.Windows.Forms.TextBox();
            cntrMB_NMA = new System.Windows.Forms.TextBox();
            cntrMB_WA = new System.Windows.Forms.TextBox();
            cntrMB_PTS = new System.Windows.Forms.TextBox();
            cntrMB_CRCNOK = new System.Windows.Forms.TextBox();
            tabConfig = new System.Windows.Forms.TabControl();
            btnSendConfigToDevice = new System.Windows.Forms.Button();
            btnReadFromDevice = new System.Windows.Forms.Button();
            lblR3 = new System.Windows.Forms.Label();
            lblR2 = new System.Windows.Forms.Label();
            lblR1 = new System.Windows.Forms.Label();
            lblR0 = new System.Windows.Forms.Label();
            btnLoadFromFile = new System.Windows.Forms.Button();
            btnSaveToFile = new System.Windows.Forms.Button();
            btnDeviceForceDefaults = new System.Windows.Forms.Button();
            btnDeviceSaveConfigEEPROM = new System.Windows.Forms.Button();
            btnDeviceForceReadEepromCfg = new System.Windows.Forms.Button();
            btnRestoreEEPROMFromHex = new System.Windows.Forms.Button();
            btnBackupEEPROMToHex = new System.Windows.Forms.Button();
            btnNew = new System.Windows.Forms.Button();
            btnAbout = new System.Windows.Forms.Button();
            btnDeviceReset = new System.Windows.Forms.Button();
            cbLiveUpdate = new System.Windows.Forms.CheckBox();
            gbLiveUpdates = new System.Windows.Forms.GroupBox();
            gbLiveCommands = new System.Windows.Forms.GroupBox();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nuevoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            abrirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            guardarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            idiomaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            spanishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            comunicacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            conectarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            desconectarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ajustesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ayudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            acercaDeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            lblCurrentFile = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            stsMain.SuspendLayout();
            tabPageRelays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudR3Ton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR3DelayToff).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR3DelayTon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR3RPMHyst).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR3RPM).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR2Ton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR2DelayToff).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR2DelayTon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR2RPMHyst).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR2RPM).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR1Ton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR1DelayToff).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR1DelayTon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR1RPMHyst).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR1RPM).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR0Ton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR0DelayToff).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR0DelayTon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR0RPMHyst).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudR0RPM).BeginInit();
            tabPageGenerales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudGralPPV).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudGralMBAddress).BeginInit();
            tabConfig.SuspendLayout();
            gbLiveUpdates.SuspendLayout();
            gbLiveCommands.SuspendLayout();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // stsMain
            // 
            resources.ApplyResources(stsMain, "stsMain");
            stsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { stsLabel });
            stsMain.Name = "stsMain";
            // 
            // stsLabel
            // 
            resources.ApplyResources(stsLabel, "stsLabel");
            stsLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            stsLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            stsLabel.Name = "stsLabel";
            // 
            // buttonSettings
            // 
            resources.ApplyResources(buttonSettings, "buttonSettings");
            buttonSettings.Image = JalmeZa.Core.Properties.Resources.icons8_settings_32;
            buttonSettings.Name = "buttonSettings";
            buttonSettings.UseVisualStyleBackColor = true;
            buttonSettings.Click += MnuFileSettings_Click;
            // 
            // buttonConnect
            // 
            resources.ApplyResources(buttonConnect, "buttonConnect");
            buttonConnect.Image = JalmeZa.Core.Properties.Resources.icons8_connected_32;
            buttonConnect.Name = "buttonConnect";
            buttonConnect.UseVisualStyleBackColor = true;
            buttonConnect.Click += MnuFileConnect_Click;
            // 
            // buttonDisconnect
            // 
            resources.ApplyResources(buttonDisconnect, "buttonDisconnect");
            buttonDisconnect.Image = JalmeZa.Core.Properties.Resources.icons8_disconnected_32;
            buttonDisconnect.Name = "buttonDisconnect";
            buttonDisconnect.UseVisualStyleBackColor = true;
            buttonDisconnect.Click += MnuFileDisConnect_Click;
            // 
            // btnRefresh
            // 
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.Name = "btnRefresh";
            btnRefresh.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            resources.ApplyResources(progressBar1, "progressBar1");
            progressBar1.Name = "progressBar1";
            // 
            // tabPageRelays
            // 
            resources.ApplyResources(tabPageRelays, "tabPageRelays");
            tabPageRelays.Controls.Add(nudR3Ton);
            tabPageRelays.Controls.Add(nudR3DelayToff);
            tabPageRelays.Controls.Add(nudR3DelayTon);
            tabPageRelays.Controls.Add(nudR3RPMHyst);
            tabPageRelays.Controls.Add(cbR3Type);
            tabPageRelays.Controls.Add(nudR3RPM);
            tabPageRelays.Controls.Add(nudR2Ton);
            tabPageRelays.Controls.Add(nudR2DelayToff);
            tabPageRelays.Controls.Add(nudR2DelayTon);
            tabPageRelays.Controls.Add(nudR2RPMHyst);
            tabPageRelays.Controls.Add(cbR2Type);
            tabPageRelays.Controls.Add(nudR2RPM);
            tabPageRelays.Controls.Add(nudR1Ton);
            tabPageRelays.Controls.Add(nudR1DelayToff);
            tabPageRelays.Controls.Add(nudR1DelayTon);
            tabPageRelays.Controls.Add(nudR1RPMHyst);
            tabPageRelays.Controls.Add(cbR1Type);
            tabPageRelays.Controls.Add(nudR1RPM);
            tabPageRelays.Controls.Add(nudR0Ton);
            tabPageRelays.Controls.Add(nudR0DelayToff);
            tabPageRelays.Controls.Add(nudR0DelayTon);
            tabPageRelays.Controls.Add(nudR0RPMHyst);
            tabPageRelays.Controls.Add(label17);
            tabPageRelays.Controls.Add(label16);
            tabPageRelays.Controls.Add(label15);
            tabPageRelays.Controls.Add(label14);
            tabPageRelays.Controls.Add(cbR0Type);
            tabPageRelays.Controls.Add(label6);
            tabPageRelays.Controls.Add(label5);
            tabPageRelays.Controls.Add(label2);
            tabPageRelays.Controls.Add(label10);
            tabPageRelays.Controls.Add(label4);
            tabPageRelays.Controls.Add(label3);
            tabPageRelays.Controls.Add(nudR0RPM);
            tabPageRelays.Name = "tabPageRelays";
            tabPageRelays.UseVisualStyleBackColor = true;
            // 
            // nudR3Ton
            // 
            resources.ApplyResources(nudR3Ton, "nudR3Ton");
            nudR3Ton.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR3Ton.Name = "nudR3Ton";
            nudR3Ton.ValueChanged += OnConfigurationChanged;
            // 
            // nudR3DelayToff
            // 
            resources.ApplyResources(nudR3DelayToff, "nudR3DelayToff");
            nudR3DelayToff.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR3DelayToff.Name = "nudR3DelayToff";
            nudR3DelayToff.ValueChanged += OnConfigurationChanged;
            // 
            // nudR3DelayTon
            // 
            resources.ApplyResources(nudR3DelayTon, "nudR3DelayTon");
            nudR3DelayTon.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR3DelayTon.Name = "nudR3DelayTon";
            nudR3DelayTon.ValueChanged += OnConfigurationChanged;
            // 
            // nudR3RPMHyst
            // 
            resources.ApplyResources(nudR3RPMHyst, "nudR3RPMHyst");
            nudR3RPMHyst.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            nudR3RPMHyst.Name = "nudR3RPMHyst";
            nudR3RPMHyst.Value = new decimal(new int[] { 10, 0, 0, 0 });
            nudR3RPMHyst.ValueChanged += OnConfigurationChanged;
            // 
            // cbR3Type
            // 
            resources.ApplyResources(cbR3Type, "cbR3Type");
            cbR3Type.FormattingEnabled = true;
            cbR3Type.Items.AddRange(new object[] { resources.GetString("cbR3Type.Items"), resources.GetString("cbR3Type.Items1"), resources.GetString("cbR3Type.Items2"), resources.GetString("cbR3Type.Items3"), resources.GetString("cbR3Type.Items4") });
            cbR3Type.Name = "cbR3Type";
            cbR3Type.SelectedIndexChanged += OnConfigurationChanged;
            // 
            // nudR3RPM
            // 
            resources.ApplyResources(nudR3RPM, "nudR3RPM");
            nudR3RPM.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            nudR3RPM.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudR3RPM.Name = "nudR3RPM";
            nudR3RPM.Value = new decimal(new int[] { 500, 0, 0, 0 });
            nudR3RPM.ValueChanged += OnConfigurationChanged;
            // 
            // nudR2Ton
            // 
            resources.ApplyResources(nudR2Ton, "nudR2Ton");
            nudR2Ton.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR2Ton.Name = "nudR2Ton";
            nudR2Ton.ValueChanged += OnConfigurationChanged;
            // 
            // nudR2DelayToff
            // 
            resources.ApplyResources(nudR2DelayToff, "nudR2DelayToff");
            nudR2DelayToff.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR2DelayToff.Name = "nudR2DelayToff";
            nudR2DelayToff.ValueChanged += OnConfigurationChanged;
            // 
            // nudR2DelayTon
            // 
            resources.ApplyResources(nudR2DelayTon, "nudR2DelayTon");
            nudR2DelayTon.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR2DelayTon.Name = "nudR2DelayTon";
            nudR2DelayTon.ValueChanged += OnConfigurationChanged;
            // 
            // nudR2RPMHyst
            // 
            resources.ApplyResources(nudR2RPMHyst, "nudR2RPMHyst");
            nudR2RPMHyst.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            nudR2RPMHyst.Name = "nudR2RPMHyst";
            nudR2RPMHyst.Value = new decimal(new int[] { 10, 0, 0, 0 });
            nudR2RPMHyst.ValueChanged += OnConfigurationChanged;
            // 
            // cbR2Type
            // 
            resources.ApplyResources(cbR2Type, "cbR2Type");
            cbR2Type.FormattingEnabled = true;
            cbR2Type.Items.AddRange(new object[] { resources.GetString("cbR2Type.Items"), resources.GetString("cbR2Type.Items1"), resources.GetString("cbR2Type.Items2"), resources.GetString("cbR2Type.Items3"), resources.GetString("cbR2Type.Items4") });
            cbR2Type.Name = "cbR2Type";
            cbR2Type.SelectedIndexChanged += OnConfigurationChanged;
            // 
            // nudR2RPM
            // 
            resources.ApplyResources(nudR2RPM, "nudR2RPM");
            nudR2RPM.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            nudR2RPM.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudR2RPM.Name = "nudR2RPM";
            nudR2RPM.Value = new decimal(new int[] { 500, 0, 0, 0 });
            nudR2RPM.ValueChanged += OnConfigurationChanged;
            // 
            // nudR1Ton
            // 
            resources.ApplyResources(nudR1Ton, "nudR1Ton");
            nudR1Ton.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR1Ton.Name = "nudR1Ton";
            nudR1Ton.ValueChanged += OnConfigurationChanged;
            // 
            // nudR1DelayToff
            // 
            resources.ApplyResources(nudR1DelayToff, "nudR1DelayToff");
            nudR1DelayToff.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR1DelayToff.Name = "nudR1DelayToff";
            nudR1DelayToff.ValueChanged += OnConfigurationChanged;
            // 
            // nudR1DelayTon
            // 
            resources.ApplyResources(nudR1DelayTon, "nudR1DelayTon");
            nudR1DelayTon.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR1DelayTon.Name = "nudR1DelayTon";
            nudR1DelayTon.ValueChanged += OnConfigurationChanged;
            // 
            // nudR1RPMHyst
            // 
            resources.ApplyResources(nudR1RPMHyst, "nudR1RPMHyst");
            nudR1RPMHyst.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            nudR1RPMHyst.Name = "nudR1RPMHyst";
            nudR1RPMHyst.Value = new decimal(new int[] { 10, 0, 0, 0 });
            nudR1RPMHyst.ValueChanged += OnConfigurationChanged;
            // 
            // cbR1Type
            // 
            resources.ApplyResources(cbR1Type, "cbR1Type");
            cbR1Type.FormattingEnabled = true;
            cbR1Type.Items.AddRange(new object[] { resources.GetString("cbR1Type.Items"), resources.GetString("cbR1Type.Items1"), resources.GetString("cbR1Type.Items2"), resources.GetString("cbR1Type.Items3"), resources.GetString("cbR1Type.Items4") });
            cbR1Type.Name = "cbR1Type";
            cbR1Type.SelectedIndexChanged += OnConfigurationChanged;
            // 
            // nudR1RPM
            // 
            resources.ApplyResources(nudR1RPM, "nudR1RPM");
            nudR1RPM.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            nudR1RPM.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudR1RPM.Name = "nudR1RPM";
            nudR1RPM.Value = new decimal(new int[] { 500, 0, 0, 0 });
            nudR1RPM.ValueChanged += OnConfigurationChanged;
            // 
            // nudR0Ton
            // 
            resources.ApplyResources(nudR0Ton, "nudR0Ton");
            nudR0Ton.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR0Ton.Name = "nudR0Ton";
            nudR0Ton.ValueChanged += OnConfigurationChanged;
            // 
            // nudR0DelayToff
            // 
            resources.ApplyResources(nudR0DelayToff, "nudR0DelayToff");
            nudR0DelayToff.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR0DelayToff.Name = "nudR0DelayToff";
            nudR0DelayToff.ValueChanged += OnConfigurationChanged;
            // 
            // nudR0DelayTon
            // 
            resources.ApplyResources(nudR0DelayTon, "nudR0DelayTon");
            nudR0DelayTon.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudR0DelayTon.Name = "nudR0DelayTon";
            nudR0DelayTon.ValueChanged += OnConfigurationChanged;
            // 
            // nudR0RPMHyst
            // 
            resources.ApplyResources(nudR0RPMHyst, "nudR0RPMHyst");
            nudR0RPMHyst.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            nudR0RPMHyst.Name = "nudR0RPMHyst";
            nudR0RPMHyst.Value = new decimal(new int[] { 10, 0, 0, 0 });
            nudR0RPMHyst.ValueChanged += OnConfigurationChanged;
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // cbR0Type
            // 
            resources.ApplyResources(cbR0Type, "cbR0Type");
            cbR0Type.Items.AddRange(new object[] { resources.GetString("cbR0Type.Items"), resources.GetString("cbR0Type.Items1"), resources.GetString("cbR0Type.Items2"), resources.GetString("cbR0Type.Items3"), resources.GetString("cbR0Type.Items4") });
            cbR0Type.Name = "cbR0Type";
            cbR0Type.SelectedIndexChanged += OnConfigurationChanged;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // nudR0RPM
            // 
            resources.ApplyResources(nudR0RPM, "nudR0RPM");
            nudR0RPM.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            nudR0RPM.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudR0RPM.Name = "nudR0RPM";
            nudR0RPM.Value = new decimal(new int[] { 500, 0, 0, 0 });
            nudR0RPM.ValueChanged += OnConfigurationChanged;
            // 
            // lblWarning75p_2
            // 
            resources.ApplyResources(lblWarning75p_2, "lblWarning75p_2");
            lblWarning75p_2.ForeColor = System.Drawing.Color.Firebrick;
            lblWarning75p_2.Name = "lblWarning75p_2";
            // 
            // lblR3Tmr
            // 
            resources.ApplyResources(lblR3Tmr, "lblR3Tmr");
            lblR3Tmr.Name = "lblR3Tmr";
            // 
            // lblR3Status
            // 
            resources.ApplyResources(lblR3Status, "lblR3Status");
            lblR3Status.Name = "lblR3Status";
            // 
            // lblR2Tmr
            // 
            resources.ApplyResources(lblR2Tmr, "lblR2Tmr");
            lblR2Tmr.Name = "lblR2Tmr";
            // 
            // lblR2Status
            // 
            resources.ApplyResources(lblR2Status, "lblR2Status");
            lblR2Status.Name = "lblR2Status";
            // 
            // lblR1Tmr
            // 
            resources.ApplyResources(lblR1Tmr, "lblR1Tmr");
            lblR1Tmr.Name = "lblR1Tmr";
            // 
            // lblR1Status
            // 
            resources.ApplyResources(lblR1Status, "lblR1Status");
            lblR1Status.Name = "lblR1Status";
            // 
            // lblR0Tmr
            // 
            resources.ApplyResources(lblR0Tmr, "lblR0Tmr");
            lblR0Tmr.Name = "lblR0Tmr";
            // 
            // lblR0Status
            // 
            resources.ApplyResources(lblR0Status, "lblR0Status");
            lblR0Status.Name = "lblR0Status";
            // 
            // lblRPMs
            // 
            resources.ApplyResources(lblRPMs, "lblRPMs");
            lblRPMs.Name = "lblRPMs";
            // 
            // lblTmr
            // 
            resources.ApplyResources(lblTmr, "lblTmr");
            lblTmr.Name = "lblTmr";
            // 
            // lblStatus
            // 
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.Name = "lblStatus";
            // 
            // lblRPM
            // 
            resources.ApplyResources(lblRPM, "lblRPM");
            lblRPM.Name = "lblRPM";
            // 
            // tabPageGenerales
            // 
            resources.ApplyResources(tabPageGenerales, "tabPageGenerales");
            tabPageGenerales.Controls.Add(cbGralSPBaudRate);
            tabPageGenerales.Controls.Add(label8);
            tabPageGenerales.Controls.Add(cbGralModo);
            tabPageGenerales.Controls.Add(label7);
            tabPageGenerales.Controls.Add(nudGralPPV);
            tabPageGenerales.Controls.Add(label63);
            tabPageGenerales.Controls.Add(label1);
            tabPageGenerales.Controls.Add(nudGralMBAddress);
            tabPageGenerales.Name = "tabPageGenerales";
            tabPageGenerales.UseVisualStyleBackColor = true;
            // 
            // cbGralSPBaudRate
            // 
            resources.ApplyResources(cbGralSPBaudRate, "cbGralSPBaudRate");
            cbGralSPBaudRate.FormattingEnabled = true;
            cbGralSPBaudRate.Items.AddRange(new object[] { resources.GetString("cbGralSPBaudRate.Items"), resources.GetString("cbGralSPBaudRate.Items1"), resources.GetString("cbGralSPBaudRate.Items2"), resources.GetString("cbGralSPBaudRate.Items3"), resources.GetString("cbGralSPBaudRate.Items4"), resources.GetString("cbGralSPBaudRate.Items5") });
            cbGralSPBaudRate.Name = "cbGralSPBaudRate";
            cbGralSPBaudRate.SelectedIndexChanged += OnConfigurationChanged;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // cbGralModo
            // 
            resources.ApplyResources(cbGralModo, "cbGralModo");
            cbGralModo.FormattingEnabled = true;
            cbGralModo.Items.AddRange(new object[] { resources.GetString("cbGralModo.Items"), resources.GetString("cbGralModo.Items1"), resources.GetString("cbGralModo.Items2") });
            cbGralModo.Name = "cbGralModo";
            cbGralModo.SelectedIndexChanged += OnConfigurationChanged;
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // nudGralPPV
            // 
            resources.ApplyResources(nudGralPPV, "nudGralPPV");
            nudGralPPV.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            nudGralPPV.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudGralPPV.Name = "nudGralPPV";
            nudGralPPV.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudGralPPV.ValueChanged += OnConfigurationChanged;
            // 
            // label63
            // 
            resources.ApplyResources(label63, "label63");
            label63.Name = "label63";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // nudGralMBAddress
            // 
            resources.ApplyResources(nudGralMBAddress, "nudGralMBAddress");
            nudGralMBAddress.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            nudGralMBAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudGralMBAddress.Name = "nudGralMBAddress";
            nudGralMBAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudGralMBAddress.ValueChanged += OnConfigurationChanged;
            // 
            // lblGralModoActual
            // 
            resources.ApplyResources(lblGralModoActual, "lblGralModoActual");
            lblGralModoActual.Name = "lblGralModoActual";
            // 
            // lblModo
            // 
            resources.ApplyResources(lblModo, "lblModo");
            lblModo.Name = "lblModo";
            // 
            // lblBID
            // 
            resources.ApplyResources(lblBID, "lblBID");
            lblBID.Name = "lblBID";
            // 
            // lblSID
            // 
            resources.ApplyResources(lblSID, "lblSID");
            lblSID.Name = "lblSID";
            // 
            // Ind_BID
            // 
            resources.ApplyResources(Ind_BID, "Ind_BID");
            Ind_BID.BackColor = System.Drawing.Color.White;
            Ind_BID.ForeColor = System.Drawing.Color.Blue;
            Ind_BID.Name = "Ind_BID";
            // 
            // Ind_SID
            // 
            resources.ApplyResources(Ind_SID, "Ind_SID");
            Ind_SID.BackColor = System.Drawing.Color.White;
            Ind_SID.ForeColor = System.Drawing.Color.Blue;
            Ind_SID.Name = "Ind_SID";
            // 
            // lblMBcntr6
            // 
            resources.ApplyResources(lblMBcntr6, "lblMBcntr6");
            lblMBcntr6.Name = "lblMBcntr6";
            // 
            // lblMBcntr5
            // 
            resources.ApplyResources(lblMBcntr5, "lblMBcntr5");
            lblMBcntr5.Name = "lblMBcntr5";
            // 
            // lblMBcntr4
            // 
            resources.ApplyResources(lblMBcntr4, "lblMBcntr4");
            lblMBcntr4.Name = "lblMBcntr4";
            // 
            // lblMBcntr3
            // 
            resources.ApplyResources(lblMBcntr3, "lblMBcntr3");
            lblMBcntr3.Name = "lblMBcntr3";
            // 
            // lblMBcntr2
            // 
            resources.ApplyResources(lblMBcntr2, "lblMBcntr2");
            lblMBcntr2.Name = "lblMBcntr2";
            // 
            // lblMBcntr1
            // 
            resources.ApplyResources(lblMBcntr1, "lblMBcntr1");
            lblMBcntr1.Name = "lblMBcntr1";
            // 
            // cntrMB_OK
            // 
            resources.ApplyResources(cntrMB_OK, "cntrMB_OK");
            cntrMB_OK.Name = "cntrMB_OK";
            // 
            // cntrMB_IA
            // 
            resources.ApplyResources(cntrMB_IA, "cntrMB_IA");
            cntrMB_IA.Name = "cntrMB_IA";
            // 
            // cntrMB_NMA
            // 
            resources.ApplyResources(cntrMB_NMA, "cntrMB_NMA");
            cntrMB_NMA.Name = "cntrMB_NMA";
            // 
            // cntrMB_WA
            // 
            resources.ApplyResources(cntrMB_WA, "cntrMB_WA");
            cntrMB_WA.Name = "cntrMB_WA";
            // 
            // cntrMB_PTS
            // 
            resources.ApplyResources(cntrMB_PTS, "cntrMB_PTS");
            cntrMB_PTS.Name = "cntrMB_PTS";
            // 
            // cntrMB_CRCNOK
            // 
            resources.ApplyResources(cntrMB_CRCNOK, "cntrMB_CRCNOK");
            cntrMB_CRCNOK.Name = "cntrMB_CRCNOK";
            // 
            // tabConfig
            // 
            resources.ApplyResources(tabConfig, "tabConfig");
            tabConfig.Controls.Add(tabPageGenerales);
            tabConfig.Controls.Add(tabPageRelays);
            tabConfig.Name = "tabConfig";
            tabConfig.SelectedIndex = 0;
            // 
            // btnSendConfigToDevice
            // 
            resources.ApplyResources(btnSendConfigToDevice, "btnSendConfigToDevice");
            btnSendConfigToDevice.Image = JalmeZa.Core.Properties.Resources.icons8_export_32;
            btnSendConfigToDevice.Name = "btnSendConfigToDevice";
            btnSendConfigToDevice.UseVisualStyleBackColor = true;
            btnSendConfigToDevice.Click += btnWriteAllToDevice;
            // 
            // btnReadFromDevice
            // 
            resources.ApplyResources(btnReadFromDevice, "btnReadFromDevice");
            btnReadFromDevice.Image = JalmeZa.Core.Properties.Resources.icons8_import_32;
            btnReadFromDevice.Name = "btnReadFromDevice";
            btnReadFromDevice.UseVisualStyleBackColor = true;
            btnReadFromDevice.Click += btnReadFromDevice_Click;
            // 
            // lblR3
            // 
            resources.ApplyResources(lblR3, "lblR3");
            lblR3.Name = "lblR3";
            // 
            // lblR2
            // 
            resources.ApplyResources(lblR2, "lblR2");
            lblR2.Name = "lblR2";
            // 
            // lblR1
            // 
            resources.ApplyResources(lblR1, "lblR1");
            lblR1.Name = "lblR1";
            // 
            // lblR0
            // 
            resources.ApplyResources(lblR0, "lblR0");
            lblR0.Name = "lblR0";
            // 
            // btnLoadFromFile
            // 
            resources.ApplyResources(btnLoadFromFile, "btnLoadFromFile");
            btnLoadFromFile.Image = JalmeZa.Core.Properties.Resources.icons8_opened_folder_32;
            btnLoadFromFile.Name = "btnLoadFromFile";
            btnLoadFromFile.UseVisualStyleBackColor = true;
            btnLoadFromFile.Click += loadButton_Click;
            // 
            // btnSaveToFile
            // 
            resources.ApplyResources(btnSaveToFile, "btnSaveToFile");
            btnSaveToFile.Image = JalmeZa.Core.Properties.Resources.icons8_save_32;
            btnSaveToFile.Name = "btnSaveToFile";
            btnSaveToFile.UseVisualStyleBackColor = true;
            btnSaveToFile.Click += saveButton_Click;
            // 
            // btnDeviceForceDefaults
            // 
            resources.ApplyResources(btnDeviceForceDefaults, "btnDeviceForceDefaults");
            btnDeviceForceDefaults.Name = "btnDeviceForceDefaults";
            btnDeviceForceDefaults.UseVisualStyleBackColor = true;
            btnDeviceForceDefaults.Click += btnDeviceForceDefaults_Click;
            // 
            // btnDeviceSaveConfigEEPROM
            // 
            resources.ApplyResources(btnDeviceSaveConfigEEPROM, "btnDeviceSaveConfigEEPROM");
            btnDeviceSaveConfigEEPROM.Name = "btnDeviceSaveConfigEEPROM";
            btnDeviceSaveConfigEEPROM.UseVisualStyleBackColor = true;
            btnDeviceSaveConfigEEPROM.Click += btnDeviceSaveConfigEEPROM_click;
            // 
            // btnDeviceForceReadEepromCfg
            // 
            resources.ApplyResources(btnDeviceForceReadEepromCfg, "btnDeviceForceReadEepromCfg");
            btnDeviceForceReadEepromCfg.Name = "btnDeviceForceReadEepromCfg";
            btnDeviceForceReadEepromCfg.UseVisualStyleBackColor = true;
            btnDeviceForceReadEepromCfg.Click += btnDeviceReadConfigEEPROM_click;
            // 
            // btnRestoreEEPROMFromHex
            // 
            resources.ApplyResources(btnRestoreEEPROMFromHex, "btnRestoreEEPROMFromHex");
            btnRestoreEEPROMFromHex.Name = "btnRestoreEEPROMFromHex";
            btnRestoreEEPROMFromHex.UseVisualStyleBackColor = true;
            btnRestoreEEPROMFromHex.Click += btnRestoreEEPROMFromHex_Click;
            // 
            // btnBackupEEPROMToHex
            // 
            resources.ApplyResources(btnBackupEEPROMToHex, "btnBackupEEPROMToHex");
            btnBackupEEPROMToHex.Name = "btnBackupEEPROMToHex";
            btnBackupEEPROMToHex.UseVisualStyleBackColor = true;
            btnBackupEEPROMToHex.Click += btnBackupEEPROMToHex_Click;
            // 
            // btnNew
            // 
            resources.ApplyResources(btnNew, "btnNew");
            btnNew.Image = JalmeZa.Core.Properties.Resources.icons8_new_file_32;
            btnNew.Name = "btnNew";
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += btnNewConfig_Click;
            // 
            // btnAbout
            // 
            resources.ApplyResources(btnAbout, "btnAbout");
            btnAbout.Image = JalmeZa.Core.Properties.Resources.icons8_info_popup_32;
            btnAbout.Name = "btnAbout";
            btnAbout.UseVisualStyleBackColor = true;
            btnAbout.Click += btnAbout_Click;
            // 
            // btnDeviceReset
            // 
            resources.ApplyResources(btnDeviceReset, "btnDeviceReset");
            btnDeviceReset.ForeColor = System.Drawing.SystemColors.ControlText;
            btnDeviceReset.Name = "btnDeviceReset";
            btnDeviceReset.UseVisualStyleBackColor = true;
            btnDeviceReset.Click += btnDeviceReset_click;
            // 
            // cbLiveUpdate
            // 
            resources.ApplyResources(cbLiveUpdate, "cbLiveUpdate");
            cbLiveUpdate.Name = "cbLiveUpdate";
            cbLiveUpdate.UseVisualStyleBackColor = true;
            cbLiveUpdate.CheckedChanged += cbLiveUpdate_CheckedChanged;
            // 
            // gbLiveUpdates
            // 
            resources.ApplyResources(gbLiveUpdates, "gbLiveUpdates");
            gbLiveUpdates.Controls.Add(lblRPM);
            gbLiveUpdates.Controls.Add(lblR0Tmr);
            gbLiveUpdates.Controls.Add(lblR0Status);
            gbLiveUpdates.Controls.Add(lblRPMs);
            gbLiveUpdates.Controls.Add(lblTmr);
            gbLiveUpdates.Controls.Add(lblStatus);
            gbLiveUpdates.Controls.Add(cntrMB_CRCNOK);
            gbLiveUpdates.Controls.Add(cntrMB_PTS);
            gbLiveUpdates.Controls.Add(cntrMB_WA);
            gbLiveUpdates.Controls.Add(cntrMB_NMA);
            gbLiveUpdates.Controls.Add(cntrMB_IA);
            gbLiveUpdates.Controls.Add(lblR1Status);
            gbLiveUpdates.Controls.Add(lblR3);
            gbLiveUpdates.Controls.Add(cntrMB_OK);
            gbLiveUpdates.Controls.Add(lblWarning75p_2);
            gbLiveUpdates.Controls.Add(lblMBcntr1);
            gbLiveUpdates.Controls.Add(lblMBcntr2);
            gbLiveUpdates.Controls.Add(lblR2);
            gbLiveUpdates.Controls.Add(lblR1Tmr);
            gbLiveUpdates.Controls.Add(lblMBcntr3);
            gbLiveUpdates.Controls.Add(lblMBcntr4);
            gbLiveUpdates.Controls.Add(lblR2Status);
            gbLiveUpdates.Controls.Add(lblMBcntr5);
            gbLiveUpdates.Controls.Add(lblR1);
            gbLiveUpdates.Controls.Add(lblMBcntr6);
            gbLiveUpdates.Controls.Add(lblR2Tmr);
            gbLiveUpdates.Controls.Add(lblR0);
            gbLiveUpdates.Controls.Add(lblR3Status);
            gbLiveUpdates.Controls.Add(lblGralModoActual);
            gbLiveUpdates.Controls.Add(lblR3Tmr);
            gbLiveUpdates.Controls.Add(lblModo);
            gbLiveUpdates.Name = "gbLiveUpdates";
            gbLiveUpdates.TabStop = false;
            // 
            // gbLiveCommands
            // 
            resources.ApplyResources(gbLiveCommands, "gbLiveCommands");
            gbLiveCommands.Controls.Add(btnReadFromDevice);
            gbLiveCommands.Controls.Add(progressBar1);
            gbLiveCommands.Controls.Add(btnDeviceReset);
            gbLiveCommands.Controls.Add(Ind_SID);
            gbLiveCommands.Controls.Add(Ind_BID);
            gbLiveCommands.Controls.Add(btnSendConfigToDevice);
            gbLiveCommands.Controls.Add(btnRestoreEEPROMFromHex);
            gbLiveCommands.Controls.Add(lblSID);
            gbLiveCommands.Controls.Add(btnBackupEEPROMToHex);
            gbLiveCommands.Controls.Add(lblBID);
            gbLiveCommands.Controls.Add(btnDeviceSaveConfigEEPROM);
            gbLiveCommands.Controls.Add(btnDeviceForceDefaults);
            gbLiveCommands.Controls.Add(btnDeviceForceReadEepromCfg);
            gbLiveCommands.Name = "gbLiveCommands";
            gbLiveCommands.TabStop = false;
            // 
            // menuStrip1
            // 
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem, idiomaToolStripMenuItem, comunicacionesToolStripMenuItem, ayudaToolStripMenuItem });
            menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            resources.ApplyResources(fileToolStripMenuItem, "fileToolStripMenuItem");
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { nuevoToolStripMenuItem, abrirToolStripMenuItem, guardarToolStripMenuItem, saveAsToolStripMenuItem, toolStripSeparator1, salirToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // nuevoToolStripMenuItem
            // 
            resources.ApplyResources(nuevoToolStripMenuItem, "nuevoToolStripMenuItem");
            nuevoToolStripMenuItem.Name = "nuevoToolStripMenuItem";
            nuevoToolStripMenuItem.Click += btnNewConfig_Click;
            // 
            // abrirToolStripMenuItem
            // 
            resources.ApplyResources(abrirToolStripMenuItem, "abrirToolStripMenuItem");
            abrirToolStripMenuItem.Name = "abrirToolStripMenuItem";
            abrirToolStripMenuItem.Click += loadButton_Click;
            // 
            // guardarToolStripMenuItem
            // 
            resources.ApplyResources(guardarToolStripMenuItem, "guardarToolStripMenuItem");
            guardarToolStripMenuItem.Name = "guardarToolStripMenuItem";
            guardarToolStripMenuItem.Click += saveButton_Click;
            // 
            // saveAsToolStripMenuItem
            // 
            resources.ApplyResources(saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            saveAsToolStripMenuItem.Click += saveAsButton_Click;
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // salirToolStripMenuItem
            // 
            resources.ApplyResources(salirToolStripMenuItem, "salirToolStripMenuItem");
            salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            salirToolStripMenuItem.Click += MnuFileExit_Click;
            // 
            // idiomaToolStripMenuItem
            // 
            resources.ApplyResources(idiomaToolStripMenuItem, "idiomaToolStripMenuItem");
            idiomaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { spanishToolStripMenuItem, englishToolStripMenuItem });
            idiomaToolStripMenuItem.Name = "idiomaToolStripMenuItem";
            // 
            // spanishToolStripMenuItem
            // 
            resources.ApplyResources(spanishToolStripMenuItem, "spanishToolStripMenuItem");
            spanishToolStripMenuItem.Name = "spanishToolStripMenuItem";
            spanishToolStripMenuItem.Click += MnuLanguage_Click;
            // 
            // englishToolStripMenuItem
            // 
            resources.ApplyResources(englishToolStripMenuItem, "englishToolStripMenuItem");
            englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            englishToolStripMenuItem.Click += MnuLanguage_Click;
            // 
            // comunicacionesToolStripMenuItem
            // 
            resources.ApplyResources(comunicacionesToolStripMenuItem, "comunicacionesToolStripMenuItem");
            comunicacionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { conectarToolStripMenuItem, desconectarToolStripMenuItem, ajustesToolStripMenuItem });
            comunicacionesToolStripMenuItem.Name = "comunicacionesToolStripMenuItem";
            // 
            // conectarToolStripMenuItem
            // 
            resources.ApplyResources(conectarToolStripMenuItem, "conectarToolStripMenuItem");
            conectarToolStripMenuItem.Name = "conectarToolStripMenuItem";
            conectarToolStripMenuItem.Click += MnuFileConnect_Click;
            // 
            // desconectarToolStripMenuItem
            // 
            resources.ApplyResources(desconectarToolStripMenuItem, "desconectarToolStripMenuItem");
            desconectarToolStripMenuItem.Name = "desconectarToolStripMenuItem";
            desconectarToolStripMenuItem.Click += MnuFileDisConnect_Click;
            // 
            // ajustesToolStripMenuItem
            // 
            resources.ApplyResources(ajustesToolStripMenuItem, "ajustesToolStripMenuItem");
            ajustesToolStripMenuItem.Name = "ajustesToolStripMenuItem";
            ajustesToolStripMenuItem.Click += MnuFileSettings_Click;
            // 
            // ayudaToolStripMenuItem
            // 
            resources.ApplyResources(ayudaToolStripMenuItem, "ayudaToolStripMenuItem");
            ayudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { acercaDeToolStripMenuItem });
            ayudaToolStripMenuItem.Name = "ayudaToolStripMenuItem";
            // 
            // acercaDeToolStripMenuItem
            // 
            resources.ApplyResources(acercaDeToolStripMenuItem, "acercaDeToolStripMenuItem");
            acercaDeToolStripMenuItem.Name = "acercaDeToolStripMenuItem";
            acercaDeToolStripMenuItem.Click += btnAbout_Click;
            // 
            // lblCurrentFile
            // 
            resources.ApplyResources(lblCurrentFile, "lblCurrentFile");
            lblCurrentFile.Name = "lblCurrentFile";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // RPMv6Conf
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(label9);
            Controls.Add(lblCurrentFile);
            Controls.Add(gbLiveCommands);
            Controls.Add(gbLiveUpdates);
            Controls.Add(cbLiveUpdate);
            Controls.Add(btnAbout);
            Controls.Add(btnNew);
            Controls.Add(btnLoadFromFile);
            Controls.Add(btnSaveToFile);
            Controls.Add(tabConfig);
            Controls.Add(buttonDisconnect);
            Controls.Add(buttonConnect);
            Controls.Add(buttonSettings);
            Controls.Add(stsMain);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "RPMv6Conf";
            Load += RPMv6Conf_Load;
            stsMain.ResumeLayout(false);
            stsMain.PerformLayout();
            tabPageRelays.ResumeLayout(false);
            tabPageRelays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudR3Ton).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR3DelayToff).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR3DelayTon).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR3RPMHyst).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR3RPM).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR2Ton).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR2DelayToff).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR2DelayTon).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR2RPMHyst).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR2RPM).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR1Ton).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR1DelayToff).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR1DelayTon).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR1RPMHyst).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR1RPM).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR0Ton).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR0DelayToff).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR0DelayTon).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR0RPMHyst).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudR0RPM).EndInit();
            tabPageGenerales.ResumeLayout(false);
            tabPageGenerales.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudGralPPV).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudGralMBAddress).EndInit();
            tabConfig.ResumeLayout(false);
            gbLiveUpdates.ResumeLayout(false);
            gbLiveUpdates.PerformLayout();
            gbLiveCommands.ResumeLayout(false);
            gbLiveCommands.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip stsMain;
        private System.Windows.Forms.ToolStripStatusLabel stsLabel;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TabPage tabPageRelays;
        private System.Windows.Forms.ComboBox cbR0Type;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblR0Tmr;
        private System.Windows.Forms.Label lblR0Status;
        private System.Windows.Forms.Label lblRPMs;
        private System.Windows.Forms.Label lblTmr;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblRPM;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudR0RPM;
        private System.Windows.Forms.TabPage tabPageGenerales;
        private System.Windows.Forms.Label lblBID;
        private System.Windows.Forms.Label lblSID;
        private System.Windows.Forms.Label Ind_BID;
        private System.Windows.Forms.Label Ind_SID;
        private System.Windows.Forms.Label lblMBcntr6;
        private System.Windows.Forms.Label lblMBcntr5;
        private System.Windows.Forms.Label lblMBcntr4;
        private System.Windows.Forms.Label lblMBcntr3;
        private System.Windows.Forms.Label lblMBcntr2;
        private System.Windows.Forms.Label lblMBcntr1;
        private System.Windows.Forms.TextBox cntrMB_OK;
        private System.Windows.Forms.TextBox cntrMB_IA;
        private System.Windows.Forms.TextBox cntrMB_NMA;
        private System.Windows.Forms.TextBox cntrMB_WA;
        private System.Windows.Forms.TextBox cntrMB_PTS;
        private System.Windows.Forms.TextBox cntrMB_CRCNOK;
        private System.Windows.Forms.NumericUpDown nudGralPPV;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudGralMBAddress;
        private System.Windows.Forms.TabControl tabConfig;
        private System.Windows.Forms.Label lblR3Tmr;
        private System.Windows.Forms.Label lblR3Status;
        private System.Windows.Forms.Label lblR2Tmr;
        private System.Windows.Forms.Label lblR2Status;
        private System.Windows.Forms.Label lblR1Tmr;
        private System.Windows.Forms.Label lblR1Status;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbGralModo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblGralModoActual;
        private System.Windows.Forms.Label lblModo;
        private System.Windows.Forms.Label lblWarning75p_2;
        private System.Windows.Forms.Button btnSendConfigToDevice;
        private System.Windows.Forms.Button btnReadFromDevice;
        private System.Windows.Forms.Label lblR3;
        private System.Windows.Forms.Label lblR2;
        private System.Windows.Forms.Label lblR1;
        private System.Windows.Forms.Label lblR0;
        private System.Windows.Forms.Button btnLoadFromFile;
        private System.Windows.Forms.Button btnSaveToFile;
        private System.Windows.Forms.NumericUpDown nudR0RPMHyst;
        private System.Windows.Forms.NumericUpDown nudR0Ton;
        private System.Windows.Forms.NumericUpDown nudR0DelayToff;
        private System.Windows.Forms.NumericUpDown nudR0DelayTon;
        private System.Windows.Forms.Button btnDeviceForceDefaults;
        private System.Windows.Forms.Button btnDeviceSaveConfigEEPROM;
        private System.Windows.Forms.Button btnDeviceForceReadEepromCfg;
        private System.Windows.Forms.NumericUpDown nudR3Ton;
        private System.Windows.Forms.NumericUpDown nudR3DelayToff;
        private System.Windows.Forms.NumericUpDown nudR3DelayTon;
        private System.Windows.Forms.NumericUpDown nudR3RPMHyst;
        private System.Windows.Forms.ComboBox cbR3Type;
        private System.Windows.Forms.NumericUpDown nudR3RPM;
        private System.Windows.Forms.NumericUpDown nudR2Ton;
        private System.Windows.Forms.NumericUpDown nudR2DelayToff;
        private System.Windows.Forms.NumericUpDown nudR2DelayTon;
        private System.Windows.Forms.NumericUpDown nudR2RPMHyst;
        private System.Windows.Forms.ComboBox cbR2Type;
        private System.Windows.Forms.NumericUpDown nudR2RPM;
        private System.Windows.Forms.NumericUpDown nudR1Ton;
        private System.Windows.Forms.NumericUpDown nudR1DelayToff;
        private System.Windows.Forms.NumericUpDown nudR1DelayTon;
        private System.Windows.Forms.NumericUpDown nudR1RPMHyst;
        private System.Windows.Forms.ComboBox cbR1Type;
        private System.Windows.Forms.NumericUpDown nudR1RPM;
        private System.Windows.Forms.Button btnRestoreEEPROMFromHex;
        private System.Windows.Forms.Button btnBackupEEPROMToHex;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.Button btnDeviceReset;
        private System.Windows.Forms.ComboBox cbGralSPBaudRate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cbLiveUpdate;
        private System.Windows.Forms.GroupBox gbLiveUpdates;
        private System.Windows.Forms.GroupBox gbLiveCommands;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comunicacionesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ayudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nuevoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abrirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem guardarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acercaDeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem idiomaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spanishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conectarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem desconectarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajustesToolStripMenuItem;
        private System.Windows.Forms.Label lblCurrentFile;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.Label label9;
    }
}
