using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using JalneFen;
using RPMConfV6;
using Xunit;

namespace Tests
{
    public class RpmFormTests
    {
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        [Fact]
        public void SetCommunicator_ShowsParameterValues_AndAnEditGoesBackAndMarksTheTitle()
        {
            using (var form = new RPMv6Conf())
            {
                form.SetCommunicator(new ModbusCommunicationService(), new SettingsService(), null);
                var relaySetPoint = Find<NumericUpDown>(form, "nudR0RPM");
                var pulses = Find<NumericUpDown>(form, "nudGralPPV");
                // Edits flow back into the parameters once the form is on screen; its Load
                // binds the loaded configuration afresh and clears the unsaved marker.
                form.Show();
                Application.DoEvents();
                string title = form.Text;

                Assert.Equal(240, relaySetPoint.Value);

                pulses.Value = 60;

                var model = (RPMConfV6.MainViewModelNS.MainViewModel)typeof(RPMv6Conf)
                    .GetField("_viewModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                Assert.Equal(60, System.Convert.ToInt32(model.CurrentConfig.GetParameter("Dientes").Value));
                Assert.Equal(title + "*", form.Text);
            }
        }

        [Theory]
        [InlineData("es-UY", "Configuración de placa RPM", "Apagado")]
        [InlineData("en-US", "RPM board configuration", "Off")]
        public void FormAndStrings_FollowTheUiCulture(string culture, string title, string relayOff)
        {
            var original = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                using (var form = new RPMv6Conf())
                {
                    Assert.Equal(title, form.Text);
                    Assert.Equal(relayOff, RPMConfV6.Strings.StatusOff);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = original;
            }
        }
    }
}
