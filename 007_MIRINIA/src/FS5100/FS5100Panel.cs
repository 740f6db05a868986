/*
 * Hosts the editor for one fire-panel unit: a central-settings panel docked on top, a tabbed lines
 * panel filling the rest, a toolbar of connect, read, write and remote commands, and a list of
 * command results on the right. User actions go to an FS5100Comm instance, and its replies arrive
 * as events on another thread. The handlers marshal each reply to the UI thread with Invoke and
 * copy it into the sub-panels. Three flags track the connect handshake: common command done,
 * add-on modules read, and module counts matching the loaded settings. enableControls enables
 * reading, writing and remote control only when all three hold and the port is open. Settings move
 * between the panels and XML files through getControlsData, setControlsData and FS5100Serializer,
 * while bytes read from the unit's archive are gathered in a separate settings object and merged
 * in on save.
 */
namespace MIRINIA.FS5100 {
    using Cysatro.SerialPortSettings;
    using MIRINIA.Constants;
    using MIRINIA.FS5100Communicator;
    using MIRINIA.MIRINIAValidator;
    using System;
    using System.Windows.Forms;
    using MIRINIA;
    
    
    public partial class FS5100Panel : UserControl, IChangeLanguage {
        /// <summary>
        /// Delegate types used to pass communicator data to UI-thread methods through
        /// Control.Invoke; each matches the parameter list of one update method below.
        /// </summary>
        private delegate void UICallback(string s);
        private delegate void UICallbackOutputsData(byte check);
        private delegate void UICallbackAddons(int lines, int outputs, int relays);
        private delegate void UICallbackLine(FS5100LineSettings line);
        private delegate void UICallbackCommandStatus(int command, CommandStatus status);
        private delegate void UICallbackListView(string c, string s);
        private delegate void UICounter(string counter);
        private delegate void UIWriteTelephoneMessage(bool isPulse, string tel, int telNumber);
        private delegate void UICallbackCentralData(int newIdNumber, int recognitionTime, int baudRate, bool modemEnabled, byte language);
        private delegate void UIDateTimeChange(DateTime datetime, int constant);
        private delegate void UIDisabledLineCheck(byte b);
        
        /// <summary>
        /// Collects archive bytes read from the unit, apart from the edited settings. Its Archive
        /// list is emptied before each archive read or delete, and copied into the settings written
        /// by saveSettings.
        /// </summary>
        private FS5100Settings archive = FS5100DafaultSettingsGenerator.generateDefaultSettings();

        /// <summary>
        /// Builds the panel without a main form. The sub-panels and communicator are created, but
        /// the sub-panels are not added to Controls, so only the designer controls show.
        /// </summary>
        public FS5100Panel() {
            initClass();
            this.InitializeComponent();
             enableControls();

        }

        /// <summary>
        /// initClass must run first, because it creates the sub-panels added below and the
        /// communicator that enableControls reads.
        /// </summary>
        public FS5100Panel(Form1 form) {
            this.m_mainForm = form;
            initClass();
            // 
            // allLinesPanel
            // 
            this.Controls.Add(m_allLinesPanel);
            // 
            // fireType1SettingsPanel1
            // 
            this.Controls.Add(m_fireType1SettingsPanel);
            // The sub-panels are added before the designer controls. WinForms docks from the last
            // added control to the first, so the Fill lines panel, added first, is laid out last
            // and takes only the space the other docked controls leave.
            this.InitializeComponent();
            // Registering the sub-panels in components makes the components.Dispose call in
            // Dispose dispose them too; components exists only after InitializeComponent, hence
            // this order.
            components.Add(m_fireType1SettingsPanel);
            components.Add(m_allLinesPanel);
            // Sets the toolbar state from the port state and the three handshake flags, all of
            // which are still false at construction.
            enableControls();
        }

        /// <summary>
        /// Exposes the designer's toolbar, which InitializeComponent creates with Visible set to
        /// false.
        /// </summary>
        public ToolStrip ToolStrip {
            get {
                return this.toolStrip1;
            }
        }

        public FS5100AllLinesPanel FS5100AllLinesPanel {
            get { return m_allLinesPanel; }
        }
        
        #region Runtime methods

        
        /// <summary>
        /// Unsubscribes from the event manager and the communicator before closing the port, so
        /// replies raised while the port closes no longer reach this control's Invoke calls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                detachHandlers();
                if (m_communicator != null)
                    if (m_communicator.ComPortOpened)
                        m_communicator.StopListen();
                // Disposes the designer components and, through them, the two sub-panels
                // registered in the form constructor.
                if (components != null) {
                    components.Dispose();
                }
                m_communicator = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the default settings once and loads them into both sub-panels with 8 as the line
        /// and output count. It then creates the communicator from the serial settings in
        /// ApplicationManager.serSet and subscribes to its events. It does not set m_numberOfLines,
        /// m_numberOfOutputs or m_numberOfRelays; they stay 0 until setControlsData runs.
        /// </summary>
        private void initClass() {
            this.SuspendLayout();
            FS5100Settings settings = FS5100DafaultSettingsGenerator.generateDefaultSettings();

            m_fireType1SettingsPanel = new FS5100CentralSettingPanel();

            m_fireType1SettingsPanel.Dock = DockStyle.Top;
            m_fireType1SettingsPanel.setControlsData(settings.FS5100CentralSettings, 8, -1);
            m_fireType1SettingsPanel.TempSettings = settings;
            // 
            // fS5100AllLinesPanel1
            // 
            m_allLinesPanel = new FS5100AllLinesPanel();

            m_allLinesPanel.Dock = DockStyle.Fill;
            m_allLinesPanel.setControlsData(settings.AllFS5100LineSettings, 8, settings);
            // 
            // FS5100Panel
            // 
            this.ResumeLayout(false);
            // Assigns the command builder the communicator uses, then converts the application's
            // port name, baud, parity and stop bits through SerialManager into the values the
            // communicator takes.
            m_communicator = new FS5100Comm();
            m_communicator.Builder = new FS5100CommandBuilder();
            m_communicator.port = SerialManager.PortNameToInt(ApplicationManager.serSet.SerialPortName);
            m_communicator.baud = SerialManager.BaudToInt(ApplicationManager.serSet.Baud);
            m_communicator.parity = SerialManager.ParityAppToParity(ApplicationManager.serSet.Parity);
            m_communicator.stopBits = SerialManager.StopBitsToStopbits(ApplicationManager.serSet.Bits);
            // Handlers are attached here, once per instance, and removed only in Dispose.
            attachHandlers();
        }

        /// <summary>
        /// Raised through the shared event manager when the serial settings change. It copies the
        /// new values into the communicator, repeating the conversions done in initClass.
        /// </summary>
        private void ComPortSettingsChanged(object sender, EventArgs args) {
            m_communicator.port = SerialManager.PortNameToInt(ApplicationManager.serSet.SerialPortName);
            m_communicator.baud = SerialManager.BaudToInt(ApplicationManager.serSet.Baud);
            m_communicator.parity = SerialManager.ParityAppToParity(ApplicationManager.serSet.Parity);
            m_communicator.stopBits = SerialManager.StopBitsToStopbits(ApplicationManager.serSet.Bits);
        }

        /// <summary>
        /// Handles the shared WORKING event: true makes both sub-panels read-only and false makes
        /// them editable. Unlike the communicator handlers, it checks InvokeRequired, so it works
        /// when raised from either thread.
        /// </summary>
        private void CommunicatorWorking(object sender, bool args) {
            bool readOnly = args;
            if (InvokeRequired) {
                Invoke(new Action<bool>(SetReadonly), readOnly);
            } else {
                SetReadonly(readOnly);
            }

        }

        private void SetReadonly(bool readOnly) {
            m_fireType1SettingsPanel.SetReadonly(readOnly);
            m_allLinesPanel.SetReadonly(readOnly);
        }

        /// <summary>
        /// Subscribes to the two named events of CommonUtilities.EventManager and to every
        /// communicator event handled in this class. detachHandlers must remove the same set, or
        /// the communicator and event manager keep references to this panel.
        /// </summary>
        private void attachHandlers() {
            CommonUtilities.EventManager.addListener("ComPortChanged", ComPortSettingsChanged);
            CommonUtilities.EventManager.addListener<bool>("WORKING", CommunicatorWorking);
            m_communicator.OnData += new FS5100Comm.DataEventHandler(m_communicator_OnData);

            m_communicator.onLineData += new FS5100Comm.LineEventHandler(m_communicator_onLineData);
            m_communicator.onControlledOutputsData += new FS5100Comm.ControlledOutputsEventHandler(m_communicator_onControlledOutputsData);
            m_communicator.onCentralData += new FS5100Comm.CentralEventHandler(m_communicator_onCentralData);
            m_communicator.OnComPortStateChanged += new FS5100Comm.ComPortStateChangedEventHandler(m_communicator_OnComPortStateChanged);

            m_communicator.onAddOnsData += new FS5100Comm.AddOnsEventHandler(m_communicator_onAddOnsData);
            m_communicator.OnRemoteControlChanged += new FS5100Comm.RemoteControlChangedEventHandler(m_communicator_OnRemoteControlChanged);
            m_communicator.onCommandStatusData += new FS5100Comm.CommandStatusEventHandler(m_communicator_onCommandStatusData);
            m_communicator.onDateTimeData += new FS5100Comm.DateTimeEventHandler(m_communicator_onDateTimeData);
            m_communicator.onCounterData += new FS5100Comm.CounterEventHandler(m_communicator_onCounterData);
            m_communicator.onByteData += new FS5100Comm.ByteEventHandler(m_communicator_onByteData);
            m_communicator.onTelephoneData += new FS5100Comm.TelephoneEventHandler(m_communicator_onTelephoneData);
        }

        /// <summary>
        /// Mirrors attachHandlers. Removing with a new delegate instance works because delegates to
        /// the same method on the same target compare equal.
        /// </summary>
        private void detachHandlers() {
            CommonUtilities.EventManager.removeListener("ComPortChanged", ComPortSettingsChanged);
            CommonUtilities.EventManager.removeListener<bool>("WORKING", CommunicatorWorking);
            m_communicator.OnData -= new FS5100Comm.DataEventHandler(m_communicator_OnData);

            m_communicator.onLineData -= new FS5100Comm.LineEventHandler(m_communicator_onLineData);
            m_communicator.onControlledOutputsData -= new FS5100Comm.ControlledOutputsEventHandler(m_communicator_onControlledOutputsData);
            m_communicator.onCentralData -= new FS5100Comm.CentralEventHandler(m_communicator_onCentralData);
            m_communicator.OnComPortStateChanged -= new FS5100Comm.ComPortStateChangedEventHandler(m_communicator_OnComPortStateChanged);
            m_communicator.onAddOnsData -= new FS5100Comm.AddOnsEventHandler(m_communicator_onAddOnsData);
            m_communicator.OnRemoteControlChanged -= new FS5100Comm.RemoteControlChangedEventHandler(m_communicator_OnRemoteControlChanged);
            m_communicator.onCommandStatusData -= new FS5100Comm.CommandStatusEventHandler(m_communicator_onCommandStatusData);
            m_communicator.onDateTimeData -= new FS5100Comm.DateTimeEventHandler(m_communicator_onDateTimeData);
            m_communicator.onCounterData -= new FS5100Comm.CounterEventHandler(m_communicator_onCounterData);
            m_communicator.onByteData -= new FS5100Comm.ByteEventHandler(m_communicator_onByteData);
            m_communicator.onTelephoneData -= new FS5100Comm.TelephoneEventHandler(m_communicator_onTelephoneData);
        }

        /// <summary>
        /// Asks for confirmation first if remote control is active or the port is open. On cancel
        /// it returns false and leaves everything as it was. Otherwise it ends remote control,
        /// closes the port, clears the handshake flags and the result list, and asks the main form
        /// to close the current panel.
        /// </summary>
        public bool stopAndClose() {
            if (m_communicator.isInRemoteControl || m_communicator.ComPortOpened)
            {
                DialogResult res = MessageBox.Show(this, Resources.getString("close.connection.message"), Resources.getString("close.connection.caption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                if (res != DialogResult.OK) return false;
            }
            if (m_communicator.isInRemoteControl) m_communicator.StopRemoteControl();
            if (m_communicator.ComPortOpened) m_communicator.StopListen();
            m_commonExecuted = false;
            m_ready = false;
            m_modulesExecuted = false;
            listView1.Items.Clear();
            m_mainForm.closeCurrentPanel();
            return true;
        }

        /// <summary>
        /// Returns null when validation fails or any sub-panel throws while reading its inputs. In
        /// the second case a message is shown. The handlers that write settings, and the one that
        /// starts remote control, check for null and send nothing.
        /// </summary>
        public FS5100Settings getControlsData() {
            
            // The line, output and relay counts come from the fields set by setControlsData, not
            // from the sub-panels, so validation is done against those stored counts.
            FS5100Settings settings = new FS5100Settings();
            try
            {
                settings.FS5100CentralSettings = m_fireType1SettingsPanel.getControlsData();
                settings.AllLineSettings = m_allLinesPanel.getControlsData();
                settings.NumberOfLines = m_numberOfLines;
                settings.NumberOfOutputs = m_numberOfOutputs;
                settings.NumberOfRelays = m_numberOfRelays;
                MIRINIA5100Validator val = new MIRINIA5100Validator();
                if (!val.validate(settings))
                    return null;
                return settings;
            }
            catch (Exception)
            {
                MessageBox.Show(this, Resources.getString("error.input.message"), Resources.getString("error.input.caption"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        /// <summary>
        /// Stores the line, output and relay counts used by the selection dialogs, the read
        /// commands and the add-on check. It then loads central settings sized by the output count
        /// and lines sized by the line count; TempSettings receives the whole settings object.
        /// </summary>
        public void setControlsData(FS5100Settings settings) {
            m_numberOfLines = settings.NumberOfLines;
            m_numberOfOutputs = settings.NumberOfOutputs;
            m_numberOfRelays = settings.NumberOfRelays;
            this.m_fireType1SettingsPanel.TempSettings = settings;
            this.m_fireType1SettingsPanel.setControlsData(settings.FS5100CentralSettings, settings.NumberOfOutputs, -1);
            this.m_allLinesPanel.setControlsData(settings.AllFS5100LineSettings, settings.NumberOfLines, settings);
        }

        /// <summary>
        /// Runs on the communicator's thread. It copies the event fields and calls Invoke, which
        /// blocks until writeTelephoneMessage has run on the UI thread. Like the other Invoke-based
        /// handlers here, it needs the control's window handle to exist.
        /// </summary>
        private void m_communicator_onTelephoneData(object sender, FS5100Comm.TelephoneEventArgs args) {
            bool isPulse = args.isPulse;
            string tel = args.Telephone;
            int telNumber = args.TelephoneNumber;
            UIWriteTelephoneMessage addRow = new UIWriteTelephoneMessage(writeTelephoneMessage);
            Invoke(addRow, new object[] { isPulse, tel, telNumber });
        }

        /// <summary>
        /// Writes one telephone entry into the central panel: telNumber 1 to 4 selects a pulse
        /// check box and text box pair, and any other number is ignored. For example, telNumber 3
        /// with isPulse true checks P3 and fills Telephone3Box.
        /// </summary>
        private void writeTelephoneMessage(bool isPulse, string tel, int telNumber)
        {
            switch (telNumber)
            {
                case 1:
                    this.m_fireType1SettingsPanel.P1.Checked = isPulse;
                    this.m_fireType1SettingsPanel.Telephone1Box.Text = tel;
                    break;
                case 2:
                    this.m_fireType1SettingsPanel.P2.Checked = isPulse;
                    this.m_fireType1SettingsPanel.Telephone2Box.Text = tel;
                    break;
                case 3:
                    this.m_fireType1SettingsPanel.P3.Checked = isPulse;
                    this.m_fireType1SettingsPanel.Telephone3Box.Text = tel;
                    break;
                case 4:
                    this.m_fireType1SettingsPanel.P4.Checked = isPulse;
                    this.m_fireType1SettingsPanel.Telephone4Box.Text = tel;
                    break;
                default: break;
            }
        }


        /// <summary>
        /// Subscribed but empty, so raw data events have no effect on the panel.
        /// </summary>
        private void m_communicator_OnData(object sender, FS5100Comm.DataEventArgs args) {
        }

        /// <summary>
        /// Sends the common command. Connect runs it first, and its status reply, CMDCOMMON in
        /// addCommandStatus, sets or clears m_commonExecuted.
        /// </summary>
        private void executeCommonCommand() {
            m_communicator.CommonCommand();
        }

        /// <summary>
        /// Passes the controlled-outputs byte to the UI thread, where enableOutputs hands it to the
        /// central panel's enabled-outputs control.
        /// </summary>
        private void m_communicator_onControlledOutputsData(object sender, FS5100Comm.ControlledOutputsEventArgs args) {
            UICallbackOutputsData addRow = new UICallbackOutputsData(enableOutputs);

            Invoke(addRow, new object[] { args.ControlledOutputData});
        }

        private void enableOutputs(byte check)
        {
            this.m_fireType1SettingsPanel.EnabledControlledOutputs.setControlsData(check);
        }

        /// <summary>
        /// Casts the central data to FS5100CentralSettings and copies its fields on the
        /// communicator thread, so only plain values cross to the UI thread.
        /// </summary>
        private void m_communicator_onCentralData(object sender, FS5100Comm.CentralEventArgs args) {
            FS5100CentralSettings central = args.CentralData as FS5100CentralSettings;
            int newIdNumber = central.NewIDNumber;
            int recognitionTime = central.RecognitionTime;
            int baudRate = central.BaudRate;
            bool modemEnabled = central.ModemEnabled;
            byte language = central.Language;
            UICallbackCentralData addRow = new UICallbackCentralData(onCentralData);
            Invoke(addRow, new object[] { newIdNumber, recognitionTime, baudRate, modemEnabled, language });
        }

        /// <summary>
        /// Fills the central panel's controls from the unit's reply. Baud and language go through
        /// the panel's setBaudCombo and setLanguageRadio rather than direct control writes.
        /// </summary>
        private void onCentralData(int newIdNumber, int recognitionTime, int baudRate, bool modemEnabled, byte language) {
            m_fireType1SettingsPanel.IDNumberBox.Text = newIdNumber.ToString();
            m_fireType1SettingsPanel.RecognitionTimeBox.Text = recognitionTime.ToString();
            m_fireType1SettingsPanel.setBaudCombo(baudRate);
            m_fireType1SettingsPanel.ModemCheck.Checked = modemEnabled;
            m_fireType1SettingsPanel.setLanguageRadio(language);
        }

        /// <summary>
        /// Writes the panel contents to an XML file the user chooses. When getControlsData returns
        /// null, nothing is written and no dialog is shown. The dialog is local and disposed in
        /// finally, and any exception, from reading the panels to serializing, ends with a generic
        /// error message.
        /// </summary>
        private void saveSettings() {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            
            try {
                saveFileDialog1.InitialDirectory = Configuration.getFSDefaultPathName();
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";

                FS5100Settings settings = getControlsData();
                if (settings == null) return;
                // Replaces the archive in the saved settings with the one collected by setArchive,
                // so the file carries the last archive read, or an empty list after a delete.
                settings.FS5100CentralSettings.Archive = archive.FS5100CentralSettings.Archive;
                DialogResult result = saveFileDialog1.ShowDialog();
                if (result == DialogResult.OK) {
                    String path = saveFileDialog1.FileName;
                    FS5100Serializer.serializeData(path, settings);
                }
            } catch (Exception) {
                MessageBox.Show("Error saving file");
            }
            finally
            {
                if (saveFileDialog1 != null)
                    saveFileDialog1.Dispose();
            }
        }

        /// <summary>
        /// Before replacing the panels, compares the file's line and output counts with what the
        /// panels hold. A mismatch asks the user to confirm, and Cancel leaves the panels
        /// untouched. Read or parse errors show a file error message.
        /// </summary>
        private void loadFromFile() {
            OpenFileDialog op = new OpenFileDialog();

            try {
                op.InitialDirectory = Configuration.getFSDefaultPathName();
                op.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                DialogResult result = op.ShowDialog();
                if (result == DialogResult.OK) {
                    String path = op.FileName;
                    FS5100Settings settings = FS5100Serializer.readSerialSettings(path);
                    // Current counts come from three places: enabled outputs from the central
                    // panel, lines from the lines panel, relays from the stored field. Relays
                    // appear in the message but are not compared.
                    int outs = m_fireType1SettingsPanel.EnabledControlledOutputs.getNumberOfEnabledOutputs();
                    int lines = m_allLinesPanel.getNumberOfLines();
                    int relays = m_numberOfRelays;
                    
                    if (outs != settings.NumberOfOutputs || lines != settings.NumberOfLines) {
                        String message = Resources.getString("settings.not.correspond.message");
                        // Placeholders 0 to 2 take the file's lines, outputs and relays, and 3 to
                        // 5 the current ones. Example: a 16-line file loaded into an 8-line panel
                        // puts 16 in {0} and 8 in {3}.
                        message = String.Format(message, settings.NumberOfLines.ToString(), settings.NumberOfOutputs.ToString(), settings.NumberOfRelays.ToString(), lines.ToString(), outs.ToString(), relays.ToString());
                        DialogResult res = MessageBox.Show(this, message, Resources.getString("fire.not.correspond.caption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (res != DialogResult.OK) return;
                    }
                    // On confirmation the file's counts replace the stored ones, so later add-on
                    // checks compare the unit against the file.
                    setControlsData(settings);

                }
            } catch (Exception) {
                MessageBox.Show(this, Resources.getString("file.error.message"), Resources.getString("file.error.caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (op != null)
                    op.Dispose();
            }
        }




        /// <summary>
        /// Sets every toolbar, menu and list column text from the resources for the current
        /// language, then forwards the change to both sub-panels. One resource text serves both the
        /// read and the write Lines submenus.
        /// </summary>
        public void changeLanguage() {
            this.toolStripLoad.Text = Res.OpenConfiguration;
            this.toolStripSave.Text = Resources.getString("main.panel.tool.button.save");
            this.toolStripRead.Text = Resources.getString("main.panel.tool.button.read");
            this.toolStripConnect.Text = Resources.getString("main.panel.tool.button.connect");
            this.toolStripDisconnect.Text = Resources.getString("main.panel.tool.button.disconnect");
            this.toolStripWrite.Text = Resources.getString("main.panel.tool.button.write");
            toolStripRemoteEnd.Text = Resources.getString("main.panel.tool.button.stop.remote");
            toolStripRemote.Text = Resources.getString("main.panel.tool.button.remote");
            readLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.line");
            readAllToolStripMenuItem1.Text = Resources.getString("main.panel.menu.read.all.lines");
            readDeniedControlledOutputsToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.denied.outputs");
            readCentralSettingsToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.central");
            readAllToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.all");
            readAddOnModulesToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.add.ons");
            readClockToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.clock");
            startAlarmToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.start.alarm");
            stopAlarmToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.stop.alarm");
            readFireCountToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.fire.counter");
            readLinesInTestToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.testlines");
            readDisabledLinesToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.disablelines");
            sendLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.send.line");
            denyLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.deny.line");
            allowLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.allow.line");
            nullLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.null.line");
            commonCommandToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.common.command");
            sendCentralSettingsToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.central.settings");
            sendAllLinesToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.all.lines");
            allowControlledOutputToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.allow.output");
            denyControlledOutputToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.deny.output");
            setTimeToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.clock");
            linesToolStripMenuItem.Text = Res.LinesItem;
            readTelephonesToolStripMenuItem.Text = Res.ReadTelephonesItem;
            sendAllSettingsToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.send.all");
            linesToolStripMenuItem1.Text = Res.LinesItem;
            readAllLinesMItem.Text = Res.ReadAllLines;
            sendAllLinesMItem.Text = Res.WriteAllLines;
            this.button1.Text = Resources.getString("clear.button");
            this.m_columnCommand.Text = Resources.getString("list.command.text");
            this.m_columnStatus.Text = Resources.getString("list.status.text");
            toolStripClose.Text = Resources.getString("tool.button.close");
            readArchiveToolStripMenuItem.Text = Res.ArchiveRead;
            deleteArchiveToolStripMenuItem.Text = Res.ArchiveDelete;
            m_fireType1SettingsPanel.changeLanguage();
            m_allLinesPanel.changeLanguage();
        }

        /// <summary>
        /// allExecuted needs the common command and the add-on read to have succeeded and the
        /// unit's module counts to match. Read needs an open port, Read Archive and Remote also
        /// need remote control off, and Write and Remote End need it on. Example: port open, remote
        /// off and all flags set enables Read, Remote and Read Archive and disables Write and
        /// Remote End. Close, Load and Save are never touched here.
        /// </summary>
        public void enableControls() {
            bool allExecuted = this.m_commonExecuted && this.m_modulesExecuted && this.m_ready;
            bool connect = m_communicator.ComPortOpened;
            bool remote = m_communicator.isInRemoteControl;
            toolStripConnect.Enabled = connect ? false : true;
            toolStripDisconnect.Enabled = connect ? true : false;
            toolStripRead.Enabled = (connect) && allExecuted;
            toolStripWrite.Enabled = (connect && remote) && allExecuted;
            toolStripRemote.Enabled = (connect && (!remote)) && allExecuted;
            toolStripRemoteEnd.Enabled = (connect && remote) && allExecuted;
            readArchiveToolStripMenuItem.Enabled = (connect && (!remote)) && allExecuted;
        }

        /// <summary>
        /// Opening or closing the port changes Connect, Disconnect and the gated items, so the
        /// state is recomputed on the UI thread.
        /// </summary>
        private void m_communicator_OnComPortStateChanged(object sender, FS5100Comm.ComPortStateChangedEventArgs args) {
            Invoke(new MethodInvoker(enableControls));
        }

        /// <summary>
        /// Forwards the module counts reported by the unit to onAddonsData on the UI thread.
        /// </summary>
        private void m_communicator_onAddOnsData(object sender, FS5100Comm.AddOnsEventArgs args) {
            int lines = args.NumberOfLines;
            int outputs = args.NumberOfOutputs;
            int relays = args.NumberOfRelays;
            UICallbackAddons addRow = new UICallbackAddons(onAddonsData);

            Invoke(addRow, new object[] { lines, outputs, relays });
        }

        /// <summary>
        /// Entering or leaving remote control switches which of Write, Remote, Remote End and Read
        /// Archive are enabled.
        /// </summary>
        private void m_communicator_OnRemoteControlChanged(object sender, FS5100Comm.RemoteControlChangedEventArgs args) {
            Invoke(new MethodInvoker(enableControls));
        }

        /// <summary>
        /// Appends a command and status row, selects it and scrolls it into view so the newest
        /// result is visible.
        /// </summary>
        private void addListViewItem(String command, String status) {
            ListViewItem item = new ListViewItem(command);
            item.SubItems.Add(status);
            listView1.Items.Add(item);
            item.Selected = true;
            listView1.EnsureVisible(item.Index);
        }

        /// <summary>
        /// Turns a command code from a status reply into a localized name and adds a row with that
        /// name and the executed or time-out text; every status other than Executed shows as
        /// time-out. Unlisted codes, and 21771 to 21775, leave the name empty but still add a row.
        /// Two codes also drive the connect handshake.
        /// </summary>
        private void addCommandStatus(int command, CommandStatus status) {
            String c = String.Empty;
            switch (command) {
                case FS5100Constants.CMDZEROLINE: c = Resources.getString("main.panel.menu.write.null.line"); break;
                case FS5100Constants.CMD_STOP_ALARM: c = Resources.getString("main.panel.menu.write.stop.alarm"); break;
                case FS5100Constants.CMD_START_ALARM: c = Resources.getString("main.panel.menu.write.start.alarm"); break;
                case FS5100Constants.CMDALLOWLINE: c = Resources.getString("main.panel.menu.write.allow.line"); break;
                case FS5100Constants.CMDDENYLINE: c = Resources.getString("main.panel.menu.write.deny.line"); break;
                case FS5100Constants.CMDOUTPUTENABLE: c = Resources.getString("main.panel.menu.write.allow.output"); break;
                case FS5100Constants.CMDOUTPUTDISABLE: c = Resources.getString("main.panel.menu.write.deny.output"); break;
                case FS5100Constants.CMDREMOTECNTR: c = Resources.getString("main.panel.tool.button.remote"); break;
                case FS5100Constants.CMDWRLINE: c = Resources.getString("main.panel.menu.write.send.line"); break;
                case FS5100Constants.CMDWRCENT: c = Resources.getString("main.panel.menu.write.central.settings"); break;
                case 21771:
                case 21772:
                case 21773:
                case 21774:
                case 21775: break;
                case FS5100Constants.CMDREADARCH: c = Resources.getString("main.panel.menu.read.archive"); break;
                case FS5100Constants.CMD_READ_FIRECOUNTER: c = Resources.getString("main.panel.menu.read.fire.counter"); break;
                case FS5100Constants.CMD_DEL_ARCHIVE: c = Resources.getString("main.panel.menu.delete.archive"); break;

                // On success, sets m_commonExecuted. On failure, clears it and m_ready, closes the
                // port and reports a connection error, so the user has to connect again.
                case FS5100Constants.CMDCOMMON: c = Resources.getString("main.panel.menu.write.common.command");
                    if (status == CommandStatus.Executed) {
                        m_commonExecuted = true;
                        enableControls();
                    } else {
                        m_commonExecuted = false;
                        m_ready = false;
                        if (m_communicator.ComPortOpened)
                            m_communicator.StopListen();
                        enableControls();
                        MessageBox.Show(this, Res.ErrorConnectMessage, Res.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case FS5100Constants.CMDNEWID: c = Resources.getString("main.panel.menu.write.id.command"); break;
                case FS5100Constants.CMDREADLINE: c = Resources.getString("main.panel.menu.read.line"); break;
                // Sets or clears m_modulesExecuted. m_ready is set separately by onAddonsData from
                // the counts carried in the data event.
                case FS5100Constants.CMDREADADDONS: c = Resources.getString("main.panel.menu.read.add.ons");
                    if (status == CommandStatus.Executed) {
                        m_modulesExecuted = true;
                        enableControls();
                    } else {
                        m_modulesExecuted = false;
                        enableControls();
                    }
                    break;
                case FS5100Constants.CMD_READ_CLOCK: c = Resources.getString("main.panel.menu.read.clock"); break;
                case FS5100Constants.CMD_WRITE_CLOCK: c = Resources.getString("main.panel.menu.write.clock"); break;
                case FS5100Constants.CMD_WRITE_CLOCKCONST: c = Resources.getString("main.panel.menu.write.clock.const"); break;
                case FS5100Constants.CMDREADCENTR: c = Resources.getString("main.panel.menu.read.central"); break;
                case FS5100Constants.CMDREADLINESINTEST: c = Resources.getString("main.panel.menu.read.testlines"); break;
                case FS5100Constants.CMDREADDISABLEDLINES: c = Resources.getString("main.panel.menu.read.disablelines"); break;
                case FS5100Constants.CMDREADDISABLEDOUTPS: c = Resources.getString("main.panel.menu.read.denied.outputs"); break;
                case FS5100Constants.CMDREADLINESINFIRE1: c = Resources.getString("main.panel.menu.read.lines.fire1"); break;
                case FS5100Constants.CMDREADLINESINFIRE2: c = Resources.getString("main.panel.menu.read.lines.fire2"); break;
                case FS5100Constants.CMDREADFAULTS: c = Resources.getString("main.panel.menu.read.faults"); break;
                case FS5100Constants.CMDREADLINESSTATES: c = Resources.getString("main.panel.menu.read.lines.stat"); break;
                case FS5100Constants.CMDREADCONTOUTPUTSSTA: c = Resources.getString("main.panel.menu.read.output.stat"); break;
                case FS5100Constants.CMDREADSEQLINESINFIRE: c = Resources.getString("main.panel.menu.read.seq.lines"); break;
                case FS5100Constants.CMDWRTELEPHONE: c = Resources.getString("main.panel.menu.write.tel"); break;
                case FS5100Constants.CMDREADTELEPHONE: c = Resources.getString("main.panel.menu.read.tel"); break;
                case FS5100Constants.CMDWRSYSDEF: c = Resources.getString("main.panel.menu.write.sys.def"); break;

                default: break;
            }



            String s = String.Empty;
            if (status == CommandStatus.Executed) s = Resources.getString("executed");
            else s = Resources.getString("time.out");

            addListViewItem(c, s);
        }

        /// <summary>
        /// Runs on the communicator thread for each command status and marshals it to
        /// addCommandStatus, so the handshake flags change only on the UI thread.
        /// </summary>
        private void m_communicator_onCommandStatusData(object sender, FS5100Comm.CommandStatusEventArgs args) {
            int command = args.Command;
            CommandStatus status = args.Status;
            UICallbackCommandStatus addRow = new UICallbackCommandStatus(addCommandStatus);
            Invoke(addRow, new object[] { command, status });
        }

        /// <summary>
        /// Compares the unit's reported lines, outputs and relays with the counts from the loaded
        /// settings. A full match sets m_ready without refreshing the toolbar; the refresh comes
        /// from the next enableControls call, such as the one in the add-on status branch. Any
        /// difference clears m_ready, closes the port and shows the unit's counts. Example:
        /// settings for 8, 4, 2 against a unit reporting 16, 4, 2 closes the connection.
        /// </summary>
        private void onAddonsData(int lines, int outputs, int relays) {
            if (this.m_numberOfLines == lines && this.m_numberOfOutputs == outputs && this.m_numberOfRelays == relays) {
                m_ready = true;
                return;
            }
            m_ready = false;
            enableControls();
            if (m_communicator.ComPortOpened) m_communicator.StopListen();
            String message = String.Format(Resources.getString("fire.not.correspond.message"), lines.ToString(), outputs.ToString(), relays.ToString());
            MessageBox.Show(this, message, Resources.getString("fire.not.correspond.caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            
        }

        /// <summary>
        /// Loads one line read from the unit into its tab on the lines panel.
        /// </summary>
        private void onLineData(FS5100LineSettings line) {
            m_allLinesPanel.setControlsLineData(line);
        }

        /// <summary>
        /// Casts the line payload to FS5100LineSettings on the communicator thread and marshals it
        /// to onLineData.
        /// </summary>
        private void m_communicator_onLineData(object sender, FS5100Comm.LineEventArgs args) {
            FS5100LineSettings line = args.LineData as FS5100LineSettings;
            UICallbackLine addRow = new UICallbackLine(onLineData);

            Invoke(addRow, new object[] { line });
        }

        /// <summary>
        /// Marshals the unit's clock and time constant to changeDateTime on the UI thread.
        /// </summary>
        private void m_communicator_onDateTimeData(object sender, FS5100Comm.DateTimeEventArgs args) {
            DateTime dateTime = args.DateTimeData;
            int constant = args.TimeConstant;
            UIDateTimeChange addRow = new UIDateTimeChange(changeDateTime);

            Invoke(addRow, new object[] { dateTime, constant});
        }

        /// <summary>
        /// Shows the same DateTime in both the date and the time pickers and puts the constant in
        /// ConstUpDown. A constant outside the up-down's minimum and maximum makes the
        /// NumericUpDown Value setter throw.
        /// </summary>
        private void changeDateTime(DateTime dateTime, int constant)
        {
            this.m_fireType1SettingsPanel.TimePicker.Value = dateTime;
            this.m_fireType1SettingsPanel.DatePicker.Value = dateTime;
            this.m_fireType1SettingsPanel.ConstUpDown.Value = constant;
        }

        /// <summary>
        /// The counter is turned into text on the communicator thread and written to CounterBox on
        /// the UI thread.
        /// </summary>
        private void m_communicator_onCounterData(object sender, FS5100Comm.CounterEventArgs args) {
            int counter = args.Counter;
            UICounter addRow = new UICounter(changeCounter);

            Invoke(addRow, new object[] { counter.ToString() });
        }

        private void changeCounter(String counter) {
            this.m_fireType1SettingsPanel.CounterBox.Text = counter;
        }

        /// <summary>
        /// Dispatches byte replies by the command that produced them. Disabled lines and lines in
        /// test use only the first byte, one bit per line, while archive replies pass the whole
        /// array; other commands are ignored. An empty array makes the Bytes[0] read throw before
        /// any check.
        /// </summary>
        private void m_communicator_onByteData(object sender, FS5100Comm.ByteEventArgs args) {
            byte[] bytes = args.Bytes;
            byte b = args.Bytes[0];
            if (args.Command == FS5100Constants.CMDREADDISABLEDLINES) {
                UIDisabledLineCheck addRow1 = new UIDisabledLineCheck(checkDisabledLines);
                Invoke(addRow1, new object[] { b });
            } else if (args.Command == FS5100Constants.CMDREADLINESINTEST) {
                UIDisabledLineCheck addRow2 = new UIDisabledLineCheck(checkLinesInTest);
                Invoke(addRow2, new object[] { b });
            }
            else if (args.Command == FS5100Constants.CMDREADARCH)
            {
                Action<byte[]> addRow = setArchive;
                Invoke(addRow, new object[] { bytes });
            }
        }

        /// <summary>
        /// Appends one archive chunk to the collected archive and points the central panel's
        /// TempSettings at it. Chunks keep accumulating until a read or delete of the archive
        /// clears the list.
        /// </summary>
        private void setArchive(byte[] b)
        {
            archive.FS5100CentralSettings.Archive.AddRange(b);
            m_fireType1SettingsPanel.TempSettings = archive;
        }

        /// <summary>
        /// Sets each line tab's Disabled check from bit i of the byte, tab 0 from bit 0. Example:
        /// 0x05 checks tabs 0 and 2 and clears the rest. Tabs past the eighth are always cleared,
        /// and each tab's first control must be an FS5100LineSettingsPanel for the cast to work.
        /// </summary>
        private void checkDisabledLines(byte b) {
            for (int i = 0; i < m_allLinesPanel.TabLines.TabPages.Count; i++) {
                FS5100LineSettingsPanel p = m_allLinesPanel.TabLines.TabPages[i].Controls[0] as FS5100LineSettingsPanel;
                if (isBitChecked(i, b)) {
                    p.DisabledCheck.Checked = true;
                } else {
                    p.DisabledCheck.Checked = false;
                }
            }
        }

        /// <summary>
        /// Uses the same bit mapping as checkDisabledLines, applied to the Test check of each line
        /// tab.
        /// </summary>
        private void checkLinesInTest(byte b) {
            for (int i = 0; i < m_allLinesPanel.TabLines.TabPages.Count; i++) {
                FS5100LineSettingsPanel p = m_allLinesPanel.TabLines.TabPages[i].Controls[0] as FS5100LineSettingsPanel;
                if (isBitChecked(i, b)) {
                    p.TestCheck.Checked = true;
                } else {
                    p.TestCheck.Checked = false;
                }
            }
        }

        /// <summary>
        /// Index 0 tests the lowest bit (0x01) and 7 the highest (0x80). Any other index, negative
        /// ones included, returns false.
        /// </summary>
        private bool isBitChecked(int index, byte b) {
            switch (index) {
                case 0:
                    return ((b & 0x01) > 0) ;
                case 1:
                    return ((b & 0x02) > 0) ;
                case 2:
                    return ((b & 0x04) > 0) ;
                case 3:
                    return ((b & 0x08) > 0) ;
                case 4:
                    return ((b & 0x10) > 0) ;
                case 5:
                    return ((b & 0x20) > 0) ;
                case 6:
                    return ((b & 0x40) > 0) ;
                case 7:
                    return ((b & 0x80) > 0) ;
                default: return false ;
            }
        }

        #endregion
        #region Events


        /// <summary>
        /// Clears only the result list; the handshake flags are unaffected.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            listView1.Items.Clear();
        }

        /// <summary>
        /// The result of stopAndClose is not used; on cancel the panel simply stays open.
        /// </summary>
        private void toolStripClose_Click(object sender, EventArgs e) {
            stopAndClose();
        }

        private void toolStripLoad_Click(object sender, EventArgs e) {
            loadFromFile();
        }

        private void toolStripSave_Click(object sender, EventArgs e) {
            saveSettings();
        }

        /// <summary>
        /// Opens the port, then starts the handshake with the common command and the add-on module
        /// read. If the port cannot be opened, a message is shown and nothing is sent. The outcomes
        /// of both commands come back later as status and data events that set the flags
        /// enableControls checks.
        /// </summary>
        private void toolStripConnect_Click(object sender, EventArgs e) {
            try {
                m_communicator.StartListen();
            } catch {
                MessageBox.Show(Resources.getString("message.cannot.open.port"));
                return;
            }
            executeCommonCommand();
            this.readAddOnModulesToolStripMenuItem_Click(this, EventArgs.Empty);

        }

        private void toolStripDisconnect_Click(object sender, EventArgs e) {
            if (m_communicator.ComPortOpened) m_communicator.StopListen();
            // As in stopAndClose: the next connect verifies the unit again.
            m_commonExecuted = false;
            m_ready = false;
            m_modulesExecuted = false;
        }

        /// <summary>
        /// Starts remote control with the current panel contents; invalid input stops it before
        /// anything is sent.
        /// </summary>
        private void toolStripRemote_Click(object sender, EventArgs e) {
            FS5100Settings settings = getControlsData();
            if (settings == null) return;
            m_communicator.FSSettings = settings;
            m_communicator.StartRemoteSettings();
        }

        private void toolStripRemoteEnd_Click(object sender, EventArgs e) {
            m_communicator.StopRemoteControl();
        }

        private void commonCommandToolStripMenuItem_Click(object sender, EventArgs e) {
            executeCommonCommand();
        }

        /// <summary>
        /// Passes the line count from the loaded settings to the communicator before the full read.
        /// </summary>
        private void readAllToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.NumberOfLines = m_numberOfLines;
            m_communicator.ReadAllSettingsFS5100();
        }

        /// <summary>
        /// Shared by both Read All Lines menu items.
        /// </summary>
        private void readAllToolStripMenuItem1_Click(object sender, EventArgs e) {
            m_communicator.NumberOfLines = m_numberOfLines;
            m_communicator.ReadAllLine();
        }

        /// <summary>
        /// The selection dialog is built with the stored line count. Cancelling it sends nothing.
        /// </summary>
        private void readLineToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SelectCommandForm input = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult result = input.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int selectIndex = input.getSelectedLine();
                    m_communicator.ReadLine(selectIndex);
                }
            }
        }

        private void readDisabledLinesToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.ReadDisabledLines();
        }

        private void readLinesInTestToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.ReadLinesInTest();
        }

        private void readDeniedControlledOutputsToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.ReadAllControlledOutputs();
        }

        /// <summary>
        /// Reads the clock together with the central settings, so the date, time and constant
        /// fields refresh as well.
        /// </summary>
        private void readCentralSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.ReadCentralSettings();
            m_communicator.ReadClock();
        }

        /// <summary>
        /// Also called by Connect as the second handshake step.
        /// </summary>
        private void readAddOnModulesToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.ReadAddOns();
        }

        private void readClockToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.ReadClock();
        }

        private void readFireCountToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.ReadFireCount();
        }

        private void startAlarmToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.StartAlarm();
        }

        private void stopAlarmToolStripMenuItem_Click(object sender, EventArgs e) {
            m_communicator.StopAlarm();
        }

        /// <summary>
        /// Writes the whole configuration from the panels, then sets the unit clock from the date
        /// and time pickers. Nothing is sent if the panel data is invalid.
        /// </summary>
        private void sendAllSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            FS5100Settings settings = getControlsData();
            if (settings == null) return;
            m_communicator.FSSettings = settings;
            m_communicator.WriteAllSettingsFS5100();
            this.setTimeToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes central settings, then telephones, then the clock, all from the same validated
        /// settings.
        /// </summary>
        private void sendCentralSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            FS5100Settings settings = getControlsData();
            if (settings == null) return;
            m_communicator.FSSettings = settings;
            m_communicator.CentralSettingsCommand();
            m_communicator.WriteTelephones();
            this.setTimeToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shared by both Send All Lines menu items.
        /// </summary>
        private void sendAllLinesToolStripMenuItem_Click(object sender, EventArgs e) {
            FS5100Settings settings = getControlsData();
            if (settings == null) return;
            m_communicator.FSSettings = settings;
            m_communicator.WriteAllLines();
        }

        /// <summary>
        /// The line is chosen before the panels are read, so a validation failure after the dialog
        /// sends nothing.
        /// </summary>
        private void sendLineToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SelectCommandForm input = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult result = input.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int selectIndex = input.getSelectedLine();

                    FS5100Settings settings = getControlsData();
                    if (settings == null) return;
                    m_communicator.FSSettings = settings;
                    m_communicator.WriteLine(selectIndex);
                }
            }
        }

        /// <summary>
        /// Follows the same dialog flow as sendLine; the panel settings are assigned to the
        /// communicator before the line command is sent.
        /// </summary>
        private void denyLineToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SelectCommandForm input = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult result = input.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int selectIndex = input.getSelectedLine();

                    FS5100Settings settings = getControlsData();
                    m_communicator.FSSettings = settings;
                    m_communicator.DenyLine(selectIndex);
                }
            }
        }

        private void nullLineToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SelectCommandForm input = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult result = input.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int selectIndex = input.getSelectedLine();

                    FS5100Settings settings = getControlsData();
                    m_communicator.FSSettings = settings;
                    m_communicator.NullLine(selectIndex);
                }
            }
        }

        private void allowLineToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SelectCommandForm input = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult result = input.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int selectIndex = input.getSelectedLine();

                    FS5100Settings settings = getControlsData();
                    m_communicator.FSSettings = settings;
                    m_communicator.AllowLine(selectIndex);
                }
            }
        }

        /// <summary>
        /// Output commands size the selection dialog by the stored output count instead of the line
        /// count.
        /// </summary>
        private void allowControlledOutputToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SelectCommandForm input = new SelectCommandForm(m_numberOfOutputs))
            {
                DialogResult result = input.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int selectIndex = input.getSelectedLine();

                    FS5100Settings settings = getControlsData();
                    m_communicator.FSSettings = settings;
                    m_communicator.AllowControlledOutput(selectIndex);
                }
            }
        }

        private void denyControlledOutputToolStripMenuItem_Click(object sender, EventArgs e) {
            using (SelectCommandForm input = new SelectCommandForm(m_numberOfOutputs))
            {
                DialogResult result = input.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int selectIndex = input.getSelectedLine();

                    FS5100Settings settings = getControlsData();
                    m_communicator.DenyControlledOutput(selectIndex);
                }
            }
        }

        /// <summary>
        /// Builds the clock from the DatePicker date and the TimePicker time, keeping seconds and
        /// dropping milliseconds. The time constant is encoded before sending: zero or positive
        /// values get 32 added, and negative values are sent as their magnitude. Examples: 5
        /// becomes 37, 0 becomes 32, -5 becomes 5.
        /// </summary>
        private void setTimeToolStripMenuItem_Click(object sender, EventArgs e) {
            DateTime date = m_fireType1SettingsPanel.DatePicker.Value;
            DateTime time = m_fireType1SettingsPanel.TimePicker.Value;

            int constant = 0;
            int c = (int)m_fireType1SettingsPanel.ConstUpDown.Value;
            if (c >= 0)
            {
                constant = c + 32;
            }
            else
            {
                constant = Math.Abs(c);
            }

            DateTime dateTime = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            m_communicator.NewDateTime = dateTime;
            m_communicator.TimeConstant = constant;
            m_communicator.SetClock();

        }

        /// <summary>
        /// Replies arrive through onTelephoneData.
        /// </summary>
        private void readTelephonesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.ReadAllTelephones();
        }

        /// <summary>
        /// Resets the central panel's TempSettings to fresh defaults and empties the collected
        /// archive before the read. Chunks from setArchive then start a new archive instead of
        /// extending an older one.
        /// </summary>
        private void readArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_fireType1SettingsPanel.TempSettings = FS5100DafaultSettingsGenerator.generateDefaultSettings();
            archive.FS5100CentralSettings.Archive.Clear();
            m_communicator.ReadArchive();
        }

        /// <summary>
        /// Clears the local archive the same way before asking the unit to delete its own. A later
        /// save then writes an empty archive unless the archive is read again.
        /// </summary>
        private void deleteArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_fireType1SettingsPanel.TempSettings = FS5100DafaultSettingsGenerator.generateDefaultSettings();
            archive.FS5100CentralSettings.Archive.Clear();
            m_communicator.DeleteArchive();
        }
        #endregion
    }
}
