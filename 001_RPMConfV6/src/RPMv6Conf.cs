/*
 * Lets a user edit, save, load and exchange with a device the configuration held by a
 * MainViewModel, and shows live device values beside it. SetCommunicator has to run before the
 * form loads. It builds the view model and binds each control to a parameter looked up by name in
 * CurrentConfig, and the Load handler then uses that view model. Control edits mark the form dirty
 * through OnConfigurationChanged unless _isLoading is set. A successful save or a new
 * CurrentConfig clears that flag, which drives the close and language prompts. Device commands
 * pass the view model's PollingToken, ignore cancellation and report other errors in a message
 * box.
 */
#nullable enable
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RPMConfV6.MainViewModelNS;
using RPMConfV6.Persistence;

using System.ComponentModel;

namespace RPMConfV6
{
    public partial class RPMv6Conf : Form, JalmeZa.Core.IConfigurationForm
    {
        /// <summary>
        /// A new array is built on every read; two device type codes and three version codes are
        /// listed.
        /// </summary>
        public ushort[] SupportedDeviceTypes => new ushort[] { 0x0401, 0x0402 };
        public ushort[] SupportedVersions => new ushort[] { 0x0610, 0x0611, 0x0620 };

        /// <summary>
        /// Created in SetCommunicator; every handler dereferences it, so none of them may run
        /// before that call.
        /// </summary>
        private MainViewModel _viewModel;
        /// <summary>
        /// Used here directly only for the status text, the identifiers, the refresh interval and
        /// the disconnect on exit; device reads and writes go through _viewModel.
        /// </summary>
        private JalmeZa.Core.IModbusCommunicator _communicator; // Reference to global communicator
        /// <summary>
        /// Holds the UserLanguage that the language menu reads to place its check marks and writes
        /// on a change.
        /// </summary>
        private JalmeZa.Core.ISettingsService _settingsService; // Reference to global settings

        /// <summary>
        /// Set by the first user edit and cleared whenever a new configuration object is bound or
        /// the configuration is saved. It decides which close and language prompts appear.
        /// </summary>
        private bool _isDirty = false;
        /// <summary>
        /// Set around the initial load and around each rebind in ViewModel_PropertyChanged, and
        /// reset in a finally block in both places, so a failing load cannot leave later edits
        /// unnoticed.
        /// </summary>
        private bool _isLoading = false; // Flag to prevent dirty flag when loading file

        private string _currentFilePath;
        /// <summary>
        /// Setting it also refreshes lblCurrentFile: null or empty shows "New File", otherwise only
        /// the file name, so a path ending in pump.cfg shows as pump.cfg. saveButton_Click treats
        /// an empty value as "no file yet" and falls back to Save As.
        /// </summary>
        private string CurrentFilePath
        {
            get => _currentFilePath;
            set
            {
                _currentFilePath = value;
                // Update the label text to show the filename
                lblCurrentFile.Text = string.IsNullOrEmpty(_currentFilePath) ? "New File" : System.IO.Path.GetFileName(_currentFilePath);
            }
        }

        /// <summary>
        /// Raised by MnuLanguage_Click once the thread culture has been switched; this form does
        /// not close itself afterwards.
        /// </summary>
        public event EventHandler LanguageChanged;
        /// <summary>
        /// Set just before LanguageChanged is raised and not cleared anywhere in this class; while
        /// set, OnFormClosing skips both of its prompts.
        /// </summary>
        private bool _isReloadingForLanguage = false;
        /// <summary>
        /// OnFormClosing checks it so the second Close skips the prompts and goes straight to
        /// releasing the view model.
        /// </summary>
        private bool _isClosingAfterSave = false; // The close that follows a save asked for on closing

        /// <summary>
        /// Only builds the controls; the form becomes usable once SetCommunicator has supplied its
        /// services.
        /// </summary>
        public RPMv6Conf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: the view model must exist and be subscribed before
        /// BindControlsToViewModel reads its CurrentConfig, and UpdateUiForConnectionStatus needs
        /// both _viewModel and _communicator. uiService is only handed on to the view model.
        /// </summary>
        public void SetCommunicator(JalmeZa.Core.IModbusCommunicator communicator, JalmeZa.Core.ISettingsService settingsService, JalmeZa.Core.IKUIService uiService)
        {
            _communicator = communicator;
            _settingsService = settingsService;

            // Create the persistence service (which is specific to THIS form's UI)
            var persistenceService = new JsonFilePersistenceService();

            // Create the ViewModel, injecting the dependencies
            _viewModel = new MainViewModel(persistenceService, _communicator, uiService);
            // Subscribed before binding, so any CurrentConfig or IsOnline change from here on
            // rebinds or refreshes the controls; OnFormClosing and MnuFileExit_Click detach it
            // again.
            _viewModel.PropertyChanged += ViewModel_PropertyChanged;

            BindControlsToViewModel();

            UpdateUiForConnectionStatus();

            // Set Language Menu Check state
            UpdateLanguageCheckmark();

            // Update BID/SID
            Ind_BID.Text = $"0x{_communicator.GetBID():X}";
            // The :X format writes hexadecimal without padding, so an identifier of 1025 shows as
            // 0x401.
            Ind_SID.Text = $"0x{_communicator.GetSID():X}";
        }

        /// <summary>
        /// Loads default_config.json into the view model with _isLoading set, so the values
        /// arriving in the controls do not mark the form dirty. CurrentFilePath stays unset, so a
        /// first plain Save goes through Save As.
        /// </summary>
        private async void RPMv6Conf_Load(object sender, EventArgs e)
        {
            try
            {
                _isLoading = true;
                await _viewModel.LoadConfigurationAsync("default_config.json");

                // Selecting the relays page and then the first page shows the relays page once, so
                // its controls take their bound values while _isLoading is still set and those
                // first change events do not count as edits.
                tabConfig.SelectedIndex = 1;
                tabConfig.SelectedIndex = 0;

                // Init the GUI stuff till the polling gets actived
                UpdateUiForConnectionStatus();

            }
            finally
            {
                // Cleared even when loading fails, so later edits still mark the form dirty.
                _isLoading = false;
            }
        }

        #region Connection Management

        /// <summary>
        /// Only reachable while offline, since UpdateUiForConnectionStatus disables both the button
        /// and the menu item when online. After the settings dialog, the communicator's refresh
        /// interval is pushed to the view model, so a changed interval reaches the device side too.
        /// </summary>
        private void MnuFileSettings_Click(object sender, EventArgs e)
        {
            _viewModel.OpenSettings();
            _viewModel.SetRefreshrate(_communicator.GetRefreshInterval()); // Pass it to the device too
        }

        /// <summary>
        /// Neither connect nor disconnect touches the controls directly; they change only when the
        /// view model raises IsOnline, which ViewModel_PropertyChanged turns into
        /// UpdateUiForConnectionStatus.
        /// </summary>
        private async void MnuFileConnect_Click(object sender, EventArgs e)
        {
            await _viewModel.ConnectAsync();
        }

        private async void MnuFileDisConnect_Click(object sender, EventArgs e)
        {
            await _viewModel.DisconnectAsync();
        }

        #endregion

        #region Main Menu Handlers

        /// <summary>
        /// Prompts only for a close the user started, and not during a language reload or the
        /// second close after a save. When the form is dirty, Yes saves and then closes again, No
        /// closes without saving, and Cancel stays open. When it is clean, a yes/no confirmation is
        /// shown. Whenever the close goes ahead, the view model is detached and disposed.
        /// </summary>
        protected override async void OnFormClosing(FormClosingEventArgs e)
        {
            // Check for unsaved changes first (only if NOT reloading for language)
            if (e.CloseReason == CloseReason.UserClosing && !_isReloadingForLanguage && !_isClosingAfterSave)
            {
                if (_isDirty)
                {
                    var result = MessageBox.Show(Strings.UnsavedChangesMessage, Strings.UnsavedChangesTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        // This close is held, and made again once the save has left nothing
                        // unsaved; a cancelled or failed save keeps the form open.
                        e.Cancel = true;
                        // e.Cancel has to be set before this await, because FormClosing reads it
                        // as soon as the handler yields; setting it after the await would come too
                        // late, and the form would close mid-save.
                        await SaveConfigurationAsAsync(); // Wait for the save to complete
                        // SaveConfigurationAsync clears _isDirty only on success, and a cancelled
                        // Save As dialog saves nothing, so this test tells a finished save from an
                        // abandoned or failed one.
                        if (!_isDirty)
                        {
                            _isClosingAfterSave = true;
                            // This Close raises FormClosing again; with _isClosingAfterSave set,
                            // the prompts are skipped and the disposal path below runs.
                            Close();
                        }
                        return;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // If No, we simply continue to close.
                }
                else
                {
                    // Even with nothing unsaved, a user close is confirmed; only No keeps the form
                    // open.
                    var result = MessageBox.Show(Strings.ConfirmCloseMessage, Strings.ConfirmCloseTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        e.Cancel = true;
                        base.OnFormClosing(e);
                        return;
                    }
                }
            }
            // Reached when no prompt applies or the user agreed to close. The handler is detached
            // before Dispose, so nothing the view model raises from then on calls Invoke on this
            // form.
            if (_viewModel != null)
            {
                _viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
            _viewModel?.Dispose();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Button2 makes No the default answer. The communicator's disconnect is started without
        /// awaiting it, and the form is disposed directly instead of being closed.
        /// </summary>
        private void MnuFileExit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(
                this,
                Strings.ExitPromptMessage,
                Strings.ExitPromptTitle,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2)==DialogResult.Yes)
            {
                _communicator.DisconnectAsync();
                // Dispose does not raise FormClosing, so the view model is released here.
                _viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                _viewModel.Dispose();
                // Because this path skips OnFormClosing, the unsaved-changes warning never appears
                // when leaving through this menu item.
                this.Dispose();
            }
        }

        /// <summary>
        /// Shown modally and then disposed, because a form shown with ShowDialog is not disposed
        /// when it closes.
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            About aboutMsg = new About();
            aboutMsg.ShowDialog();
            aboutMsg.Dispose();
        }
        #endregion

        #region Control Formatting Logic

        /// <summary>
        /// Format handler for the four relay status labels. A byte code becomes localized text: 2
        /// gives Strings.StatusRunning, and 7 gives Strings.StatusUnknown. A value of any other
        /// type, null included, is left as it is.
        /// </summary>
        private void RelayStatusBinding_Format(object sender, ConvertEventArgs e)
        {
            if (e.Value is byte status)
            {
                switch (status)
                {
                    case 0: // RELAY_OFF
                        e.Value = Strings.StatusOff;
                        break;
                    case 1: // RELAY_STARTING
                        e.Value = Strings.StatusStarting;
                        break;
                    case 2: // RELAY_RUNNING
                        e.Value = Strings.StatusRunning;
                        break;
                    case 3: // RELAY_STOPPING
                        e.Value = Strings.StatusStopping;
                        break;
                    case 4: // RELAY_ERROR
                        e.Value = Strings.StatusError;
                        break;
                    default:
                        e.Value = Strings.StatusUnknown;
                        break;
                }
            }
        }

        /// <summary>
        /// Same scheme for lblGralModoActual: bytes 0 to 2 map to the three mode strings, any other
        /// byte maps to StatusUnknown, and non-byte values pass through unchanged.
        /// </summary>
        private void ModeStatusBinding_Format(object sender, ConvertEventArgs e)
        {
            if (e.Value is byte mode)
            {
                switch (mode)
                {
                    case 0: // MODE_AUTOMATIC
                        e.Value = Strings.ModeAutomatic;
                        break;
                    case 1: // MODE_TMR
                        e.Value = Strings.ModePeriod;
                        break;
                    case 2: // MODE_FREC
                        e.Value = Strings.ModeFrequency;
                        break;
                    default:
                        e.Value = Strings.StatusUnknown;
                        break;
                }
            }
        }

        /// <summary>
        /// Unlike the two handlers above, it takes any IConvertible, so an int, a byte or a numeric
        /// string all work. 0 leaves the label blank, 1 shows the active-simulation text, and any
        /// other number, such as 2, shows the error text. A value Convert.ToInt32 rejects, such as
        /// the string "abc", lands in the catch and shows Strings.InvalidData.
        /// </summary>
        private void SimulationStatusBinding_Format(object sender, ConvertEventArgs e)
        {
            if (e.Value is IConvertible convertible)
            {
                try
                {
                    int numericValue = Convert.ToInt32(convertible);

                    switch (numericValue)
                    {
                        case 0: // TRANSDUCER_DISCONNECTED
                            e.Value = "";
                            break;
                        case 1: // TRANSDUCER_SIM_ACTIVE
                            e.Value = Strings.SimStatusActive;
                            break;
                        default:
                            e.Value = Strings.SimStatusError;
                            break;
                    }
                }
                catch
                {
                    e.Value = Strings.InvalidData;
                }
            }
        }

        #endregion

        #region Bindings and Event Handlers

        /// <summary>
        /// Runs once from SetCommunicator and again on every CurrentConfig change, so each
        /// control's bindings are cleared first; WinForms refuses a second binding to the same
        /// control property. The edit bindings write back on every property change, so the
        /// parameter objects follow the controls immediately.
        /// </summary>
        private void BindControlsToViewModel()
        {
            // General Tab

            // Clear out any existing bindings on these controls
            cbGralModo.DataBindings.Clear();
            nudGralPPV.DataBindings.Clear();
            nudGralMBAddress.DataBindings.Clear();
            cbGralSPBaudRate.DataBindings.Clear();

            // Combo boxes bind SelectedIndex, so the parameter holds the item index: 0 to 2 for
            // the mode and 0 to 5 for the six baud-rate entries. The designer limits the numeric
            // boxes to 1 to 247 for the address and 1 to 3600 for Dientes.
            cbGralModo.DataBindings.Add("SelectedIndex", _viewModel.CurrentConfig.GetParameter("Modo_medida"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudGralMBAddress.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("MBS_Address"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudGralPPV.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("Dientes"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            cbGralSPBaudRate.DataBindings.Add("SelectedIndex", _viewModel.CurrentConfig.GetParameter("BaudRate"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);


            // Relays Tab

            // Clear out any existing bindings on these controls
            nudR0RPM.DataBindings.Clear();
            nudR1RPM.DataBindings.Clear();
            nudR2RPM.DataBindings.Clear();
            nudR3RPM.DataBindings.Clear();
            cbR0Type.DataBindings.Clear();
            cbR1Type.DataBindings.Clear();
            cbR2Type.DataBindings.Clear();
            cbR3Type.DataBindings.Clear();
            nudR0RPMHyst.DataBindings.Clear();
            nudR1RPMHyst.DataBindings.Clear();
            nudR2RPMHyst.DataBindings.Clear();
            nudR3RPMHyst.DataBindings.Clear();
            nudR0DelayTon.DataBindings.Clear();
            nudR1DelayTon.DataBindings.Clear();
            nudR2DelayTon.DataBindings.Clear();
            nudR3DelayTon.DataBindings.Clear();
            nudR0DelayToff.DataBindings.Clear();
            nudR1DelayToff.DataBindings.Clear();
            nudR2DelayToff.DataBindings.Clear();
            nudR3DelayToff.DataBindings.Clear();
            nudR0Ton.DataBindings.Clear();
            nudR1Ton.DataBindings.Clear();
            nudR2Ton.DataBindings.Clear();
            nudR3Ton.DataBindings.Clear();

            // Bind each control's .Value property to the corresponding ParameterViewModel's .Value property.
            nudR0RPM.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R0_RPM_sp"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR1RPM.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R1_RPM_sp"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR2RPM.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R2_RPM_sp"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR3RPM.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R3_RPM_sp"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Each relay type combo holds five entries, so these parameters carry indices 0 to 4.
            // The designer limits set points to 1 to 9999 and hysteresis to 0 to 9999.
            cbR0Type.DataBindings.Add("SelectedIndex", _viewModel.CurrentConfig.GetParameter("R0_Tipo"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            cbR1Type.DataBindings.Add("SelectedIndex", _viewModel.CurrentConfig.GetParameter("R1_Tipo"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            cbR2Type.DataBindings.Add("SelectedIndex", _viewModel.CurrentConfig.GetParameter("R2_Tipo"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            cbR3Type.DataBindings.Add("SelectedIndex", _viewModel.CurrentConfig.GetParameter("R3_Tipo"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            nudR0RPMHyst.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R0_Hysteresis"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR1RPMHyst.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R1_Hysteresis"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR2RPMHyst.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R2_Hysteresis"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR3RPMHyst.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R3_Hysteresis"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // The designer caps the two delays and the on time at 0 to 255 for every relay.
            nudR0DelayTon.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R0_Delay_On"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR1DelayTon.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R1_Delay_On"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR2DelayTon.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R2_Delay_On"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR3DelayTon.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R3_Delay_On"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            nudR0DelayToff.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R0_Delay_Off"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR1DelayToff.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R1_Delay_Off"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR2DelayToff.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R2_Delay_Off"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR3DelayToff.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R3_Delay_Off"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            nudR0Ton.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R0_T_On"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR1Ton.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R1_T_On"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR2Ton.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R2_T_On"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nudR3Ton.DataBindings.Add("Value", _viewModel.CurrentConfig.GetParameter("R3_T_On"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Runtime Tab

            cntrMB_CRCNOK.DataBindings.Clear();
            cntrMB_IA.DataBindings.Clear();
            cntrMB_NMA.DataBindings.Clear();
            cntrMB_OK.DataBindings.Clear();
            cntrMB_PTS.DataBindings.Clear();
            cntrMB_WA.DataBindings.Clear();

            lblRPMs.DataBindings.Clear();

            lblGralModoActual.DataBindings.Clear();
            lblWarning75p_2.DataBindings.Clear();
            lblR0Status.DataBindings.Clear();
            lblR1Status.DataBindings.Clear();
            lblR2Status.DataBindings.Clear();
            lblR3Status.DataBindings.Clear();
            lblR0Tmr.DataBindings.Clear();
            lblR1Tmr.DataBindings.Clear();
            lblR2Tmr.DataBindings.Clear();
            lblR3Tmr.DataBindings.Clear();

            // --- RUNTIME LIVE UPDATES TAB ---

            cntrMB_CRCNOK.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("MBS_ErCount_BadCRC"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);    // BAD_CRC
            cntrMB_IA.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("MBS_ErCount_IllegalAction"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);   // ILLEGAL_ADDRESS
            cntrMB_NMA.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("MBS_ErCount_NotMyAddress"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);   // NOT_MY_ADDRESS
            cntrMB_OK.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("MBS_ErCount_OK"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);   // STATUS_SUCCESS
            cntrMB_PTS.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("MBS_ErCount_PacketTooShort"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);   // SHORT_PACKET
            cntrMB_WA.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("MBS_ErCount_WrongAddress"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);   // WRONG_ADDRESS

            lblRPMs.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("RPM"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);             // RPMs (read only)

            // Relays Live Status
            Binding lblR0StatusBinding = new Binding("Text", _viewModel.CurrentConfig.GetParameter("LiveStatus_r0"), "Value", true, DataSourceUpdateMode.OnPropertyChanged);
            Binding lblR1StatusBinding = new Binding("Text", _viewModel.CurrentConfig.GetParameter("LiveStatus_r1"), "Value", true, DataSourceUpdateMode.OnPropertyChanged);
            Binding lblR2StatusBinding = new Binding("Text", _viewModel.CurrentConfig.GetParameter("LiveStatus_r2"), "Value", true, DataSourceUpdateMode.OnPropertyChanged);
            Binding lblR3StatusBinding = new Binding("Text", _viewModel.CurrentConfig.GetParameter("LiveStatus_r3"), "Value", true, DataSourceUpdateMode.OnPropertyChanged);

            // Wire the handler to the Format event for each binding
            lblR0StatusBinding.Format += RelayStatusBinding_Format;
            lblR1StatusBinding.Format += RelayStatusBinding_Format;
            lblR2StatusBinding.Format += RelayStatusBinding_Format;
            lblR3StatusBinding.Format += RelayStatusBinding_Format;

            // Add the complex bindings with the handler
            lblR0Status.DataBindings.Add(lblR0StatusBinding); // shortcut if displaying "Runtime status" - Relay0right
            lblR1Status.DataBindings.Add(lblR1StatusBinding);  // Relay1right
            lblR2Status.DataBindings.Add(lblR2StatusBinding);  // Relay2right
            lblR3Status.DataBindings.Add(lblR3StatusBinding);       // Relay3right


            // Follows the same pattern, with a Format handler turning the raw code into the label
            // text. The simulation label never writes back: Mono would store its text in 75p_activo.
            Binding lblWarning75p_2StatusBinding = new Binding("Text", _viewModel.CurrentConfig.GetParameter("75p_activo"), "Value", true, DataSourceUpdateMode.Never);
            // Bound to Modo_M_Actual rather than Modo_medida, the parameter behind cbGralModo, and
            // shown through ModeStatusBinding_Format.
            Binding lblGralModoActualStatusBinding = new Binding("Text", _viewModel.CurrentConfig.GetParameter("Modo_M_Actual"), "Value", true, DataSourceUpdateMode.OnPropertyChanged);

            lblWarning75p_2StatusBinding.Format += SimulationStatusBinding_Format;
            lblGralModoActualStatusBinding.Format += ModeStatusBinding_Format;

            lblWarning75p_2.DataBindings.Add(lblWarning75p_2StatusBinding);
            lblGralModoActual.DataBindings.Add(lblGralModoActualStatusBinding);

            // Relay timers show their raw value, with no Format handler.
            lblR0Tmr.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("Livetmr_r0"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            lblR1Tmr.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("Livetmr_r1"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            lblR2Tmr.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("Livetmr_r2"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            lblR3Tmr.DataBindings.Add("Text", _viewModel.CurrentConfig.GetParameter("Livetmr_r3"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Invoke runs each update on the form's UI thread and waits for it to finish, whichever
        /// thread raised the notification. Other property names are ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOnline")
            {
                this.Invoke((MethodInvoker)(() => UpdateUiForConnectionStatus()));
            }
            if (e.PropertyName == "CurrentConfig")
            {
                // A new configuration object was loaded, rebind and clear the dirty state
                this.Invoke((MethodInvoker)(() =>
                {
                    try
                    {
                        // Rebinding pushes the new object's values into the controls and fires
                        // their ValueChanged and SelectedIndexChanged events; _isLoading keeps
                        // OnConfigurationChanged from treating that as an edit.
                        _isLoading = true;
                        BindControlsToViewModel();
                        _isDirty = false;
                        // TrimEnd removes every trailing asterisk, so a title shown as "Title*"
                        // goes back to "Title".
                        this.Text = this.Text.TrimEnd('*');
                    }
                    finally
                    {
                        _isLoading = false;
                    }
                }));
            }
        }

        /// <summary>
        /// Writes the whole edited configuration. When offline, a message is shown instead of
        /// making the call. Cancellation through PollingToken is swallowed, and other failures are
        /// reported with the save-error text under the communication-error title.
        /// </summary>
        private async void btnWriteAllToDevice(object sender, EventArgs e)
        {
            if (_viewModel.IsOnline)
            {
                try
                {
                    // The main try/catch handles cancellation and communication errors gracefully.
                    // Call the single ViewModel method.
                    await _viewModel.WriteAllToDeviceAsync(_viewModel.PollingToken);

                    MessageBox.Show(Strings.WriteSuccessMessage, Strings.WriteToDeviceTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (OperationCanceledException)
                {
                    // Ignore; the app is closing.
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Strings.SaveErrorMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(Strings.OfflineWriteError, Strings.ConnectionErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks before replacing the form's values with the device's. The path is cleared before
        /// reading, so afterwards the label shows "New File" and a plain Save asks for a new path
        /// instead of overwriting the last file; this holds even if the read fails.
        /// </summary>
        private async void btnReadFromDevice_Click(object sender, EventArgs e)
        {
            if (!_viewModel.IsOnline) { MessageBox.Show(Strings.OfflineReadError, Strings.ConnectionErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            if (MessageBox.Show(Strings.ReadConfirmMessage, Strings.ReadConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    CurrentFilePath = null; // Reset the current file path

                    await _viewModel.ReadAllFromDeviceAsync(_viewModel.PollingToken);
                    MessageBox.Show(Strings.ReadSuccessMessage, Strings.ReadFromDeviceTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (OperationCanceledException) { /* Ignore shutdown */ }
                catch (Exception ex) { MessageBox.Show(string.Format(Strings.LoadErrorMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Replaces the configuration with defaults after a warning, without a separate
        /// unsaved-changes check; the path is cleared, so the next Save asks for a name.
        /// </summary>
        private void btnNewConfig_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.NewConfigConfirmMessage, Strings.NewConfigConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                CurrentFilePath = null; // Clear the current file path as this is a new file
                _viewModel.ResetConfigurationToDefaults();
                MessageBox.Show(Strings.NewConfigCompleteMessage, Strings.NewConfigCompleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Both branches end in SaveConfigurationAsync, which catches and shows its own errors.
        /// </summary>
        private async void saveButton_Click(object sender, EventArgs e)
        {
            // Check if there is already a file associated with this configuration
            if (string.IsNullOrEmpty(CurrentFilePath))
            {
                // If no file is associated, run "Save As" logic
                await SaveConfigurationAsAsync();
            }
            else
            {
                // If a file is already open, overwrite it instantly
                await SaveConfigurationAsync(CurrentFilePath);
            }
        }

        private async void saveAsButton_Click(object sender, EventArgs e)
        {
            await SaveConfigurationAsAsync();
        }

        // Opens a dialog to choose a path, then calls the main save method
        private async Task SaveConfigurationAsAsync()
        {
            // Returns without saving when the dialog is cancelled, leaving _isDirty unchanged, and
            // OnFormClosing relies on that. AddExtension appends an extension to a name typed
            // without one, with cfg as the fallback.
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = Strings.FileFilter;
                saveDialog.Title = Strings.SaveConfigTitle;
                saveDialog.DefaultExt = "cfg";
                saveDialog.AddExtension = true;
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // The path is taken before the save, so the label and later plain Saves point
                    // at it even if writing fails.
                    CurrentFilePath = saveDialog.FileName; // Set the tracker to the new file
                    await SaveConfigurationAsync(CurrentFilePath);
                }
            }
        }

        // Performs the actual save operation silently to a specific path
        private async Task SaveConfigurationAsync(string filePath)
        {
            // Only a successful save clears the dirty flag and the title asterisk. On failure both
            // stay, so the close and language prompts still warn about unsaved changes.
            try
            {
                await _viewModel.SaveConfigurationAsync(filePath);
                _isDirty = false;
                this.Text = this.Text.TrimEnd('*');
                MessageBox.Show(Strings.SaveSuccessMessage, Strings.SaveSuccessTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Strings.SaveErrorMessage, ex.Message), Strings.SaveErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Nothing here sets _isLoading or clears _isDirty; that happens only when the view model
        /// reports a new CurrentConfig and ViewModel_PropertyChanged rebinds. A failed load keeps
        /// the previous path and label.
        /// </summary>
        private async void loadButton_Click(object sender, EventArgs e)
        {
            using var openDialog = new OpenFileDialog();
            openDialog.Filter = Strings.FileFilter;
            openDialog.Title = Strings.OpenConfigTitle;
            openDialog.CheckFileExists = true;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    await _viewModel.LoadConfigurationAsync(openDialog.FileName);
                    // The label and later plain Saves switch to the chosen file only once it has
                    // loaded.
                    CurrentFilePath = openDialog.FileName;
                    MessageBox.Show(Strings.LoadSuccessMessage, Strings.SaveSuccessTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Strings.LoadErrorMessage, ex.Message), Strings.SaveErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The buttons in gbLiveCommands, this one included, are enabled only while online, so no
        /// IsOnline check is made here. Success shows no message; only failures are reported.
        /// </summary>
        private async void btnDeviceForceDefaults_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.ReadDefaultsConfirmMessage, Strings.ReadDefaultsConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    await _viewModel.ReadConfigurationDefaultsAsync(_viewModel.PollingToken);
                }
                catch (OperationCanceledException) { /* Ignore shutdown */ }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Strings.CommandFailedMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same confirm, call and error pattern as btnDeviceForceDefaults_Click, here for the
        /// EEPROM read command.
        /// </summary>
        private async void btnDeviceReadConfigEEPROM_click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.ReadEepromConfirmMessage, Strings.ReadEepromConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    await _viewModel.ReadConfigurationEEPROMAsync(_viewModel.PollingToken);
                }
                catch (OperationCanceledException) { /* Ignore shutdown */ }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Strings.CommandFailedMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same pattern again, asking the device to store its configuration in EEPROM.
        /// </summary>
        private async void btnDeviceSaveConfigEEPROM_click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.SaveEepromConfirmMessage, Strings.SaveEepromConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    await _viewModel.SaveConfigurationToDeviceEepromAsync(_viewModel.PollingToken);
                }
                catch (OperationCanceledException) { /* Ignore shutdown */ }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Strings.CommandFailedMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private async void btnDeviceReset_click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.ResetDeviceConfirmMessage, Strings.ResetDeviceConfirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Now we want to pause the live updates, or else it crashes when calling
                // reset because there's no response.
                _viewModel.SetLiveUpdateStatus(false);
                // Unchecking raises cbLiveUpdate_CheckedChanged, which repeats the pause and
                // refreshes the controls. The explicit calls around it cover the case where the
                // box was already clear and no event fires.
                cbLiveUpdate.Checked = false;
                UpdateUiForConnectionStatus();

                try
                {
                    await _viewModel.ResetDeviceAsync(_viewModel.PollingToken);
                }
                catch (OperationCanceledException) { /* Ignore shutdown */ }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(Strings.CommandFailedMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Wait 5 seconds on reset so the device can actually effectively reload.
                // The Live Update checkbox remains unchecked till the user clicks it again.
                await Task.Delay(5000);
            }
        }

        /// <summary>
        /// Saves the device EEPROM to the chosen hex file while the progress bar is shown; the
        /// dialog is disposed when the using block ends, after the await.
        /// </summary>
        private async void btnBackupEEPROMToHex_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = Strings.EepromHexFilter;
                saveDialog.Title = Strings.EepromBackupTitle;
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // A Progress<int> created here posts each report back to the UI thread, so the
                    // bar can be set directly. The bar keeps its default 0 to 100 range, so
                    // reported values have to stay inside it.
                    var progress = new Progress<int>(value => progressBar1.Value = value);
                    progressBar1.Value = 0;
                    progressBar1.Visible = true;
                    try
                    {
                        // Polling is paused so its requests don't run alongside the EEPROM
                        // transfer. However the transfer ends, it then follows the checkbox again
                        // rather than being forced on, unless the form has closed.
                        _viewModel.SetLiveUpdateStatus(false);
                        await _viewModel.BackupEepromToHexAsync(saveDialog.FileName, progress, _viewModel.PollingToken);
                        MessageBox.Show(Strings.EepromBackupSuccessMessage, Strings.SaveSuccessTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (OperationCanceledException) { /* User cancelled */ }
                    catch (Exception ex) { MessageBox.Show(string.Format(Strings.EepromBackupErrorMessage, ex.Message), Strings.SaveErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    finally { progressBar1.Visible = false; if (!IsDisposed) _viewModel.SetLiveUpdateStatus(cbLiveUpdate.Checked); }
                }
            }
        }

        /// <summary>
        /// Mirror of the backup handler: polling pauses, the chosen file is sent to the device with
        /// progress, and the finally block hides the bar and returns polling to the checkbox state
        /// unless the form is disposed.
        /// </summary>
        private async void btnRestoreEEPROMFromHex_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Filter = Strings.EepromHexFilter;
                openDialog.Title = Strings.EepromRestoreTitle;
                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    var progress = new Progress<int>(value => progressBar1.Value = value);
                    progressBar1.Value = 0;
                    progressBar1.Visible = true;
                    try
                    {
                        _viewModel.SetLiveUpdateStatus(false);
                        await _viewModel.RestoreEepromFromHexAsync(openDialog.FileName, progress, _viewModel.PollingToken);
                        MessageBox.Show(Strings.EepromRestoreSuccessMessage, Strings.SaveSuccessTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (OperationCanceledException) { /* ignore */ }
                    catch (Exception ex) { MessageBox.Show(string.Format(Strings.EepromRestoreErrorMessage, ex.Message), Strings.SaveErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    finally { progressBar1.Visible = false; if (!IsDisposed) _viewModel.SetLiveUpdateStatus(cbLiveUpdate.Checked); }
                }
            }
        }

        /// <summary>
        /// The UI refresh runs first, so gbLiveUpdates is enabled or disabled before polling starts
        /// or stops.
        /// </summary>
        private void cbLiveUpdate_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUiForConnectionStatus();
            _viewModel.SetLiveUpdateStatus(cbLiveUpdate.Checked);
        }

        /// <summary>
        /// Derives every enable state from IsOnline and the checkbox. Online with the box clear:
        /// Connect and Settings are off, Disconnect and the command group are on, and the
        /// live-values group is off. Offline, both groups and the checkbox are disabled whatever
        /// the checkbox says.
        /// </summary>
        private void UpdateUiForConnectionStatus()
        {
            bool isOnline = _viewModel.IsOnline;
            bool isLiveUpdateChecked = cbLiveUpdate.Checked;

            // Update connection status bar and buttons
            stsLabel.Text = _communicator.GetStatusString();
            Ind_BID.Text = $"0x{_communicator.GetBID():X}";
            Ind_SID.Text = $"0x{_communicator.GetSID():X}";

            buttonConnect.Enabled = !isOnline;
            buttonSettings.Enabled = !isOnline;
            buttonDisconnect.Enabled = isOnline;

            conectarToolStripMenuItem.Enabled = !isOnline;
            desconectarToolStripMenuItem.Enabled = isOnline;
            ajustesToolStripMenuItem.Enabled = !isOnline;

            // Buttons on right side
            gbLiveCommands.Enabled = (isOnline);
            cbLiveUpdate.Enabled = (isOnline);

            // Update live updates status based on checkboxes
            gbLiveUpdates.Enabled = (isOnline & isLiveUpdateChecked);
        }


        #endregion



        private void UpdateLanguageCheckmark()
        {
            // Only en-US and es-UY are recognised; any other stored value leaves both items
            // unchecked.
            var currentLanguage = _settingsService.UserLanguage;

            // Reset existing state
            englishToolStripMenuItem.Checked = (currentLanguage == "en-US");
            spanishToolStripMenuItem.Checked = (currentLanguage == "es-UY");
        }

        /// <summary>
        /// Both language items share this handler and are told apart by reference. Answering Yes to
        /// the unsaved-changes warning goes on and drops the edits, while picking the current
        /// language only restores the check marks. On a real change, the setting is stored and both
        /// the UI and formatting cultures switch on this thread.
        /// </summary>
        private void MnuLanguage_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem selectedItem))
                return;

            // Check for unsaved changes before changing language (as it reloads)
            if (_isDirty)
            {
                var result = MessageBox.Show(Strings.UnsavedChangesLanguageMessage, Strings.UnsavedChangesLanguageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    UpdateLanguageCheckmark(); // Revert selection UI if cancelled
                    return;
                }
            }

            // Determine language code based on menu item
            string selectedLang = "";
            if (selectedItem == englishToolStripMenuItem) selectedLang = "en-US";
            if (selectedItem == spanishToolStripMenuItem) selectedLang = "es-UY";

            if (!string.IsNullOrEmpty(selectedLang) && _settingsService.UserLanguage != selectedLang)
            {
                _settingsService.UserLanguage = selectedLang;

                // Apply immediately
                var culture = new CultureInfo(selectedLang);
                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;

                // Trigger reload mechanism
                _isReloadingForLanguage = true; // Prevent "Unsaved Changes" prompt on reload
                // The reload flag is set first, so any close that follows from a LanguageChanged
                // handler passes OnFormClosing without prompts.
                LanguageChanged?.Invoke(this, EventArgs.Empty);
                // Do NOT call Close() here, as it triggers OnFormClosing. The main loop handles the swap.
            }
            else
            {
                UpdateLanguageCheckmark();
            }
        }

        /// <summary>
        /// The designer wires every editable control's ValueChanged or SelectedIndexChanged event
        /// here. Only the first edit after a clean state appends the asterisk, so many edits give
        /// "Title*", never "Title**".
        /// </summary>
        private void OnConfigurationChanged(object sender, EventArgs e)
        {
            if (_isLoading) return; // Don't set dirty flag if we are just populating from a file

            if (!_isDirty)
            {
                _isDirty = true;
                // --- Add an asterisk to the title to indicate unsaved changes ---
                this.Text = this.Text + "*";
            }
        }

        /// <summary>
        /// Explicit interface member, so callers holding IConfigurationForm close the form through
        /// base.Close, which raises FormClosing and so goes through OnFormClosing's prompts.
        /// </summary>
        void JalmeZa.Core.IConfigurationForm.Close()
        {
            base.Close();
        }

        /// <summary>
        /// Releases the designer's component container when one exists, then lets the base class
        /// dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
