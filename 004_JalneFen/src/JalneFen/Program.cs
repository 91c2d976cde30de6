using System;
using System.Globalization;
using System.Threading;
using JalneFen.Forms;
using JalneFen.Properties;

namespace JalneFen
{
    internal static class Program
    {
        /// <summary>
        /// The saved language applies from the start, so the main window is built in it.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            var culture = new CultureInfo(Settings.Default.UserLanguage);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
