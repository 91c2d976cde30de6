/*
 * Checks that the settings dialog and the settings service write user settings to disk. Each test
 * changes the saved settings and then resets them in finally, so later tests and runs start again
 * from the defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalneFen.Forms;
using JalneFen.Properties;
using Xunit;

namespace Tests
{
    public class SettingsDialogTests
    {
        [Fact]
        public void Ok_SavesTheEnteredValuesToSettings() => UiThread.Run(() =>
        {
            using (var dialog = new FrmSettings())
            {
                dialog.Show();
                // Choosing serial is saved as DefaultCommIP false.
                Find<RadioButton>(dialog, "rbSerial").Checked = true;
                Find<TextBox>(dialog, "txtIPAdd").Text = "127.0.0.2";
                Find<NumericUpDown>(dialog, "nudIPPort").Value = 1502;
                Find<ComboBox>(dialog, "cbComPort").Text = "/dev/ttyUSB0";
                Find<ComboBox>(dialog, "cbBaudrate").Text = "19200";
                Find<CheckBox>(dialog, "chkAutoAddress").Checked = true;
                Find<NumericUpDown>(dialog, "nudRefresh").Value = 750;
                // OK saves the entered values and closes the dialog before the checks below read
                // them back.
                Find<Button>(dialog, "btnOK").PerformClick();
            }

            try
            {
                // Reload reads back what was saved, not what is held in memory.
                Settings.Default.Reload();
                Assert.False(Settings.Default.DefaultCommIP);
                Assert.Equal("127.0.0.2", Settings.Default.IPAdd);
                Assert.Equal(1502, Settings.Default.IPPort);
                Assert.Equal("/dev/ttyUSB0", Settings.Default.ComPort);
                Assert.Equal(19200, Settings.Default.Baudrate);
                Assert.True(Settings.Default.AutoAddress);
                Assert.Equal(750, Settings.Default.Refresh);
            }
            finally
            {
                // Reset restores the defaults and saves them, undoing what this test wrote to
                // disk.
                Settings.Default.Reset();
            }
        });

        [Fact]
        public void LanguageChange_KeepsTheOtherSavedSettings()
        {
            // Without a saved file every setting holds its default value.
            foreach (string file in SavedSettingsFiles())
            {
                File.Delete(file);
            }
            Settings.Default.Reload();
            try
            {
                // Setting the language through the service saves the settings at once.
                new JalneFen.SettingsService().UserLanguage = "es-UY";

                // Single requires exactly one saved file. The file must hold the new language and
                // the untouched defaults, which shows the whole set was saved and not only the
                // language.
                string saved = File.ReadAllText(SavedSettingsFiles().Single());
                Assert.Contains("<value>es-UY</value>", saved);
                Assert.Contains("<value>127.0.0.1</value>", saved);
                Assert.Contains("<value>Plugins</value>", saved);
            }
            finally
            {
                Settings.Default.Reset();
            }
        }

        /// <summary>
        /// The user settings this test run saves, kept under a folder named after the test assembly.
        /// </summary>
        private static string[] SavedSettingsFiles() => Directory
            .GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories)
            .Where(file => file.Contains("Tests_")).ToArray();

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];
    }
}
