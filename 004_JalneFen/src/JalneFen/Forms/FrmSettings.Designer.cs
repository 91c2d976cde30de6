namespace JalneFen.Forms
{
    partial class FrmSettings
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            rbTCP = new RadioButton();
            rbSerial = new RadioButton();
            lblIPAdd = new Label();
            txtIPAdd = new TextBox();
            lblIPPort = new Label();
            nudIPPort = new NumericUpDown();
            lblComPort = new Label();
            cbComPort = new ComboBox();
            lblBaudrate = new Label();
            cbBaudrate = new ComboBox();
            chkAutoAddress = new CheckBox();
            lblAddress = new Label();
            nudAddress = new NumericUpDown();
            lblRefresh = new Label();
            nudRefresh = new NumericUpDown();
            lblDelay = new Label();
            nudDelay = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudIPPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudAddress).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudRefresh).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudDelay).BeginInit();
            SuspendLayout();
            // 
            // rbTCP
            // 
            rbTCP.Location = new Point(20, 15);
            rbTCP.Name = "rbTCP";
            rbTCP.Size = new Size(100, 24);
            rbTCP.TabIndex = 0;
            rbTCP.Text = "TCP/IP";
            rbTCP.UseVisualStyleBackColor = true;
            rbTCP.TabStop = true;
            // 
            // rbSerial
            // 
            rbSerial.Location = new Point(130, 15);
            rbSerial.Name = "rbSerial";
            rbSerial.Size = new Size(100, 24);
            rbSerial.TabIndex = 1;
            rbSerial.Text = "Serial";
            rbSerial.UseVisualStyleBackColor = true;
            rbSerial.TabStop = true;
            // 
            // lblIPAdd
            // 
            lblIPAdd.AutoSize = true;
            lblIPAdd.Location = new Point(20, 52);
            lblIPAdd.Name = "lblIPAdd";
            lblIPAdd.Size = new Size(175, 20);
            lblIPAdd.TabIndex = 2;
            lblIPAdd.Text = "IP address";
            // 
            // txtIPAdd
            // 
            txtIPAdd.Location = new Point(200, 50);
            txtIPAdd.Name = "txtIPAdd";
            txtIPAdd.Size = new Size(150, 23);
            txtIPAdd.TabIndex = 3;
            // 
            // lblIPPort
            // 
            lblIPPort.AutoSize = true;
            lblIPPort.Location = new Point(20, 82);
            lblIPPort.Name = "lblIPPort";
            lblIPPort.Size = new Size(175, 20);
            lblIPPort.TabIndex = 4;
            lblIPPort.Text = "TCP port";
            // 
            // nudIPPort
            // 
            nudIPPort.Location = new Point(200, 80);
            nudIPPort.Name = "nudIPPort";
            nudIPPort.Size = new Size(150, 23);
            nudIPPort.TabIndex = 5;
            nudIPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            nudIPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblComPort
            // 
            lblComPort.AutoSize = true;
            lblComPort.Location = new Point(20, 112);
            lblComPort.Name = "lblComPort";
            lblComPort.Size = new Size(175, 20);
            lblComPort.TabIndex = 6;
            lblComPort.Text = "Serial port";
            // 
            // cbComPort
            // 
            cbComPort.Location = new Point(200, 110);
            cbComPort.Name = "cbComPort";
            cbComPort.Size = new Size(150, 23);
            cbComPort.TabIndex = 7;
            // 
            // lblBaudrate
            // 
            lblBaudrate.AutoSize = true;
            lblBaudrate.Location = new Point(20, 142);
            lblBaudrate.Name = "lblBaudrate";
            lblBaudrate.Size = new Size(175, 20);
            lblBaudrate.TabIndex = 8;
            lblBaudrate.Text = "Baud rate";
            // 
            // cbBaudrate
            // 
            cbBaudrate.Location = new Point(200, 140);
            cbBaudrate.Name = "cbBaudrate";
            cbBaudrate.Size = new Size(150, 23);
            cbBaudrate.TabIndex = 9;
            cbBaudrate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            // 
            // chkAutoAddress
            // 
            chkAutoAddress.Location = new Point(20, 172);
            chkAutoAddress.Name = "chkAutoAddress";
            chkAutoAddress.Size = new Size(330, 24);
            chkAutoAddress.TabIndex = 10;
            chkAutoAddress.Text = "Automatic device address";
            chkAutoAddress.UseVisualStyleBackColor = true;
            chkAutoAddress.CheckedChanged += chkAutoAddress_CheckedChanged;
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Location = new Point(20, 204);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new Size(175, 20);
            lblAddress.TabIndex = 11;
            lblAddress.Text = "Device address";
            // 
            // nudAddress
            // 
            nudAddress.Location = new Point(200, 202);
            nudAddress.Name = "nudAddress";
            nudAddress.Size = new Size(150, 23);
            nudAddress.TabIndex = 12;
            nudAddress.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            nudAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblRefresh
            // 
            lblRefresh.AutoSize = true;
            lblRefresh.Location = new Point(20, 234);
            lblRefresh.Name = "lblRefresh";
            lblRefresh.Size = new Size(175, 20);
            lblRefresh.TabIndex = 13;
            lblRefresh.Text = "Refresh (ms)";
            // 
            // nudRefresh
            // 
            nudRefresh.Location = new Point(200, 232);
            nudRefresh.Name = "nudRefresh";
            nudRefresh.Size = new Size(150, 23);
            nudRefresh.TabIndex = 14;
            nudRefresh.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            nudRefresh.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lblDelay
            // 
            lblDelay.AutoSize = true;
            lblDelay.Location = new Point(20, 264);
            lblDelay.Name = "lblDelay";
            lblDelay.Size = new Size(175, 20);
            lblDelay.TabIndex = 15;
            lblDelay.Text = "Delay between packets (ms)";
            // 
            // nudDelay
            // 
            nudDelay.Location = new Point(200, 262);
            nudDelay.Name = "nudDelay";
            nudDelay.Size = new Size(150, 23);
            nudDelay.TabIndex = 16;
            nudDelay.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // btnOK
            // 
            btnOK.Location = new Point(170, 305);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(85, 28);
            btnOK.TabIndex = 17;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(265, 305);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(85, 28);
            btnCancel.TabIndex = 18;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            // 
            // FrmSettings
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(370, 345);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(nudDelay);
            Controls.Add(lblDelay);
            Controls.Add(nudRefresh);
            Controls.Add(lblRefresh);
            Controls.Add(nudAddress);
            Controls.Add(lblAddress);
            Controls.Add(chkAutoAddress);
            Controls.Add(cbBaudrate);
            Controls.Add(lblBaudrate);
            Controls.Add(cbComPort);
            Controls.Add(lblComPort);
            Controls.Add(nudIPPort);
            Controls.Add(lblIPPort);
            Controls.Add(txtIPAdd);
            Controls.Add(lblIPAdd);
            Controls.Add(rbSerial);
            Controls.Add(rbTCP);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSettings";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Communication settings";
            ((System.ComponentModel.ISupportInitialize)nudIPPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudAddress).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudRefresh).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudDelay).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private RadioButton rbTCP;
        private RadioButton rbSerial;
        private Label lblIPAdd;
        private TextBox txtIPAdd;
        private Label lblIPPort;
        private NumericUpDown nudIPPort;
        private Label lblComPort;
        private ComboBox cbComPort;
        private Label lblBaudrate;
        private ComboBox cbBaudrate;
        private CheckBox chkAutoAddress;
        private Label lblAddress;
        private NumericUpDown nudAddress;
        private Label lblRefresh;
        private NumericUpDown nudRefresh;
        private Label lblDelay;
        private NumericUpDown nudDelay;
        private Button btnOK;
        private Button btnCancel;
    }
}
