/*
 * Drives the RPM configuration form on a UI thread the way a user would: it finds controls by
 * name, sets their values, and reads the private view model and menu item by reflection. The form
 * binds its configuration on a posted turn of the message loop and opens modal boxes. So the
 * helpers pump messages until a condition holds, and answer modal boxes from a timer that fires
 * inside the boxes' own message loops. The tests cover binding in both directions, saving on
 * close, a failed open, releasing event handlers on exit, and the UI culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalneFen;
using RPMConfV6;
using Xunit;

namespace Tests
{
    public class RpmFormTests
    {
        /// <summary>
        /// Selects private instance fields such as _viewModel and the exit menu item.
        /// </summary>
        private const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        /// <summary>
        /// Searches all nested controls. A missing name throws on the empty array, which fails the
        /// test at once.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Pumps the message loop until the condition holds, for a few seconds at most.
        /// </summary>
        private static void WaitFor(System.Func<bool> condition)
        {
            // The wait is capped at five seconds. On timeout the loop just returns, and the
            // assertion after it reports the failure.
            var deadline = System.DateTime.Now.AddSeconds(5);
            while (!condition() && System.DateTime.Now < deadline)
            {
                // DoEvents runs the posted callbacks, binding updates and timer ticks that the
                // condition waits on.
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
                .GetField("_viewModel", Flags).GetValue(form);
            form.Show();
            var pulses = Find<NumericUpDown>(form, "nudGralPPV");
            // The data source is compared by reference, so this waits until Load has rebound the
            // control to the current configuration's own Dientes parameter object.
            WaitFor(() => pulses.DataBindings["Value"].DataSource == model.CurrentConfig.GetParameter("Dientes"));
            return model;
        }

        /// <summary>
        /// Yields every descendant depth first, but not the control itself, so controls inside
        /// panels and group boxes are found too.
        /// </summary>
        private static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Answers the modal boxes the form opens, in turn: the text of the button to press, or a
        /// file dialog's file name. A box that no answer fits is closed.
        /// </summary>
        private sealed class Answers : System.IDisposable
        {
            private readonly Queue<string> _answers;
            private readonly HashSet<Form> _answered = new HashSet<Form>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, even inside a modal box's own message
            /// loop. That is how answers reach boxes opened by a blocking call such as Close.
            /// </summary>
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

            public Answers(params string[] answers)
            {
                _answers = new Queue<string>(answers);
                _timer.Tick += (s, e) =>
                {
                    // HashSet.Add returns false for a box already seen, so each modal box takes
                    // exactly one answer even while it stays open across several ticks. ToList
                    // copies the list, because closing a box changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && _answered.Add(f)).ToList())
                    {
                        // When the answers run out, the empty string matches no button, so the box
                        // is closed.
                        string answer = _answers.Count > 0 ? _answers.Dequeue() : "";
                        // A box holding a plain ComboBox with the editable DropDown style is taken
                        // to be a file dialog, and the file name is typed there.
                        var fileName = All(box).FirstOrDefault(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
                        // An answer containing a slash is a path, and any other answer is a button
                        // text.
                        bool isPath = fileName != null && answer.Contains("/");
                        if (isPath) fileName.Text = answer;
                        // For a path, the dialog's Open or Save button confirms it. Otherwise the
                        // button text is matched with its mnemonic ampersand removed, so Yes
                        // matches &Yes.
                        var button = All(box).OfType<Button>().FirstOrDefault(b => isPath ? b.Text is "Open" or "Save" : b.Text.Replace("&", "") == answer);
                        if (button != null) button.PerformClick(); else box.Close();
                    }
                };
                _timer.Start();
            }

            /// <summary>
            /// Counts the answers not yet used, which tests wait on to know a dialog sequence has
            /// finished.
            /// </summary>
            public int Left => _answers.Count;

            public void Dispose() => _timer.Dispose();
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

                // 240 is the set point in the built-in configuration.
                Assert.Equal(240, relaySetPoint.Value);

                pulses.Value = 60;

                Assert.Equal(60, System.Convert.ToInt32(model.CurrentConfig.GetParameter("Dientes").Value));
                // An edit marks the form unsaved by appending an asterisk to the title it had
                // before the edit.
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
                // The value is still the bool true, so the label's text binding did not write back
                // into the parameter.
                Assert.Equal(true, simulation.Value);

                simulation.Value = false;
                WaitFor(() => label.Text == "");
                Assert.Equal("", label.Text);
            }
        });

        [Fact]
        public void ClosingWithUnsavedEdits_WaitsForTheSave_AndStaysOpenWhenItIsCancelled() => UiThread.Run(() =>
        {
            string path = Path.Combine(Path.GetTempPath(), "rpm-saved-on-close.cfg");
            File.Delete(path);
            var form = new RPMv6Conf();
            form.SetCommunicator(new ModbusCommunicationService(), new SettingsService(), null);
            ShowBound(form);
            Find<NumericUpDown>(form, "nudGralPPV").Value = 60;

            // Yes to saving, then Cancel in the save dialog, so the close must be abandoned and
            // the unsaved marker kept.
            using (new Answers("Yes", "Cancel"))
            {
                form.Close();
            }
            Assert.False(form.IsDisposed);
            Assert.EndsWith("*", form.Text);

            // Yes to saving, the path for the save dialog, then OK on the box that follows. The
            // form is disposed only after the save has finished.
            using (var answers = new Answers("Yes", path, "OK"))
            {
                form.Close();
                WaitFor(() => form.IsDisposed);
                Assert.Equal(0, answers.Left);
            }
            Assert.True(form.IsDisposed);
            // Loading on the thread pool keeps LoadAsync's continuations off this UI thread, so
            // blocking on Result here cannot deadlock.
            var saved = System.Threading.Tasks.Task.Run(() => new RPMConfV6.Persistence.JsonFilePersistenceService().LoadAsync(path)).Result;
            Assert.Equal((ushort)60, saved.GetParameter("Dientes").Value);
            File.Delete(path);
        });

        [Fact]
        public void OpenFailing_KeepsSaveAwayFromThatFile() => UiThread.Run(() =>
        {
            string path = Path.Combine(Path.GetTempPath(), "rpm-not-a-configuration.cfg");
            File.WriteAllText(path, "not json");
            using (var form = new RPMv6Conf())
            using (var answers = new Answers(path, "OK", "Cancel"))
            {
                form.SetCommunicator(new ModbusCommunicationService(), new SettingsService(), null);
                ShowBound(form);

                Find<Button>(form, "btnLoadFromFile").PerformClick();
                // One answer left means the open has failed and its error box has been closed.
                WaitFor(() => answers.Left == 1);
                Find<Button>(form, "btnSaveToFile").PerformClick();
                WaitFor(() => answers.Left == 0);
            }
            // The file is untouched, so the save asked for a file instead of writing over the one
            // that failed to open.
            Assert.Equal("not json", File.ReadAllText(path));
            File.Delete(path);
        });

        [Fact]
        public void FileExit_ReleasesTheViewModel() => UiThread.Run(() =>
        {
            var link = new ModbusCommunicationService();
            var form = new RPMv6Conf();
            form.SetCommunicator(link, new SettingsService(), null);
            var model = ShowBound(form);

            using (new Answers("Yes"))
            {
                ((ToolStripMenuItem)typeof(RPMv6Conf).GetField("salirToolStripMenuItem", Flags).GetValue(form)).PerformClick();
            }

            Assert.True(form.IsDisposed);
            // The backing field of a field-like event has the event's name, and null means no
            // handlers remain. So the link, which outlives the form, keeps no reference to the
            // view model or the form.
            Assert.Null(typeof(RPMConfV6.MainViewModelNS.MainViewModel).GetField("PropertyChanged", Flags).GetValue(model));
            Assert.Null(typeof(ModbusCommunicationService).GetField("ConnectionStatusChanged", Flags).GetValue(link));
        });

        [Theory]
        [InlineData("es-UY", "Configuración de placa RPM", "Apagado")]
        [InlineData("en-US", "RPM board configuration", "Off")]
        public void FormAndStrings_FollowTheUiCulture(string culture, string title, string relayOff) => UiThread.Run(() =>
        {
            var original = Thread.CurrentThread.CurrentUICulture;
            // The culture is set before the form is built, because resources are looked up as the
            // form and strings load.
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
                // Restored so that later tests on this thread keep their own culture.
                Thread.CurrentThread.CurrentUICulture = original;
            }
        });
    }
}
