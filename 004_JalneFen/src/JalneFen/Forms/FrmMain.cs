/*
 * Main window of a device configuration tool. The constructor creates a Modbus communicator, a
 * settings service and a form factory. It tags six device buttons with BID constants and asks the
 * factory for each one's latest form to learn which device types it supports. Communicator events
 * are moved onto the UI thread: a connection change raises the notifications behind the Enabled
 * bindings set up in Load, refreshes the SID/BID labels and highlights the matching device button.
 * A device button opens that BID's configuration form in the user's culture, chosen by SID when
 * the button matches the connected device; menus handle language restart, About and ClickOnce
 * updates.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using RPMConfV6;
using JalneFen.Properties;

namespace JalneFen.Forms
{
    public partial class FrmMain : Form, INotifyPropertyChanged
    {
        #region Private Fields
        /// <summary>
        /// One communicator is shared with every configuration form through SetCommunicator, and it
        /// is disposed when this form closes.
        /// </summary>
        private readonly IModbusCommunicator _communicator;
        private readonly ISettingsService _settingsService;
        private readonly FormFactory _formFactory;
        /// <summary>
        /// Holds the configuration form opened last; LoadAndShowConfigForm closes it before it
        /// looks up the next one.
        /// </summary>
        private IConfigurationForm? _activeConfigForm;
        /// <summary>
        /// Set just before Application.Restart so that FrmMain_FormClosing skips the exit prompt
        /// during a language restart.
        /// </summary>
        private bool _isReloadingForLanguage = false;
        /// <summary>
        /// Filled once, by BuildDeviceButtonMap; a button whose form the factory could not supply
        /// gets no entry and is never highlighted.
        /// </summary>
        private readonly Dictionary<Button, ushort[]> _deviceButtonMap = new Dictionary<Button, ushort[]>();

        // --- Constants for default BIDs ---
        const ushort Default_BID_RPM = 0x401; 
        const ushort Default_BID_Multin = 0x902;
        const ushort Default_BID_K1W16 = 0x1201;
        const ushort Default_BID_ERIO = 0x3301;
        const ushort Default_BID_VdcMon = 0x501;
        const ushort Default_BID_nMeaRSA = 0x1301;
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Raised by OnPropertyChanged; BindEnabled hooks menu items to it.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        // Mono's data bindings follow a property only through its {Name}Changed event.
        public event EventHandler? IsConnectedChanged;
        public event EventHandler? IsDisconnectedChanged;

        // These properties control the UI state automatically.
        public bool IsConnected => _communicator.GetConnectionStatus();
        /// <summary>
        /// Both properties query the communicator on every read, so nothing is cached and a binding
        /// sees the live state whenever a change event fires.
        /// </summary>
        public bool IsDisconnected => !_communicator.GetConnectionStatus();
        #endregion

        /// <summary>
        /// InitializeComponent must run first because it creates the button and label fields used
        /// below.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            _communicator = new ModbusCommunicationService();
            _settingsService = new SettingsService();

            // Both handlers marshal through this.Invoke, so they rely on the form's window handle
            // existing when the communicator raises them.
            _communicator.ConnectionStatusChanged += OnConnectionStatusChanged;
            _communicator.StatusUpdated += OnStatusUpdated;

            string pluginPath = Properties.Settings.Default.PluginPath;
            // The factory supplies configuration forms by BID from the plugin path stored in
            // settings.
            _formFactory = new FormFactory(pluginPath);

            // Assign BIDs to the buttons
            btnRPM.Tag = Default_BID_RPM;
            // Each Tag receives a boxed ushort, overwriting the empty string set in
            // InitializeComponent; DeviceButton_Click matches `Tag is ushort`, so a Tag of any
            // other type, such as an int, reaches its error message.
            btnMultin.Tag = Default_BID_Multin;
            btnK1W16.Tag = Default_BID_K1W16;
            btnERIO.Tag = Default_BID_ERIO;
            btnVdcMon.Tag = Default_BID_VdcMon;
            btnNmeaRSA.Tag = Default_BID_nMeaRSA;

            // Discover and map the device types for those BIDs
            BuildDeviceButtonMap();
        }

        /// <summary>
        /// Creates each button's latest form only to read SupportedDeviceTypes, then disposes it.
        /// One try block covers all six lookups, so an exception stops the remaining ones while
        /// entries already added stay in the map.
        /// </summary>
        private void BuildDeviceButtonMap()
        {
            try
            {
                // Get an instance of each known form to query its supported device types
                IConfigurationForm? rpmForm = _formFactory.GetFormLatestVersion(Default_BID_RPM);
                if (rpmForm != null)
                {
                    // The stored array is what UpdateDeviceButtonHighlight searches for the
                    // connected BID.
                    _deviceButtonMap.Add(btnRPM, rpmForm.SupportedDeviceTypes);
                    (rpmForm as IDisposable)?.Dispose();
                }

                IConfigurationForm? multinForm = _formFactory.GetFormLatestVersion(Default_BID_Multin);
                if (multinForm != null)
                {
                    _deviceButtonMap.Add(btnMultin, multinForm.SupportedDeviceTypes);
                    (multinForm as IDisposable)?.Dispose();
                }

                IConfigurationForm? k1w16Form = _formFactory.GetFormLatestVersion(Default_BID_K1W16);
                if (k1w16Form != null)
                {
                    _deviceButtonMap.Add(btnK1W16, k1w16Form.SupportedDeviceTypes);
                    (k1w16Form as IDisposable)?.Dispose();
                }

                IConfigurationForm? erioForm = _formFactory.GetFormLatestVersion(Default_BID_ERIO);
                if (erioForm != null)
                {
                    _deviceButtonMap.Add(btnERIO, erioForm.SupportedDeviceTypes);
                    (erioForm as IDisposable)?.Dispose();
                }

                IConfigurationForm? vdcMonForm = _formFactory.GetFormLatestVersion(Default_BID_VdcMon);
                if (vdcMonForm != null)
                {
                    _deviceButtonMap.Add(btnVdcMon, vdcMonForm.SupportedDeviceTypes);
                    (vdcMonForm as IDisposable)?.Dispose();
                }

                IConfigurationForm? nMeaRSAForm = _formFactory.GetFormLatestVersion(Default_BID_nMeaRSA);
                if (nMeaRSAForm != null)
                {
                    _deviceButtonMap.Add(btnNmeaRSA, nMeaRSAForm.SupportedDeviceTypes);
                    (nMeaRSAForm as IDisposable)?.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"An error occurred while discovering device configurators:\n{ex.Message}", "Plugin Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Form Events and Methods
        /// <summary>
        /// Sets the language checkmarks, labels and status text, then adds the bindings; each
        /// binding reads its property immediately, so controls start in the correct state.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            UpdateLanguageCheckmark();
            UpdateConnectionUI();
            OnStatusUpdated(this, "Ready.");

            // Make buttons enabled/disabled automatically
            buttonConnect.DataBindings.Add("Enabled", this, nameof(IsDisconnected));
            // Buttons use real data bindings; menu items go through BindEnabled and
            // PropertyChanged.
            BindEnabled(mnuFileConnect, () => IsDisconnected);

            buttonSettings.DataBindings.Add("Enabled", this, nameof(IsDisconnected));
            BindEnabled(mnuFileSettings, () => IsDisconnected);

            buttonDisconnect.DataBindings.Add("Enabled", this, nameof(IsConnected));
            BindEnabled(mnuFileDisConnect, () => IsConnected);
        }

        /// <summary>
        /// Menu items take no data bindings on this framework, so they follow the same property
        /// through PropertyChanged.
        /// </summary>
        private void BindEnabled(ToolStripItem item, Func<bool> isEnabled)
        {
            // Sets the initial value because PropertyChanged only reports later changes; the
            // handler stays attached for the life of the form.
            item.Enabled = isEnabled();
            PropertyChanged += (s, e) => item.Enabled = isEnabled();
        }

        private void UpdateLanguageCheckmark()
        {
            // Only the two exact culture names set a checkmark; any other stored value leaves both
            // items unchecked.
            string lang = Properties.Settings.Default.UserLanguage;
            englishToolStripMenuItem.Checked = (lang == "en-US");
            spanishToolStripMenuItem.Checked = (lang == "es-UY");
        }

        private void MnuLanguage_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem clickedItem)) return;

            // Stays empty for any item other than the two language entries, and the empty value
            // makes the check below do nothing.
            string newLang = "";
            if (clickedItem == englishToolStripMenuItem)
            {
                newLang = "en-US";
            }
            else if (clickedItem == spanishToolStripMenuItem)
            {
                newLang = "es-UY";
            }

            // Clicking the language already in use does nothing: no save and no prompt.
            if (!string.IsNullOrEmpty(newLang) && Properties.Settings.Default.UserLanguage != newLang)
            {
                // Apply the language change
                Properties.Settings.Default.UserLanguage = newLang;
                // Saved before asking, so answering No still applies the new language at the next
                // start.
                Properties.Settings.Default.Save();
                UpdateLanguageCheckmark();

                var result = MessageBox.Show(Strings.RestartRequiredMessage, Strings.RestartRequiredTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    // The flag must be set before Restart, because Restart closes the form and
                    // raises FormClosing.
                    _isReloadingForLanguage = true;
                    Application.Restart();
                }
            }
        }

        public void OpenSettings()
        {
            // Shown modally; a form shown with ShowDialog is not disposed when it closes, hence
            // the explicit Dispose after it returns.
            var settingsForm = new FrmSettings();
            settingsForm.ShowDialog(this);
            settingsForm.Dispose();
        }

        /// <summary>
        /// Invoke runs the block synchronously on the UI thread, blocking the calling thread until
        /// the labels and highlight are updated.
        /// </summary>
        private void OnConnectionStatusChanged(object? sender, bool isConnected)
        {
            // Invoke property changed events on the UI thread
            this.Invoke(new Action(() =>
            {
                OnPropertyChanged(nameof(IsConnected));
                OnPropertyChanged(nameof(IsDisconnected));
                // One status flip changes both properties, so both kinds of notification are
                // raised for both of them.
                IsConnectedChanged?.Invoke(this, EventArgs.Empty);
                IsDisconnectedChanged?.Invoke(this, EventArgs.Empty);
                UpdateConnectionUI();
                UpdateDeviceButtonHighlight();
            }));
        }
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnStatusUpdated(object? sender, string statusMessage)
        {
            // The communicator might call this from a background thread,
            // so we must invoke the UI update on the main UI thread.
            this.Invoke(new Action(() => stsLabel.Text = statusMessage));
        }

        private void UpdateConnectionUI()
        {
            bool isConnected = _communicator.GetConnectionStatus();
            // {X} gives uppercase hex without padding, e.g. an SID of 255 shows as "0xFF"; while
            // disconnected both labels show "...".
            Ind_SID.Text = isConnected ? $"0x{_communicator.GetSID():X}" : "...";
            Ind_BID.Text = isConnected ? $"0x{_communicator.GetBID():X}" : "...";
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes outside a language restart ask for confirmation; other
            // close reasons go straight to disposal.
            if ((e.CloseReason == CloseReason.UserClosing) && ! _isReloadingForLanguage)
            {
                if (MessageBox.Show(Strings.ExitPromptMessage, Strings.ExitPromptTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Returning here keeps the communicator alive, since the form stays open.
                    e.Cancel = true;
                    return;
                }
            }

            (_communicator as IDisposable)?.Dispose();
        }

        private void MnuFileExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so File > Exit gets the same prompt and cleanup as the
            // window's close box.
            this.Close();
        }
        #endregion

        #region Connection Logic Methods

        // This method can be called from a background thread, so we ensure
        // we marshal the call to the UI thread if needed.
        private void UpdateUiForDisconnect()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(UpdateUiForDisconnect));
                return;
            }

            // Clear the device info display
            Ind_SID.Text = "...";
            Ind_BID.Text = "...";

            this.ActiveControl = null;
            mnuFileConnect.Enabled = true;
            mnuFileSettings.Enabled = true;
            mnuFileDisConnect.Enabled = false;
            buttonConnect.Enabled = true;
            buttonSettings.Enabled = true;
            buttonDisconnect.Enabled = false;
        }

        // Loads and shows the configuration form for any device.
        private void LoadAndShowConfigForm(ushort bid, ushort? sid = null)
        {
            // Save the culture of the UI thread to restore it later.
            var originalCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // The culture swap wraps form creation so the plugin form's constructor loads
            // resources in the user's language. The finally block restores the thread's cultures
            // even if the CultureInfo name or the factory throws; the exception still reaches the
            // caller.
            try
            {
                // Get the user's desired language from settings.
                var userCulture = new System.Globalization.CultureInfo(_settingsService.UserLanguage);

                // Set the current thread's culture. WinForms will use this for resource loading.
                System.Threading.Thread.CurrentThread.CurrentUICulture = userCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = userCulture; // Also good practice

                // The previous form is closed before the lookup, whether or not a new form is
                // found.
                _activeConfigForm?.Close();

                IConfigurationForm? form;
                // A SID is passed only when the clicked button matches the connected device;
                // GetForm then selects by BID and SID, otherwise the latest version for the BID is
                // used.
                if (sid.HasValue)
                {
                    form = _formFactory.GetForm(bid, sid.Value);
                }
                else
                {
                    form = _formFactory.GetFormLatestVersion(bid);
                }
                
                if (form != null)
                {
                    _activeConfigForm = form;
                    _activeConfigForm.LanguageChanged += (s, args) =>
                    {
                        // We need to close the OLD form and reopen a NEW one
                        // so that its constructor can re-read the culture and load the correct resources.
                        this.BeginInvoke(new Action(() => LoadAndShowConfigForm(bid, sid)));
                    };
                    // Gives the form the shared communicator, the settings service and a
                    // KUIService built around this window.
                    _activeConfigForm.SetCommunicator(_communicator, _settingsService, new KUIService(this));
                    (_activeConfigForm as Form)?.Show(this);
                }
                else 
                {
                    var result = MessageBox.Show(Strings.WarningNoConfigFoundUseDefaultMessage,
                        Strings.WarningNoConfigFoundUseDefaultTitle,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Error);
                    
                    if (result == DialogResult.OK)
                    {
                        // Fallback: asks for the latest form for the BID the communicator reports,
                        // not the BID of the clicked button.
                        _activeConfigForm = _formFactory.GetFormLatestVersion(_communicator.GetBID());

                        if (_activeConfigForm == null)
                        {
                            MessageBox.Show(Strings.ErrorNoConfigFoundMessage, Strings.ErrorNoConfigFoundTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        _activeConfigForm.SetCommunicator(_communicator, _settingsService, new KUIService(this));
                        // A language change reloads with the originally requested bid and sid, not
                        // with the fallback BID.
                        _activeConfigForm.LanguageChanged += (s, args) =>
                        {
                            // We need to close the OLD form and reopen a NEW one
                            // so that its constructor can re-read the culture and load the correct resources.
                            this.BeginInvoke(new Action(() => LoadAndShowConfigForm(bid, sid)));
                        };
                        (_activeConfigForm as Form)?.Show(this);
                    }
                }
            }
            finally
            {
                // Always restore the original culture to avoid side effects.
                System.Threading.Thread.CurrentThread.CurrentUICulture = originalCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = originalCulture;
            }
            
        }
        #endregion

        #region Button Click Events
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            OpenSettings();
        }

        /// <summary>
        /// A failed ConnectAsync only shows a message; the Enabled states change through
        /// ConnectionStatusChanged, not here.
        /// </summary>
        private async void buttonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                await _communicator.ConnectAsync();
            }
            catch (Exception)
            {
                MessageBox.Show(this, Strings.ErrorFailedToConnectMessage, Strings.ErrorFailedToConnectTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void buttonDisconnect_Click(object sender, EventArgs e)
        {
            // Label and Enabled updates arrive through ConnectionStatusChanged once the
            // communicator reports the change.
            await _communicator.DisconnectAsync();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal About box, disposed explicitly after ShowDialog returns.
            var aboutForm = new RPMConfV6.About();
            aboutForm.ShowDialog();
            aboutForm.Dispose();
        }

        /// <summary>
        /// Example: while connected to a device whose BID is 0x902, btnMultin (Tag 0x902) passes
        /// the connected SID, whereas btnRPM (Tag 0x401) passes null and gets the latest form
        /// version.
        /// </summary>
        private void DeviceButton_Click(object? sender, EventArgs e)
        {
            var clickedButton = sender as Button;
            
            if (clickedButton?.Tag is ushort bid)
            {
                ushort? sidToPass = null;

                if (_communicator.GetConnectionStatus())
                {
                    ushort connectedBID = _communicator.GetBID();
                    if (bid == connectedBID)
                    {
                        sidToPass = _communicator.GetSID();
                    }
                }
                
                LoadAndShowConfigForm(bid, sidToPass);
            }
            else
            {
                MessageBox.Show($"Button '{clickedButton?.Name}' does not have a valid BID set in its Tag property.", "Developer Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The BID is read even when disconnected, but it is only used when connected; while
        /// disconnected every mapped button returns to the default color.
        /// </summary>
        private void UpdateDeviceButtonHighlight()
        {
            // Get the currently connected BID
            ushort connectedBID = _communicator.GetBID();

            // First, find and store a reference to the button that should be highlighted
            Button? buttonToHighlight = null;
            if (_communicator.GetConnectionStatus())
            {
                // Search the map for a device type collection that contains the connected BID
                foreach (var kvp in _deviceButtonMap)
                {
                    Button button = kvp.Key;
                    ushort[] supportedTypes = kvp.Value;

                    // If several buttons list the connected BID, the first one found while
                    // enumerating the map wins.
                    if (supportedTypes.Contains(connectedBID))
                    {
                        buttonToHighlight = button;
                        break; // Found our button, no need to search further
                    }
                }
            }

            // Now, loop through all buttons and set their color
            foreach (Button button in _deviceButtonMap.Keys)
            {
                if (button == buttonToHighlight)
                {
                    button.BackColor = Color.LightGreen;
                    // Also moves keyboard focus to the highlighted button.
                    button.Focus();
                }
                else
                {
                    // Reset the color for all other buttons
                    button.BackColor = SystemColors.Control;
                }
            }
        }

        private void mnuHelpCheckForUpdates_Click(object sender, EventArgs e)
        {
            // Check if this is a ClickOnce deployment
            if (!ApplicationDeployment.IsNetworkDeployed)
            {
                MessageBox.Show(Strings.WarningUpdateOnlyNetworkMessage, Strings.WarningUpdateTitle);
                return;
            }

            ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
            UpdateCheckInfo? info = null;

            try
            {
                // Any exception here is reported as an update-server connection problem.
                info = ad.CheckForDetailedUpdate();
            }
            catch (Exception)
            {
                MessageBox.Show(Strings.ErrorUpdateNoConnectionMessage, Strings.ErrorUpdateTitle);
                return;
            }

            // info is non-null here because the catch block returns.
            if (info!.UpdateAvailable)
            {
                // Ask the user if they want to update
                var result = MessageBox.Show($"An update is available (Version {info.AvailableVersion}).\nWould you like to install it now?",
                                             "Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // Apply the update and restart the application
                        ad.Update();
                        MessageBox.Show("The application has been updated and will now restart.", "Update Complete");
                        // Restart runs only after Update succeeds; a failed install keeps the
                        // current version running and shows the error.
                        Application.Restart();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"Could not install the update.\nError: {ex.Message}", "Update Error");
                    }
                }
            }
            else
            {
                MessageBox.Show("You are running the latest version of the application.", "No Updates Found");
            }
        }
        #endregion
    }
}
