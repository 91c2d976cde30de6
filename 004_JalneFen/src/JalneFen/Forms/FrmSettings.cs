/*
 * Fills the dialog's controls from the saved link settings when it is built, and writes them back
 * and saves them when OK is clicked; the auto-address box turns the manual address field on and
 * off.
 */
using System;
using System.IO.Ports;
using JalneFen.Properties;

namespace JalneFen.Forms
{
    /// <summary>
    /// The link's settings. OK saves them to Settings.Default; Cancel leaves the saved values as
    /// they were. A change applies on the next connect.
    /// </summary>
    public partial class FrmSettings : Form
    {
        public FrmSettings()
        {
            InitializeComponent();
            // The port names are read once, when the dialog is built, so a port that appears later
            // shows only after the dialog is opened again.
            cbComPort.Items.AddRange(SerialPort.GetPortNames());

            rbTCP.Checked = Settings.Default.DefaultCommIP;
            // Both buttons follow the one saved flag, so exactly one of them starts checked.
            rbSerial.Checked = !Settings.Default.DefaultCommIP;
            txtIPAdd.Text = Settings.Default.IPAdd;
            nudIPPort.Value = Settings.Default.IPPort;
            cbComPort.Text = Settings.Default.ComPort;
            cbBaudrate.Text = Settings.Default.Baudrate.ToString();
            chkAutoAddress.Checked = Settings.Default.AutoAddress;
            nudAddress.Value = Settings.Default.Address;
            nudRefresh.Value = Settings.Default.Refresh;
            nudDelay.Value = Settings.Default.DelayBetweenPackets;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.DefaultCommIP = rbTCP.Checked;
            // Spaces around the typed address are not saved.
            Settings.Default.IPAdd = txtIPAdd.Text.Trim();
            Settings.Default.IPPort = (int)nudIPPort.Value;
            Settings.Default.ComPort = cbComPort.Text.Trim();
            // A baud rate that is not a number keeps the saved one.
            if (int.TryParse(cbBaudrate.Text, out int baudrate))
            {
                Settings.Default.Baudrate = baudrate;
            }
            Settings.Default.AutoAddress = chkAutoAddress.Checked;
            Settings.Default.Address = (byte)nudAddress.Value;
            Settings.Default.Refresh = (int)nudRefresh.Value;
            Settings.Default.DelayBetweenPackets = (int)nudDelay.Value;
            // This goes through the Settings override of Save, which first reassigns every setting
            // so that values equal to their defaults are saved as they are.
            Settings.Default.Save();
        }

        private void chkAutoAddress_CheckedChanged(object sender, EventArgs e)
        {
            // The address is still saved on OK while the field is disabled.
            nudAddress.Enabled = !chkAutoAddress.Checked;
        }
    }
}
