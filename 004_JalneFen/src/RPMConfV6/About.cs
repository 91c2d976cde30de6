/*
 * Displays the about dialog laid out by InitializeComponent. Each of its three links is opened by
 * starting explorer with the link's target as the argument: a web address for two links and a
 * mailto address for the other.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace RPMConfV6
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("explorer", "https://vendor.example");
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("explorer", @"mailto:info@vendor.example");
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("explorer", "https://icons8.com/icon/17131/info-popup");
        }
    }
}
