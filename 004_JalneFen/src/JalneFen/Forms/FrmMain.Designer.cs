namespace JalneFen.Forms
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer? components = null;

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
            System.Windows.Forms.MenuStrip mnuMain;
            System.Windows.Forms.ToolStripMenuItem mnuFile;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.mnuFileConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileDisConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spanishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.stsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOkcntr = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblErrorcntr = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnRPM = new System.Windows.Forms.Button();
            this.Ind_SID = new System.Windows.Forms.Label();
            this.Ind_BID = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnMultin = new System.Windows.Forms.Button();
            this.btnK1W16 = new System.Windows.Forms.Button();
            this.btnERIO = new System.Windows.Forms.Button();
            this.btnVdcMon = new System.Windows.Forms.Button();
            this.btnNmeaRSA = new System.Windows.Forms.Button();
            this.pnlDeviceButtons = new System.Windows.Forms.Panel();
            mnuMain = new System.Windows.Forms.MenuStrip();
            mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripSeparator mnuFile_1 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator mnuFile_2 = new System.Windows.Forms.ToolStripSeparator();
            mnuMain.SuspendLayout();
            this.stsMain.SuspendLayout();
            this.pnlDeviceButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            mnuMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            mnuFile,
            this.languageToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(mnuMain, "mnuMain");
            mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileConnect,
            this.mnuFileDisConnect,
            mnuFile_1,
            this.mnuFileSettings,
            mnuFile_2,
            this.mnuFileExit});
            mnuFile.Name = "mnuFile";
            resources.ApplyResources(mnuFile, "mnuFile");
            // 
            // mnuFileConnect
            // 
            this.mnuFileConnect.Name = "mnuFileConnect";
            resources.ApplyResources(this.mnuFileConnect, "mnuFileConnect");
            this.mnuFileConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // mnuFileDisConnect
            // 
            resources.ApplyResources(this.mnuFileDisConnect, "mnuFileDisConnect");
            this.mnuFileDisConnect.Name = "mnuFileDisConnect";
            this.mnuFileDisConnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // mnuFile_1
            // 
            mnuFile_1.Name = "mnuFile_1";
            resources.ApplyResources(mnuFile_1, "mnuFile_1");
            // 
            // mnuFileSettings
            // 
            this.mnuFileSettings.Name = "mnuFileSettings";
            resources.ApplyResources(this.mnuFileSettings, "mnuFileSettings");
            this.mnuFileSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // mnuFile_2
            // 
            mnuFile_2.Name = "mnuFile_2";
            resources.ApplyResources(mnuFile_2, "mnuFile_2");
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
            this.mnuFileExit.Click += new System.EventHandler(this.MnuFileExit_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spanishToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // spanishToolStripMenuItem
            // 
            this.spanishToolStripMenuItem.Name = "spanishToolStripMenuItem";
            resources.ApplyResources(this.spanishToolStripMenuItem, "spanishToolStripMenuItem");
            this.spanishToolStripMenuItem.Click += new System.EventHandler(this.MnuLanguage_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.MnuLanguage_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.updateToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            resources.ApplyResources(this.updateToolStripMenuItem, "updateToolStripMenuItem");
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.mnuHelpCheckForUpdates_Click);
            // 
            // stsMain
            // 
            this.stsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stsLabel,
            this.toolStripStatusLabel1,
            this.lblOkcntr,
            this.toolStripStatusLabel3,
            this.lblErrorcntr});
            resources.ApplyResources(this.stsMain, "stsMain");
            this.stsMain.Name = "stsMain";
            // 
            // stsLabel
            // 
            this.stsLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.stsLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.stsLabel.Name = "stsLabel";
            resources.ApplyResources(this.stsLabel, "stsLabel");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // lblOkcntr
            // 
            this.lblOkcntr.Name = "lblOkcntr";
            resources.ApplyResources(this.lblOkcntr, "lblOkcntr");
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // lblErrorcntr
            // 
            this.lblErrorcntr.Name = "lblErrorcntr";
            resources.ApplyResources(this.lblErrorcntr, "lblErrorcntr");
            // 
            // buttonSettings
            // 
            this.buttonSettings.Image = global::JalneFen.Properties.Resources.icons8_settings_32;
            resources.ApplyResources(this.buttonSettings, "buttonSettings");
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Image = global::JalneFen.Properties.Resources.icons8_connected_32;
            resources.ApplyResources(this.buttonConnect, "buttonConnect");
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonDisconnect
            // 
            resources.ApplyResources(this.buttonDisconnect, "buttonDisconnect");
            this.buttonDisconnect.Image = global::JalneFen.Properties.Resources.icons8_disconnected_32;
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            // 
            // btnRPM
            // 
            resources.ApplyResources(this.btnRPM, "btnRPM");
            this.btnRPM.Name = "btnRPM";
            this.btnRPM.Tag = "";
            this.btnRPM.UseVisualStyleBackColor = true;
            this.btnRPM.Click += new System.EventHandler(this.DeviceButton_Click);
            // 
            // Ind_SID
            // 
            resources.ApplyResources(this.Ind_SID, "Ind_SID");
            this.Ind_SID.Name = "Ind_SID";
            // 
            // Ind_BID
            // 
            resources.ApplyResources(this.Ind_BID, "Ind_BID");
            this.Ind_BID.Name = "Ind_BID";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnMultin
            // 
            resources.ApplyResources(this.btnMultin, "btnMultin");
            this.btnMultin.Name = "btnMultin";
            this.btnMultin.Tag = "";
            this.btnMultin.UseVisualStyleBackColor = true;
            this.btnMultin.Click += new System.EventHandler(this.DeviceButton_Click);
            // 
            // btnK1W16
            // 
            resources.ApplyResources(this.btnK1W16, "btnK1W16");
            this.btnK1W16.Name = "btnK1W16";
            this.btnK1W16.Tag = "";
            this.btnK1W16.UseVisualStyleBackColor = true;
            this.btnK1W16.Click += new System.EventHandler(this.DeviceButton_Click);
            // 
            // btnERIO
            // 
            resources.ApplyResources(this.btnERIO, "btnERIO");
            this.btnERIO.Name = "btnERIO";
            this.btnERIO.Tag = "";
            this.btnERIO.UseVisualStyleBackColor = true;
            this.btnERIO.Click += new System.EventHandler(this.DeviceButton_Click);
            // 
            // btnVdcMon
            // 
            resources.ApplyResources(this.btnVdcMon, "btnVdcMon");
            this.btnVdcMon.Name = "btnVdcMon";
            this.btnVdcMon.Tag = "";
            this.btnVdcMon.UseVisualStyleBackColor = true;
            this.btnVdcMon.Click += new System.EventHandler(this.DeviceButton_Click);
            // 
            // btnNmeaRSA
            // 
            resources.ApplyResources(this.btnNmeaRSA, "btnNmeaRSA");
            this.btnNmeaRSA.Name = "btnNmeaRSA";
            this.btnNmeaRSA.Tag = "";
            this.btnNmeaRSA.UseVisualStyleBackColor = true;
            this.btnNmeaRSA.Click += new System.EventHandler(this.DeviceButton_Click);
            // 
            // pnlDeviceButtons
            // 
            this.pnlDeviceButtons.Controls.Add(this.btnVdcMon);
            this.pnlDeviceButtons.Controls.Add(this.btnRPM);
            this.pnlDeviceButtons.Controls.Add(this.btnNmeaRSA);
            this.pnlDeviceButtons.Controls.Add(this.btnMultin);
            this.pnlDeviceButtons.Controls.Add(this.btnK1W16);
            this.pnlDeviceButtons.Controls.Add(this.btnERIO);
            resources.ApplyResources(this.pnlDeviceButtons, "pnlDeviceButtons");
            this.pnlDeviceButtons.Name = "pnlDeviceButtons";
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDeviceButtons);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Ind_BID);
            this.Controls.Add(this.Ind_SID);
            this.Controls.Add(this.buttonDisconnect);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonSettings);
            this.Controls.Add(this.stsMain);
            this.Controls.Add(mnuMain);
            this.MainMenuStrip = mnuMain;
            this.Name = "FrmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            mnuMain.ResumeLayout(false);
            mnuMain.PerformLayout();
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.pnlDeviceButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem mnuFileConnect;
        private System.Windows.Forms.ToolStripMenuItem mnuFileDisConnect;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.StatusStrip stsMain;
        private System.Windows.Forms.ToolStripStatusLabel stsLabel;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnRPM;
        private System.Windows.Forms.Label Ind_SID;
        private System.Windows.Forms.Label Ind_BID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnMultin;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblOkcntr;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel lblErrorcntr;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spanishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Button btnK1W16;
        private System.Windows.Forms.Button btnERIO;
        private System.Windows.Forms.Button btnVdcMon;
        private System.Windows.Forms.Button btnNmeaRSA;
        private System.Windows.Forms.Panel pnlDeviceButtons;
        private System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem;
    }
}
