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

        /// <summary>
        /// Pumps the message loop until the condition holds, for a few seconds at most.
        /// </summary>
        private static void WaitFor(System.Func<bool> condition)
        {
            var deadline = System.DateTime.Now.AddSeconds(5);
            while (!condition() && System.DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Shows the form and waits until its Load's configuration is bound, which happens on a
        /// posted turn of the message loop.
        /// </summary>
        private static RPMConfV6.MainViewModelNS.MainViewModel ShowBound(RPMv6Conf form)
        {
            var model = (RPMConfV6.MainViewModelNS.MainViewModel)typeof(RPMv6Conf)
                .GetField("_viewModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            form.Show();
            var pulses = Find<NumericUpDown>(form, "nudGralPPV");
            WaitFor(() => pulses.DataBindings["Value"].DataSource == model.CurrentConfig.GetParameter("Dientes"));
            return model;
        }

        [Fact]
        public void SetCommunicator_ShowsParameterValues_AndAnEditGoesBackAndMarksTheTitle() => UiThread.Run(() =>
        {
            using (var form = new RPMv6Conf())
            {
                form.SetCommunicator(new ModbusCommunicationService(), new SettingsService(), null);
                var relaySetPoint = Find<NumericUpDown>(form, "nudR0RPM");
                var pulses = Find<NumericUpDown>(form, "nudGralPPV");
                // Edits flow back into the parameters once the form is on screen; its Load
                // binds the loaded configuration afresh and clears the unsaved marker.
                var model = ShowBound(form);
                string title = form.Text;

                Assert.Equal(240, relaySetPoint.Value);

                pulses.Value = 60;

                Assert.Equal(60, System.Convert.ToInt32(model.CurrentConfig.GetParameter("Dientes").Value));
                Assert.Equal(title + "*", form.Text);
            }
        });

        [Fact]
        public void SimulationLabel_ShowsTheBoardsFlag_WithoutWritingTheTextBack() => UiThread.Run(() =>
        {
            using (var form = new RPMv6Conf())
            {
                form.SetCommunicator(new ModbusCommunicationService(), new SettingsService(), null);
                var label = Find<Label>(form, "lblWarning75p_2");
                var simulation = ShowBound(form).CurrentConfig.GetParameter("75p_activo");

                simulation.Value = true;
                WaitFor(() => label.Text == RPMConfV6.Strings.SimStatusActive);
                Assert.Equal(RPMConfV6.Strings.SimStatusActive, label.Text);
                Assert.Equal(true, simulation.Value);

                simulation.Value = false;
                WaitFor(() => label.Text == "");
                Assert.Equal("", label.Text);
            }
        });

        [Theory]
        [InlineData("es-UY", "Configuración de placa RPM", "Apagado")]
        [InlineData("en-US", "RPM board configuration", "Off")]
        public void FormAndStrings_FollowTheUiCulture(string culture, string title, string relayOff) => UiThread.Run(() =>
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
        });
    }
}
