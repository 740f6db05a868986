/*
 * Hosts a configuration editor for one serial-connected fire-alarm unit, with a central-settings
 * panel docked at the top, a tab panel of lines filling the rest, and a command log at the right.
 * Menu and toolbar handlers check the on-screen settings through getControlsData, pass them to an
 * FS5100Comm communicator that uses an FS5200CommandBulder, and queue read or write commands.
 * Results come back as communicator events. Each handler copies the event fields and marshals them
 * through Invoke to a method that updates the panels or the log. Connecting sends a common command
 * and an add-ons read, and enableControls unlocks reading, remote control and writing only after
 * both report Executed and the unit's line, output and relay counts equal the loaded ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIRINIA.FS5100Communicator;
using MIRINIA.FS5200Communicator;
using MIRINIA.MIRINIAValidator;
using Cysatro.SerialPortSettings;
using CommonUtilities;

namespace MIRINIA.FS5200
{
    public partial class FS5200Panel : UserControl, IChangeLanguage
    {
        #region Fields
        /// <summary>
        /// The owning main form, which stopAndClose asks to close this panel. The parameterless
        /// constructor leaves it null.
        /// </summary>
        private Form1 m_mainForm;
        /// <summary>
        /// Set by onAddonsData when the unit reports the same line, output and relay counts as the
        /// loaded settings. It is cleared on a mismatch, a failed common command, a disconnect and
        /// a close, and it is one of the three flags that enableControls requires.
        /// </summary>
        private bool m_ready;
        /// <summary>
        /// True once the common command sent on connect reports Executed. A failure of that
        /// command, a disconnect or a close resets it to false.
        /// </summary>
        private bool m_commonExecuted;
        /// <summary>
        /// Follows the status of the add-ons read: true when it reports Executed, false for any
        /// other status.
        /// </summary>
        private bool m_modulesExecuted;
        /// <summary>
        /// Central settings panel docked at the top. It also receives the clock, counter,
        /// telephone, ID and controlled-output data read from the unit, and it holds TempSettings.
        /// </summary>
        public FS5200CentralSettingPanel m_fireType1SettingsPanel;
        /// <summary>
        /// Tab panel with one FS5200LineSettingsPanel per line. It fills whatever space the other
        /// docked controls leave.
        /// </summary>
        public FS5200AllLinesPanel m_allLinesPanel;
        /// <summary>
        /// Queues commands to the unit and raises the data and status events wired in
        /// attachHandlers. It is created in initClass and set to null in Dispose.
        /// </summary>
        private FS5100Comm m_communicator;
        /// <summary>
        /// Line count of the loaded settings, set only by setControlsData, so it is zero until
        /// settings are loaded. It is the choice range of the line dialogs, is passed to the
        /// communicator for all-line commands, and is compared with the unit's count in
        /// onAddonsData.
        /// </summary>
        private int m_numberOfLines;
        /// <summary>
        /// Output count of the loaded settings. It bounds the controlled-output selection dialogs
        /// and is compared with the unit's count.
        /// </summary>
        private int m_numberOfOutputs;
        /// <summary>
        /// Relay count of the loaded settings. It is only compared with the unit and shown in
        /// mismatch messages; no dialog uses it.
        /// </summary>
        private int m_numberOfRelays;
        #endregion Fields

        #region Construction
        /// <summary>
        /// Builds the panels and the communicator but does not add the panels to Controls or
        /// register them with components, and it sets no main form.
        /// </summary>
        public FS5200Panel()
        {
            initClass();
            InitializeComponent();
        }


        /// <summary>
        /// Constructor used with a host form. The two settings panels are added to the control tree
        /// and to components, so disposing this control also disposes them.
        /// </summary>
        public FS5200Panel(Form1 form)
        {
            m_mainForm = form;
            initClass();
            // The Fill panel is added first so it stays ahead of every other control in Controls.
            // WinForms docks controls in reverse order, so this panel is laid out last and takes
            // only the space left by the right-docked group box, the splitter and the top-docked
            // settings panel.
            this.Controls.Add(m_allLinesPanel);
            this.Controls.Add(m_fireType1SettingsPanel);
            // InitializeComponent runs after the panels are added. The designer controls
            // (splitter, tool strip, log text box and group box) therefore come later in Controls
            // and are docked before the two panels.
            InitializeComponent();
            // InitializeComponent creates components, so these Add calls must come after it.
            components.Add(m_fireType1SettingsPanel);
            components.Add(m_allLinesPanel);
            // Sets the toolbar's first enabled state. With no port open, Connect is the only
            // button that enableControls turns on.
            enableControls();
        }

        /// <summary>
        /// Gives code outside this control access to the tool strip, which InitializeComponent
        /// creates hidden.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get { return toolStrip1;}
        }

        /// <summary>
        /// Gives outside code the lines panel created in initClass.
        /// </summary>
        public FS5200AllLinesPanel FS5200AllLinesPanel
        {
            get { return m_allLinesPanel; }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are removed first so that no communicator or EventManager event reaches
                // this control while it is being torn down.
                detachHandlers();
                // Listening is stopped only while a port is open.
                if (m_communicator != null && m_communicator.ComPortOpened)
                {
                    m_communicator.StopListen();
                }

                if (components != null)
                {
                    // Disposes the designer's components together with the two settings panels
                    // registered in the form constructor.
                    components.Dispose();
                }
                m_communicator = null;
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Routines

        /// <summary>
        /// Creates both settings panels from generated defaults, then the serial communicator, then
        /// the event subscriptions. Both constructors call it before InitializeComponent.
        /// </summary>
        private void initClass()
        {
            // Layout is suspended while the two panels are set up and resumed without forcing a
            // layout pass.
            SuspendLayout();
            FS5200Settings settings = FS5200DafaultSettingsGenerator.generateDefaultSettings();
            m_fireType1SettingsPanel = new FS5200CentralSettingPanel();
            m_fireType1SettingsPanel.Dock = DockStyle.Top;
            // The central panel starts with 2 outputs. The third argument is passed as given.
            m_fireType1SettingsPanel.setControlsData(settings.FS5200CentralSettings, 2, -1);
            m_fireType1SettingsPanel.TempSettings = settings;
            m_allLinesPanel = new FS5200AllLinesPanel();
            m_allLinesPanel.Dock = DockStyle.Fill;
            // The lines panel starts with 32 line tabs, which is four bytes of eight bits as read
            // by checkDisabledLines and checkLinesInTest.
            m_allLinesPanel.setControlsData(settings.AllFS5200LineSettings, 32, settings);
            ResumeLayout(false);
            // An FS5100Comm gets an FS5200CommandBulder as its Builder. The serial fields below
            // are converted from the application-wide port settings by SerialManager.
            m_communicator = new FS5100Comm();
            m_communicator.Builder = new FS5200CommandBulder();
            m_communicator.port = SerialManager.PortNameToInt(ApplicationManager.serSet.SerialPortName);
            m_communicator.baud = SerialManager.BaudToInt(ApplicationManager.serSet.Baud);
            m_communicator.parity = SerialManager.ParityAppToParity(ApplicationManager.serSet.Parity);
            m_communicator.stopBits = SerialManager.StopBitsToStopbits(ApplicationManager.serSet.Bits);
            // The subscriptions need m_communicator, so they come after it is created.
            attachHandlers();
        }

        /// <summary>
        /// Listener for "ComPortChanged". It copies the application-wide serial settings into the
        /// communicator using the same conversions as initClass.
        /// </summary>
        private void ComPortSettingsChanged(object sender, EventArgs args)
        {
            m_communicator.port = SerialManager.PortNameToInt(ApplicationManager.serSet.SerialPortName);
            m_communicator.baud = SerialManager.BaudToInt(ApplicationManager.serSet.Baud);
            m_communicator.parity = SerialManager.ParityAppToParity(ApplicationManager.serSet.Parity);
            m_communicator.stopBits = SerialManager.StopBitsToStopbits(ApplicationManager.serSet.Bits);
        }

        /// <summary>
        /// Subscribes to two application events and to each communicator event this panel handles.
        /// Each subscription has a matching removal in detachHandlers, so a new one added here
        /// needs a matching line there.
        /// </summary>
        private void attachHandlers()
        {
            EventManager.addListener("ComPortChanged", ComPortSettingsChanged);
            // "WORKING" carries a bool that switches both settings panels between read-only and
            // editable (see CommunicatorWorking).
            EventManager.addListener<bool>("WORKING", CommunicatorWorking);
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
            m_communicator.onStringData += new FS5100Comm.StringEventHandler(m_communicator_onStringData);
            m_communicator.onTelephoneData += new FS5100Comm.TelephoneEventHandler(m_communicator_onTelephoneData);
        }

        /// <summary>
        /// Removing freshly created delegates works because delegates compare equal when they share
        /// the same target and method.
        /// </summary>
        private void detachHandlers()
        {
            EventManager.removeListener("ComPortChanged", ComPortSettingsChanged);
            EventManager.removeListener<bool>("WORKING", CommunicatorWorking);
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
            m_communicator.onStringData -= new FS5100Comm.StringEventHandler(m_communicator_onStringData);
            m_communicator.onTelephoneData -= new FS5100Comm.TelephoneEventHandler(m_communicator_onTelephoneData);
        }

        /// <summary>
        /// Handler for "WORKING", which may be raised off the UI thread. It forwards the flag to
        /// SetReadonly on the UI thread.
        /// </summary>
        private void CommunicatorWorking(object sender, bool args)
        {
            bool readOnly = args;
            // From another thread, the call is marshalled with Invoke, which waits for the UI
            // thread. The early return keeps SetReadonly from running a second time.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetReadonly), readOnly);
                return;
            }
            SetReadonly(readOnly);
        }

        /// <summary>
        /// Locks or unlocks editing in both settings panels together.
        /// </summary>
        private void SetReadonly(bool readOnly)
        {
            m_fireType1SettingsPanel.SetReadonly(readOnly);
            m_allLinesPanel.SetReadonly(readOnly);
        }

        /// <summary>
        /// Closes the panel after an optional confirmation. It returns false when the user cancels,
        /// leaving the connection and all flags unchanged, and returns true after the host has
        /// closed the panel.
        /// </summary>
        public bool stopAndClose()
        {
            // Confirmation is asked only while remote control is active or a port is open.
            if (m_communicator.isInRemoteControl || m_communicator.ComPortOpened)
            {
                DialogResult answer = MessageBox.Show(this, Resources.getString("close.connection.message"),
                    Resources.getString("close.connection.caption"), MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning);
                if (answer != DialogResult.OK)
                {
                    return false;
                }
            }
            // Remote control is ended before listening stops; the reverse order would close the
            // port first.
            if (m_communicator.isInRemoteControl)
            {
                m_communicator.StopRemoteControl();
            }
            if (m_communicator.ComPortOpened)
            {
                m_communicator.StopListen();
            }

            // With the three flags cleared, a later connect must pass the handshake again before
            // enableControls unlocks any commands.
            m_commonExecuted = false;
            m_ready = false;
            m_modulesExecuted = false;
            listView1.Items.Clear();
            // The host form closes the panel, so m_mainForm must be set here.
            m_mainForm.closeCurrentPanel();
            return true;
        }

        /// <summary>
        /// Collects the on-screen values into a new FS5200Settings, adds the stored counts and runs
        /// MIRINIA5200Validator. It returns the settings only if they pass; each write handler
        /// calls it and stops on null.
        /// </summary>
        public FS5200Settings getControlsData()
        {
            FS5200Settings settings = new FS5200Settings();
            try
            {
                settings.FS5200CentralSettings = m_fireType1SettingsPanel.getControlsData();
                // Reading the panels can throw on bad input. Such exceptions are caught below and
                // reported as an input error.
                settings.AllLineSettings = m_allLinesPanel.getControlsData();
                // The counts come from the fields, not from the panels, so they are the values of
                // the last loaded settings.
                settings.NumberOfLines = m_numberOfLines;
                settings.NumberOfOutputs = m_numberOfOutputs;
                settings.NumberOfRelays = m_numberOfRelays;
                MIRINIA5200Validator validator = new MIRINIA5200Validator();
                if (!validator.validate(settings))
                {
                    // A validation failure returns null, and this method shows no message for it.
                    return null;
                }
                return settings;
            }
            catch (Exception)
            {
                MessageBox.Show(this, Resources.getString("error.input.message"),
                    Resources.getString("error.input.caption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        /// <summary>
        /// Loads settings into the panel. The stored counts are replaced first, then both panels
        /// are filled with sizes taken from the settings, and the central panel keeps the whole
        /// object as TempSettings.
        /// </summary>
        public void setControlsData(FS5200Settings settings)
        {
            m_numberOfLines = settings.NumberOfLines;
            m_numberOfOutputs = settings.NumberOfOutputs;
            m_numberOfRelays = settings.NumberOfRelays;
            // The central panel is sized by the output count and the lines panel by the line
            // count.
            m_fireType1SettingsPanel.setControlsData(settings.FS5200CentralSettings, settings.NumberOfOutputs, -1);
            m_allLinesPanel.setControlsData(settings.AllFS5200LineSettings, settings.NumberOfLines, settings);
            m_fireType1SettingsPanel.TempSettings = settings;
        }

        void m_communicator_OnData(object sender, FS5100Comm.DataEventArgs args)
        {

        }

        /// <summary>
        /// Sends the common command. Its result comes back as a WRITE_COMMON_COMMAND status, which
        /// addCommandStatus handles.
        /// </summary>
        private void executeCommonCommand()
        {
            m_communicator.CommonCommand();
        }


        /// <summary>
        /// Raised with the controlled-output byte, which is passed to enableOutputs on the UI
        /// thread.
        /// </summary>
        void m_communicator_onControlledOutputsData(object sender, FS5100Comm.ControlledOutputsEventArgs args)
        {
            UICallbackOutputsData d = enableOutputs;
            Invoke(d, args.ControlledOutputData);
        }

        /// <summary>
        /// Hands the raw byte to the enabled-outputs control of the central panel.
        /// </summary>
        private void enableOutputs(byte check)
        {
            m_fireType1SettingsPanel.EnabledControlledOutputs.setControlsData(check);
        }

        /// <summary>
        /// The four central values are copied out of the event before marshalling, so only plain
        /// values cross to the UI thread.
        /// </summary>
        void m_communicator_onCentralData(object sender, FS5100Comm.CentralEventArgs args)
        {
            FS5200CentralSettings settings = args.CentralData as FS5200CentralSettings;
            int recInt = settings.RecognitionTime;
            int baudRate = settings.BaudRate;
            bool modemEnabled = settings.ModemEnabled;
            byte language = settings.Language;
            UICallbackCentralData d = onCentralData;
            Invoke(d, recInt, baudRate, modemEnabled, language);
        }

        /// <summary>
        /// Updates only these four fields of the central panel; the other central controls keep
        /// their values.
        /// </summary>
        private void onCentralData(int recognitionTime, int baudRate, bool modemEnabled, byte language)
        {
            m_fireType1SettingsPanel.RecognitionTimeBox.Text = recognitionTime.ToString();
            m_fireType1SettingsPanel.setBaudCombo(baudRate);
            m_fireType1SettingsPanel.ModemCheck.Checked = modemEnabled;
            m_fireType1SettingsPanel.setLanguageRadio(language);
        }

        /// <summary>
        /// Checks the current settings, copies in the archive bytes read from the unit, and
        /// serializes the result to an XML file the user picks. Cancelling the dialog writes
        /// nothing.
        /// </summary>
        private void saveSettings()
        {
            // A local dialog is created here and disposed in finally. The designer field with the
            // same name is not used by this method.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            try
            {
                saveFileDialog1.InitialDirectory = Configuration.getFS5200DefaultPathName();
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";

                // Validation runs before the dialog opens, so invalid input stops the save without
                // asking for a file.
                FS5200Settings settings = getControlsData();
                if (settings == null)
                {
                    return;
                }
                // The archive list is replaced with the one filled by setArchive, so the file
                // holds the last archive collected from the unit. That list is cleared whenever a
                // read or delete of the archive starts.
                settings.FS5200CentralSettings.Archive = archive.FS5200CentralSettings.Archive;

                DialogResult res = saveFileDialog1.ShowDialog();
                if (res == DialogResult.OK)
                {
                    String filePath = saveFileDialog1.FileName;
                    FS5200Serializer.serializeData(filePath, settings);
                }
            }
            catch (Exception exception)
            {
                // Any failure in this block, whether in validation or serialization, shows the
                // same generic message.
                MessageBox.Show("Error saving file");
            }
            finally
            {
                saveFileDialog1.Dispose();
            }
        }

        /// <summary>
        /// Reads settings from an XML file and loads them after comparing their line and output
        /// counts with the panel. A mismatch needs the user's confirmation.
        /// </summary>
        private void loadFromFile()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            try
            {
                openFileDialog1.InitialDirectory = Configuration.getFS5200DefaultPathName();
                openFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                DialogResult res = openFileDialog1.ShowDialog();
                if (res == DialogResult.OK)
                {
                    String filePath = openFileDialog1.FileName;
                    FS5200Settings settings = FS5200Serializer.readSerialSettings(filePath);
                    // The current counts are taken from the on-screen controls, not from the
                    // stored fields.
                    int outputs = m_fireType1SettingsPanel.EnabledControlledOutputs.getNumberOfEnabledOutputs();
                    int lines = m_allLinesPanel.getNumberOfLines();
                    // Relays appear only in the message; a difference in relays alone does not
                    // trigger the warning.
                    int relays = m_numberOfRelays;

                    // Example: the panel shows 8 lines and 2 outputs and the file has 16 lines and
                    // 2 outputs, so the warning appears. Choosing OK loads the file, and its
                    // counts replace the stored ones.
                    if (outputs != settings.NumberOfOutputs || lines != settings.NumberOfLines)
                    {

                        string strMessage = Resources.getString("settings.not.correspond.message");
                        // The format arguments are the file's lines, outputs and relays, followed
                        // by the current lines, outputs and relays.
                        string message = string.Format(strMessage,
                                            settings.NumberOfLines, settings.NumberOfOutputs, settings.NumberOfRelays, lines, outputs, relays);
                        DialogResult orRes = MessageBox.Show(this, message,
                                                              Resources.getString("fire.not.correspond.caption"),
                                                              MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        // Cancel leaves the current settings as they are.
                        if (orRes != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    setControlsData(settings);
                }
            }
            catch (Exception ex)
            {
                // Failures in reading, parsing or loading all end in the same file-error message.
                // If setControlsData throws after some fields were set, those changes stay.
                MessageBox.Show(this, Resources.getString("file.error.message"), Resources.getString("file.error.caption"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                openFileDialog1.Dispose();
            }
        }

        /// <summary>
        /// Implements IChangeLanguage. It refreshes each caption this control owns from the
        /// resources, then asks both settings panels to do the same.
        /// </summary>
        public void changeLanguage()
        {
            toolStripLoad.Text = Res.OpenConfiguration;
            toolStripSave.Text = Resources.getString("main.panel.tool.button.save");
            toolStripRead.Text = Resources.getString("main.panel.tool.button.read");
            toolStripConnect.Text = Resources.getString("main.panel.tool.button.connect");
            toolStripDisconnect.Text = Resources.getString("main.panel.tool.button.disconnect");
            toolStripWrite.Text = Resources.getString("main.panel.tool.button.write");
            toolStripRemoteEnd.Text = Resources.getString("main.panel.tool.button.stop.remote");
            toolStripRemote.Text = Resources.getString("main.panel.tool.button.remote");
            toolStripClose.Text = Resources.getString("tool.button.close");

            // readLineToolStripMenuItem is assigned again further down, and that later value is
            // the one shown.
            readLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.line");
            readControlledOutputsToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.denied.outputs");
            readCentralSettingsToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.central");
            readAllToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.all");
            readAddonModulesToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.add.ons");
            readClockToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.clock");
            startAlarmToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.start.alarm");
            stopAlarmToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.stop.alarm");
            readFireCountToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.fire.counter");
            readLinesInTestToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.testlines");
            readDisabledLinesToolStripMenuItem.Text = Resources.getString("main.panel.menu.read.disablelines");
            sendLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.send.line");
            denyWriteLineToolStripMenuItem1.Text = Resources.getString("main.panel.menu.write.deny.line");
            allowWriteLineToolStripMenuItem1.Text = Resources.getString("main.panel.menu.write.allow.line");
            nullWriteLineToolStripMenuItem1.Text = Resources.getString("main.panel.menu.write.null.line");
            commonCommandToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.common.command");
            sendCentralSettingsToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.central.settings");
            sendAllLinesToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.all.lines");
            allowCoWriteToolStripMenuItem1.Text = Resources.getString("main.panel.menu.write.allow.output");
            denyCoWriteToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.deny.output");
            sendAllToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.send.all");
            setDateTimeToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.clock");
            // These two captions, like the load button and the two archive items, come from the
            // Res class instead of Resources.getString.
            readLinesItem.Text = Res.ReadAllLines;
            sendAllLinesItem.Text = Res.WriteAllLines;

            readLineToolStripMenuItem.Text = Resources.getString("choose.item.text");
            choosetextToolStripMenuItem.Text = Resources.getString("choose.item.text");
            chooseTelToolStripMenuItem1.Text = Resources.getString("choose.item.text");
            readAllLinesToolStripMenuItem.Text = Resources.getString("all.item.text");
            alltextToolStripMenuItem.Text = Resources.getString("all.item.text");
            allTelephonesToolStripMenuItem1.Text = Resources.getString("all.item.text");
            chooseTextWriteToolStripMenuItem.Text = Resources.getString("choose.item.text");
            chooseTelWriteToolStripMenuItem.Text = Resources.getString("choose.item.text");
            allTelWriteToolStripMenuItem.Text = Resources.getString("all.item.text");
            allTextWriteToolStripMenuItem.Text = Resources.getString("all.item.text");
            linesToolStripMenuItem1.Text = Resources.getString("write.lines.item.text");
            denyAllowWriteLineToolStripMenuItem.Text = Resources.getString("deny.allow.lines.item.text");
            sendTextMessageToolStripMenuItem.Text = Resources.getString("send.text.item.text");
            sendTelephonesToolStripMenuItem.Text = Resources.getString("send.tel.item.text");
            readTextToolStripMenuItem.Text = Resources.getString("read.text.item.text");
            readTelephonesToolStripMenuItem.Text = Resources.getString("read.tel.item.text");
            readIDToolStripMenuItem.Text = Resources.getString("read.id.item.text");
            linesToolStripMenuItem.Text = Resources.getString("write.lines.item.text");
            controlledOutputsToolStripMenuItem.Text = Resources.getString("send.co.item.text");
            controlledOutputsToolStripMenuItem1.Text = Resources.getString("send.co.item.text");
            allowLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.allow.line");
            denyLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.deny.line");
            nullLineToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.null.line");
            denyAllowLinesToolStripMenuItem.Text = Resources.getString("deny.allow.lines.item.text");
            allowDenyCoToolStripMenuItem.Text = Resources.getString("send.allow.deny.co.item.text");
            allowCoToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.allow.output");
            denyCoToolStripMenuItem.Text = Resources.getString("main.panel.menu.write.deny.output");
            allowDenyControlledOutputToolStripMenuItem.Text = Resources.getString("send.allow.deny.co.item.text");
            setIDToolStripMenuItem.Text = Resources.getString("send.id.text");
            button1.Text = Resources.getString("clear.button");
            m_columnCommand.Text = Resources.getString("list.command.text");
            m_columnStatus.Text = Resources.getString("list.status.text");
            readArchiveToolStripMenuItem.Text = Res.ArchiveRead;
            deleteArchiveToolStripMenuItem.Text = Res.ArchiveDelete;

            // The child panels translate their own controls.
            m_fireType1SettingsPanel.changeLanguage();
            m_allLinesPanel.changeLanguage();
        }

        /// <summary>
        /// Sets the enabled state of the connection, read, write and remote buttons and of the
        /// archive-read item from the port state, remote mode and the three handshake flags. Call
        /// it on the UI thread after any of these changes.
        /// </summary>
        public void enableControls()
        {
            // Using & on bools gives the same result as &&; all three flags must be true.
            bool commandsExecuted = m_commonExecuted & m_modulesExecuted & m_ready;
            bool portOpened = m_communicator.ComPortOpened;
            bool remote = m_communicator.isInRemoteControl;
            // Example: with the port open, all flags true and no remote control, Disconnect, Read,
            // Remote and Read Archive are enabled, while Connect, Write and Remote End are
            // disabled. Entering remote control enables Write and Remote End and disables Remote
            // and Read Archive.
            toolStripConnect.Enabled = !portOpened;
            toolStripDisconnect.Enabled = portOpened;
            toolStripRead.Enabled = portOpened & commandsExecuted;
            toolStripWrite.Enabled = portOpened & remote & commandsExecuted;
            toolStripRemote.Enabled = portOpened & !remote & commandsExecuted;
            toolStripRemoteEnd.Enabled = portOpened & remote & commandsExecuted;
            readArchiveToolStripMenuItem.Enabled = portOpened & !remote & commandsExecuted;
        }

        /// <summary>
        /// The communicator reports port state changes, and the toolbar is refreshed on the UI
        /// thread.
        /// </summary>
        void m_communicator_OnComPortStateChanged(object sender, FS5100Comm.ComPortStateChangedEventArgs args)
        {
            // ReSharper disable InconsistentNaming
            Invoke((MethodInvoker) enableControls);
            // ReSharper restore InconsistentNaming
        }

        /// <summary>
        /// Carries the unit's line, output and relay counts from the add-ons read. onAddonsData
        /// checks them on the UI thread.
        /// </summary>
        void m_communicator_onAddOnsData(object sender, FS5100Comm.AddOnsEventArgs args)
        {
            int lines = args.NumberOfLines;
            int outputs = args.NumberOfOutputs;
            int relays = args.NumberOfRelays;

            UICallbackAddons d = onAddonsData;
            Invoke(d, lines, outputs, relays);
        }

        /// <summary>
        /// Entering or leaving remote control changes which toolbar buttons are allowed, so the
        /// toolbar is refreshed on the UI thread.
        /// </summary>
        void m_communicator_OnRemoteControlChanged(object sender, FS5100Comm.RemoteControlChangedEventArgs args)
        {
            // ReSharper disable InconsistentNaming
            Invoke((MethodInvoker) enableControls);
            // ReSharper restore InconsistentNaming
        }

        /// <summary>
        /// Adds one row to the command log, selects it and scrolls it into view so the latest
        /// result is visible.
        /// </summary>
        private void addListViewItem(string command, string status)
        {
            ListViewItem item = new ListViewItem(command);
            item.SubItems.Add(status);
            listView1.Items.Add(item);
            item.Selected = true;
            item.EnsureVisible();
        }

        /// <summary>
        /// Logs one command result. For the two handshake commands it also updates the flags that
        /// gate the toolbar. It runs on the UI thread through onCommandStatusData.
        /// </summary>
        private void addCommandStatus(int command, CommandStatus status, int? num)
        {
            string commandName = String.Empty;
            // The optional number is appended after a space. For example, a READ_LINE status with
            // num 5 is logged as the read-line caption followed by " 5", and a null num adds
            // nothing.
            string number = (num == null) ? String.Empty : (" " + num.Value);

            // A command with no matching case keeps an empty name, so its row shows only the
            // number, if there is one.
            switch (command)
            {
                case (int)Commands.FS5200Command.READ_LINE:
                    commandName = Resources.getString("main.panel.menu.read.line");
                    break;
                // The add-ons read is part of the connect handshake. Its status sets or clears
                // m_modulesExecuted and refreshes the toolbar.
                case (int)Commands.FS5200Command.READ_ADDONS:

                    commandName = Resources.getString("main.panel.menu.read.add.ons");
                    if (status == CommandStatus.Executed)
                    {
                        m_modulesExecuted = true;
                        enableControls();
                    }
                    else
                    {
                        m_modulesExecuted = false;
                        enableControls();
                    }

                    break;
                case (int)Commands.FS5200Command.NULL_LINE:
                    commandName = Resources.getString("main.panel.menu.write.null.line");
                    break;
                case (int)Commands.FS5200Command.STOP_ALARM:
                    commandName = Resources.getString("main.panel.menu.write.stop.alarm");
                    break;
                case (int)Commands.FS5200Command.START_ALARM:
                    commandName = Resources.getString("main.panel.menu.write.start.alarm");
                    break;
                case (int)Commands.FS5200Command.ALLOW_LINE:
                    commandName = Resources.getString("main.panel.menu.write.allow.line");
                    break;
                case (int)Commands.FS5200Command.DENY_LINE:
                    commandName = Resources.getString("main.panel.menu.write.deny.line");
                    break;
                case (int)Commands.FS5200Command.ALLOW_OUTPUT:
                    commandName = Resources.getString("main.panel.menu.write.allow.output");
                    break;
                case (int)Commands.FS5200Command.DENY_OUTPUT:
                    commandName = Resources.getString("main.panel.menu.write.deny.output");
                    break;
                case (int)Commands.FS5200Command.REMOTE:
                    commandName = Resources.getString("main.panel.tool.button.remote");
                    break;
                case (int)Commands.FS5200Command.SEND_LINE:
                    commandName = Resources.getString("main.panel.menu.write.send.line");
                    break;
                case (int)Commands.FS5200Command.SEND_TEXT_MESSAGE:
                    commandName = Resources.getString("send.text.item.text");
                    break;
                case (int)Commands.FS5200Command.SEND_TEL:
                    commandName = Resources.getString("send.tel.item.text");
                    break;
                case (int)Commands.FS5200Command.SEND_CENTRAL_SETTINGS:
                    commandName = Resources.getString("main.panel.menu.write.central.settings");
                    break;
                case (int)Commands.FS5200Command.READ_ARCHIVE:
                    commandName = Resources.getString("main.panel.menu.read.archive");
                    break;
                case (int)Commands.FS5200Command.READ_FIRE_COUNT:
                    commandName = Resources.getString("main.panel.menu.read.fire.counter");
                    break;
                case (int)Commands.FS5200Command.DELETE_ARCHIVE:
                    commandName = Resources.getString("main.panel.menu.delete.archive");
                    break;
                case (int)Commands.FS5200Command.READ_CLOCK:
                    commandName = Resources.getString("main.panel.menu.read.clock");
                    break;
                case (int)Commands.FS5200Command.WRITE_CLOCK:
                    commandName = Resources.getString("main.panel.menu.write.clock");
                    break;
                case (int)Commands.FS5200Command.WRITE_CLOCK_CONST:
                    commandName = Resources.getString("main.panel.menu.write.clock.const");
                    break;
                case (int)Commands.FS5200Command.READ_CENTRAL_SETTINGS:
                    commandName = Resources.getString("main.panel.menu.read.central");
                    break;
                case (int)Commands.FS5200Command.READ_TESTLINES:
                    commandName = Resources.getString("main.panel.menu.read.testlines");
                    break;
                case (int)Commands.FS5200Command.READ_DISABLED_LINES:
                    commandName = Resources.getString("main.panel.menu.read.disablelines");
                    break;
                case (int)Commands.FS5200Command.READ_ALL_CO:
                    commandName = Resources.getString("main.panel.menu.read.denied.outputs");
                    break;
                case (int)Commands.FS5200Command.READ_ALL_LINES:
                    commandName = Resources.getString("main.panel.menu.read.lines.fire1");
                    break;
                case (int)Commands.FS5200Command.READ_ALL_LINES_2:
                    commandName = Resources.getString("main.panel.menu.read.lines.fire2");
                    break;
                case (int)Commands.FS5200Command.READ_FAULTS:
                    commandName = Resources.getString("main.panel.menu.read.faults");
                    break;
                case (int)Commands.FS5200Command.READ_LINES_STATUS:
                    commandName = Resources.getString("main.panel.menu.read.lines.stat");
                    break;
                case (int)Commands.FS5200Command.READ_CO_STATUS:
                    commandName = Resources.getString("main.panel.menu.read.output.stat");
                    break;
                case (int)Commands.FS5200Command.READ_SEQ_LINES_STATUS:
                    commandName = Resources.getString("main.panel.menu.read.seq.lines");
                    break;
                case (int)Commands.FS5200Command.READ_TEXT:
                    commandName = Resources.getString("main.panel.menu.read.text");
                    break;
                case (int)Commands.FS5200Command.READ_TEL:
                    commandName = Resources.getString("main.panel.menu.read.telephone");
                    break;
                case (int)Commands.FS5200Command.WRITE_DEFAULT_SETTINGS:
                    commandName = Resources.getString("main.panel.menu.write.sys.def");
                    break;
                // The common command is the other part of the handshake. If it fails, the
                // connection is torn down: flags are cleared, listening stops, the toolbar is
                // refreshed and a connect error is shown.
                case (int)Commands.FS5200Command.WRITE_COMMON_COMMAND:
                    commandName = Resources.getString("main.panel.menu.write.common.command");
                    if (status == CommandStatus.Executed)
                    {
                        m_commonExecuted = true;
                        enableControls();
                    }
                    else
                    {
                        m_commonExecuted = false;
                        m_ready = false;
                        if (m_communicator.ComPortOpened)
                        {
                            m_communicator.StopListen();
                        }
                        enableControls();
                        // This message box is shown inside the Invoke call. The thread that raised
                        // the status waits until the box is closed, and the log row is added only
                        // after that.
                        MessageBox.Show(this, Res.ErrorConnectMessage, Res.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case (int)Commands.FS5200Command.READ_ID_NUMBER:
                    commandName = Resources.getString("main.panel.menu.write.id.command");
                    break;
                default:
                    break;
            }
            string strStatus = String.Empty;
            // Any status other than Executed is logged with the time-out caption.
            if (status == CommandStatus.Executed)
            {
                strStatus = Resources.getString("executed");
            }
            else
            {
                strStatus = Resources.getString("time.out");
            }
            addListViewItem(commandName + number, strStatus);
        }

        /// <summary>
        /// Copies the command id, status and optional number out of the event and runs
        /// addCommandStatus on the UI thread.
        /// </summary>
        void m_communicator_onCommandStatusData(object sender, FS5100Comm.CommandStatusEventArgs args)
        {
            int command = args.Command;
            CommandStatus status = args.Status;
            int? num = args.Num;
            UICallbackCommandStatus d = addCommandStatus;
            Invoke(d, command, status, num);
        }

        /// <summary>
        /// Compares the unit's counts with those of the loaded settings. On a match it only sets
        /// m_ready and leaves the toolbar refresh to the next enableControls call, such as the one
        /// made for the add-ons status. On any difference it clears m_ready, stops listening and
        /// shows the unit's counts.
        /// </summary>
        private void onAddonsData(int lines, int outputs, int relays)
        {
            // Example: with 16 lines, 2 outputs and 1 relay loaded, a unit reporting 16, 2 and 1
            // is ready, while one reporting 8 lines ends the connection. The stored counts stay
            // zero until setControlsData is called, so before that only a unit reporting all zeros
            // matches.
            if (m_numberOfLines == lines && m_numberOfOutputs == outputs && m_numberOfRelays == relays)
            {
                m_ready = true;
                return;
            }
            m_ready = false;
            enableControls();
            if (m_communicator.ComPortOpened)
            {
                m_communicator.StopListen();
            }
            string strMessage = Resources.getString("fire.not.correspond.message");
            string message = string.Format(strMessage,
                                               lines.ToString(), outputs.ToString(), relays.ToString());
            MessageBox.Show(this, message, Resources.getString("fire.not.correspond.caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Applies one line's settings to its tab in the lines panel.
        /// </summary>
        private void onLineData(FS5200LineSettings line)
        {
            m_allLinesPanel.setControlsLineData(line);
        }

        /// <summary>
        /// Each line read from the unit is passed to the UI thread. The cast expects the line data
        /// to be FS5200LineSettings.
        /// </summary>
        void m_communicator_onLineData(object sender, FS5100Comm.LineEventArgs args)
        {
            FS5200LineSettings line = args.LineData as FS5200LineSettings;
            UICallbackLine d = onLineData;
            Invoke(d, line);
        }

        /// <summary>
        /// Carries the unit's clock and time constant, which changeDateTime displays.
        /// </summary>
        void m_communicator_onDateTimeData(object sender, FS5100Comm.DateTimeEventArgs args)
        {
            DateTime dateTime = args.DateTimeData;
            int constant = args.TimeConstant;
            UIDateTimeChange d = changeDateTime;
            Invoke(d, dateTime, constant);
        }

        /// <summary>
        /// The same DateTime feeds both pickers, which show its date part and its time part. The
        /// constant goes to the spinner unchanged.
        /// </summary>
        private void changeDateTime(DateTime dateTime, int constant)
        {

            m_fireType1SettingsPanel.TimePicker.Value = dateTime;
            m_fireType1SettingsPanel.DatePicker.Value = dateTime;
            // NumericUpDown throws ArgumentOutOfRangeException when the value is outside its
            // Minimum..Maximum range.
            m_fireType1SettingsPanel.ConstUpDown.Value = constant;
        }

        /// <summary>
        /// The fire counter is turned into text before marshalling and written to the counter box.
        /// </summary>
        void m_communicator_onCounterData(object sender, FS5100Comm.CounterEventArgs args)
        {
            int counter = args.Counter;
            UICounter d = changeCounter;
            Invoke(d, counter.ToString());
        }

        private void changeCounter(string counter)
        {
            m_fireType1SettingsPanel.CounterBox.Text = counter;
        }

        /// <summary>
        /// Dispatches byte replies by command. The two line bitmap reads use the first four bytes,
        /// the archive read passes the whole array to setArchive, and other commands are ignored.
        /// </summary>
        void m_communicator_onByteData(object sender, FS5100Comm.ByteEventArgs args)
        {
            byte[] data = args.Bytes;
            // The four-byte copy runs for each command, so each byte reply must hold at least four
            // bytes or the indexing throws before dispatch.
            byte[] bytes = new byte[4] { args.Bytes[0], args.Bytes[1], args.Bytes[2], args.Bytes[3] };
            if (args.Command == (int)Commands.FS5200Command.READ_DISABLED_LINES)
            {
                UIDisabledLineCheck d = checkDisabledLines;
                Invoke(d, bytes);
            }
            else if (args.Command == (int)Commands.FS5200Command.READ_TESTLINES)
            {
                UIDisabledLineCheck d = checkLinesInTest;
                Invoke(d, bytes);
            }
            else if (args.Command == (int)Commands.FS5200Command.READ_ARCHIVE)
            {
                Action<byte[]> d = setArchive;
                Invoke(d, data);
            }
        }

        /// <summary>
        /// Carries one line's text message and its line number.
        /// </summary>
        void m_communicator_onStringData(object sender, FS5100Comm.StringEventArgs args)
        {
            string message = args.Message;
            int lineNumber = args.LineNumber;
            UIWriteTextMessage d = writeTextMessage;
            Invoke(d, message, lineNumber);
        }

        private void writeTextMessage(string message, int lineNumber)
        {
            FS5200LineSettingsPanel linePanel = m_allLinesPanel.TabLines.TabPages[lineNumber - 1].Controls[0] as FS5200LineSettingsPanel;
            linePanel.TextMessageBox.Text = message;
        }

        /// <summary>
        /// Sets each line tab's Disabled box from a 32-bit mask spread over four bytes: tab i reads
        /// byte i / 8, bit i % 8.
        /// </summary>
        private void checkDisabledLines(byte[] b)
        {
            for (int i = 0; i < m_allLinesPanel.TabLines.TabPages.Count; i++)
            {
                FS5200LineSettingsPanel linePanel = m_allLinesPanel.TabLines.TabPages[i].Controls[0] as FS5200LineSettingsPanel;
                // Example: tab 10 falls in the second range, so it reads b[1], and
                // isBitChecked(10, b[1]) tests mask 4. A b[1] of 0x04 checks the box and 0x00
                // clears it. Tabs from 32 on match no branch and keep their state.
                if (i < 8)
                {
                    if (isBitChecked(i, b[0]))
                    {
                        linePanel.DisabledCheck.Checked = true;
                    }
                    else
                    {
                        linePanel.DisabledCheck.Checked = false;
                    }
                }
                else if (i < 16)
                {
                    if (isBitChecked(i, b[1]))
                    {
                        linePanel.DisabledCheck.Checked = true;
                    }
                    else
                    {
                        linePanel.DisabledCheck.Checked = false;
                    }
                }
                else if (i < 24)
                {
                    if (isBitChecked(i, b[2]))
                    {
                        linePanel.DisabledCheck.Checked = true;
                    }
                    else
                    {
                        linePanel.DisabledCheck.Checked = false;
                    }
                }
                else if (i < 32)
                {
                    if (isBitChecked(i, b[3]))
                    {
                        linePanel.DisabledCheck.Checked = true;
                    }
                    else
                    {
                        linePanel.DisabledCheck.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same tab-to-bit mapping as checkDisabledLines, applied to each tab's Test box.
        /// </summary>
        private void checkLinesInTest(byte[] b)
        {
            for (int i = 0; i < m_allLinesPanel.TabLines.TabPages.Count; i++)
            {
                FS5200LineSettingsPanel linePanel = m_allLinesPanel.TabLines.TabPages[i].Controls[0] as FS5200LineSettingsPanel;
                if (i < 8)
                {
                    if (isBitChecked(i, b[0]))
                    {
                        linePanel.TestCheck.Checked = true;
                    }
                    else
                    {
                        linePanel.TestCheck.Checked = false;
                    }
                }
                else if (i < 16)
                {
                    if (isBitChecked(i, b[1]))
                    {
                        linePanel.TestCheck.Checked = true;
                    }
                    else
                    {
                        linePanel.TestCheck.Checked = false;
                    }
                }
                else if (i < 24)
                {
                    if (isBitChecked(i, b[2]))
                    {
                        linePanel.TestCheck.Checked = true;
                    }
                    else
                    {
                        linePanel.TestCheck.Checked = false;
                    }
                }
                else if (i < 32)
                {
                    if (isBitChecked(i, b[3]))
                    {
                        linePanel.TestCheck.Checked = true;
                    }
                    else
                    {
                        linePanel.TestCheck.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Tests bit index % 8 of b, so indexes 0, 8, 16 and 24 all test the lowest bit; for
        /// example, index 13 tests mask 32. Indexes outside 0..31 return false.
        /// </summary>
        private bool isBitChecked(int index, byte b)
        {
            switch (index)
            {
                case 0:
                    return (b & 1) > 0;
                case 1:
                    return (b & 2) > 0;
                case 2:
                    return (b & 4) > 0;
                case 3:
                    return (b & 8) > 0;
                case 4:
                    return (b & 16) > 0;
                case 5:
                    return (b & 32) > 0;
                case 6:
                    return (b & 64) > 0;
                case 7:
                    return (b & 128) > 0;
                case 8:
                    return (b & 1) > 0;
                case 9:
                    return (b & 2) > 0;
                case 10:
                    return (b & 4) > 0;
                case 11:
                    return (b & 8) > 0;
                case 12:
                    return (b & 16) > 0;
                case 13:
                    return (b & 32) > 0;
                case 14:
                    return (b & 64) > 0;
                case 15:
                    return (b & 128) > 0;
                case 16:
                    return (b & 1) > 0;
                case 17:
                    return (b & 2) > 0;
                case 18:
                    return (b & 4) > 0;
                case 19:
                    return (b & 8) > 0;
                case 20:
                    return (b & 16) > 0;
                case 21:
                    return (b & 32) > 0;
                case 22:
                    return (b & 64) > 0;
                case 23:
                    return (b & 128) > 0;
                case 24:
                    return (b & 1) > 0;
                case 25:
                    return (b & 2) > 0;
                case 26:
                    return (b & 4) > 0;
                case 27:
                    return (b & 8) > 0;
                case 28:
                    return (b & 16) > 0;
                case 29:
                    return (b & 32) > 0;
                case 30:
                    return (b & 64) > 0;
                case 31:
                    return (b & 128) > 0;
            }
            return false;
        }

        /// <summary>
        /// The Clear button empties the command log only.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
        }

        /// <summary>
        /// Carries one telephone entry: the pulse flag, the number text and the slot.
        /// </summary>
        void m_communicator_onTelephoneData(object sender, FS5100Comm.TelephoneEventArgs args)
        {
            bool isPulse = args.isPulse;
            string telephone = args.Telephone;
            int telephoneNumber = args.TelephoneNumber;
            UIWriteTelephoneMessage d = writeTelephoneMessage;
            Invoke(d, isPulse, telephone, telephoneNumber);
        }

        /// <summary>
        /// Slots 1 to 4 fill the matching pulse box and telephone box; any other slot is ignored.
        /// </summary>
        private void writeTelephoneMessage(bool isPulse, string tel, int telNumber)
        {
            switch (telNumber)
            {
                case 1:
                    m_fireType1SettingsPanel.P1.Checked = isPulse;
                    m_fireType1SettingsPanel.Telephone1Box.Text = tel;
                    break;
                case 2:
                    m_fireType1SettingsPanel.P2.Checked = isPulse;
                    m_fireType1SettingsPanel.Telephone2Box.Text = tel;
                    break;
                case 3:
                    m_fireType1SettingsPanel.P3.Checked = isPulse;
                    m_fireType1SettingsPanel.Telephone3Box.Text = tel;
                    break;
                case 4:
                    m_fireType1SettingsPanel.P4.Checked = isPulse;
                    m_fireType1SettingsPanel.Telephone4Box.Text = tel;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shared by the deny/allow line items in both menus. It checks the current settings,
        /// passes them and the line count to the communicator, then writes the enabled state of all
        /// lines.
        /// </summary>
        private void WriteEnabledLines(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            // FSSettings and NumberOfLines are set before the command, so the communicator uses
            // the current values.
            m_communicator.FSSettings = settings;
            m_communicator.NumberOfLines = m_numberOfLines;
            m_communicator.WriteAllEnabledLines();
        }
        #endregion Routines

        #region Handlers
        /// <summary>
        /// The return value is not needed, because a cancelled close leaves everything in place.
        /// </summary>
        private void toolStripClose_Click(object sender, EventArgs e)
        {
            stopAndClose();
        }

        private void toolStripLoad_Click(object sender, EventArgs e)
        {
            loadFromFile();
        }

        private void toolStripSave_Click(object sender, EventArgs e)
        {
            saveSettings();
        }

        /// <summary>
        /// Stops listening without a confirmation prompt.
        /// </summary>
        private void toolStripDisconnect_Click(object sender, EventArgs e)
        {
            m_communicator.StopListen();
            // As in stopAndClose: the next connect verifies the unit again.
            m_commonExecuted = false;
            m_ready = false;
            m_modulesExecuted = false;
        }

        /// <summary>
        /// Opens the port and starts the handshake. If the port cannot be opened, a message is
        /// shown and nothing is sent. Otherwise the common command and the add-ons read are queued,
        /// and their replies set the three flags that enableControls checks.
        /// </summary>
        private void toolStripConnect_Click(object sender, EventArgs e)
        {
            try
            {
                m_communicator.StartListen();
            }
            catch
            {
                MessageBox.Show(Resources.getString("message.cannot.open.port"));
                return;
            }
            executeCommonCommand();
            m_communicator.ReadAddOns();
        }

        /// <summary>
        /// The settings are checked and given to the communicator before remote mode starts, so
        /// invalid input keeps the unit out of remote control.
        /// </summary>
        private void toolStripRemote_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.StartRemoteSettings();
        }

        private void toolStripRemoteEnd_Click(object sender, EventArgs e)
        {
            m_communicator.StopRemoteControl();
        }

        private void startAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.StartAlarm();
        }

        private void stopAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.StopAlarm();
        }

        private void commonCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            executeCommonCommand();
        }

        private void readClockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.ReadClock();
        }

        private void readFireCountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.ReadFireCount();
        }

        /// <summary>
        /// This handler sends no command. The ID comes from the communicator's IDNumber property,
        /// and the log row is marked executed here.
        /// </summary>
        private void readIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_fireType1SettingsPanel.IDNumberBox.Text = m_communicator.IDNumber.ToString();
            string name = Resources.getString("main.panel.menu.read.id");
            string status = Resources.getString("executed");
            addListViewItem(name, status);
        }

        private void readAddonModulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.ReadAddOns();
        }

        /// <summary>
        /// Reads the ID, then queues central settings, controlled outputs, all telephones, the
        /// clock and the fire counter. Each reply updates the central panel through its own event.
        /// </summary>
        private void readCentralSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            readIDToolStripMenuItem_Click(sender, e);
            m_communicator.ReadCentralSettings();
            m_communicator.ReadAllControlledOutputs();
            m_communicator.ReadAllTelephones();
            m_communicator.ReadClock();
            m_communicator.ReadFireCount();
        }

        /// <summary>
        /// Reads the chosen line, the test and disabled bitmaps (which refresh every tab), and that
        /// line's text. The dialog offers m_numberOfLines choices.
        /// </summary>
        private void readLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.ReadLine(line);
                    m_communicator.ReadLinesInTest();
                    m_communicator.ReadDisabledLines();
                    m_communicator.ReadTextLine(line);
                }
            }
        }

        /// <summary>
        /// NumberOfLines is set first so the communicator knows how many lines and texts to read.
        /// </summary>
        private void readAllLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.NumberOfLines = m_numberOfLines;
            m_communicator.ReadAllLine();
            m_communicator.ReadLinesInTest();
            m_communicator.ReadDisabledLines();
            m_communicator.ReadAllTextMessage();

        }

        /// <summary>
        /// Reads the central settings first, then all lines.
        /// </summary>
        private void readAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            readCentralSettingsToolStripMenuItem_Click(sender, e);
            readAllLinesToolStripMenuItem_Click(sender, e);
        }

        private void readLinesInTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.ReadLinesInTest();
        }

        private void readDisabledLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.ReadDisabledLines();
        }

        /// <summary>
        /// Sends the allow command for the chosen line directly, without reading the on-screen
        /// settings.
        /// </summary>
        private void allowLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.AllowLine(line);
                }
            }
        }

        /// <summary>
        /// Sends the deny command for the chosen line directly.
        /// </summary>
        private void denyLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.DenyLine(line);
                }
            }
        }

        private void nullLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.NullLine(line);
                }
            }
        }
        
        /// <summary>
        /// Writes the enabled state of all lines from the current settings.
        /// </summary>
        private void denyAllowLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WriteEnabledLines(sender, e);
        }

        /// <summary>
        /// There are four telephone slots, matching the four that writeTelephoneMessage handles.
        /// </summary>
        private void chooseTelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            const int TEL_COUNT = 4;
            using (SelectCommandForm selectForm = new SelectCommandForm(TEL_COUNT))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.ReadTelephone(line);
                }
            }
        }

        private void allTelephonesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_communicator.ReadAllTelephones();
        }

        /// <summary>
        /// The chosen line's text is read, and NumberOfLines is passed along as for the all-text
        /// read.
        /// </summary>
        private void choosetextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.NumberOfLines = m_numberOfLines;
                    m_communicator.ReadTextLine(line);
                }
            }
        }

        private void alltextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.NumberOfLines = m_numberOfLines;
            m_communicator.ReadAllTextMessage();
        }

        private void readControlledOutputsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_communicator.ReadAllControlledOutputs();
        }

        /// <summary>
        /// Acts on the chosen output directly; the dialog range is the loaded output count.
        /// </summary>
        private void allowCoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfOutputs))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.AllowControlledOutput(line);
                }
            }
        }

        private void denyCoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfOutputs))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.DenyControlledOutput(line);
                }
            }
        }

        /// <summary>
        /// Checks the current settings and writes the allowed or denied state of all controlled
        /// outputs from them.
        /// </summary>
        private void allowDenyControlledOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.WriteAllControlledOutputs();
        }

        /// <summary>
        /// Sends the central settings, the ID, the clock from the pickers and all telephones, in
        /// that order, from one checked settings object.
        /// </summary>
        private void sendCentralSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.CentralSettingsCommand();
            m_communicator.NewIDCommand();
            // The clock is written through the date-time handler, which reads the pickers itself
            // rather than the checked settings.
            setDateTimeToolStripMenuItem_Click(sender, e);
            m_communicator.WriteTelephones();
        }

        /// <summary>
        /// Combines the date picker's date with the time picker's time and encodes the spinner
        /// value before setting the unit's clock.
        /// </summary>
        private void setDateTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime date = m_fireType1SettingsPanel.DatePicker.Value;
            DateTime time = m_fireType1SettingsPanel.TimePicker.Value;
            int constant = 0;
            int value = (int)m_fireType1SettingsPanel.ConstUpDown.Value;
            // Encoding: zero and positive values are offset by 32, and negative values become
            // their magnitude. Examples: 5 gives 37, 0 gives 32, and -5 gives 5.
            if (value >= 0)
            {
                constant = value + 32;
            }
            else
            {
                constant = System.Math.Abs(value);
            }
            // Seconds come from the time picker, and milliseconds are dropped.
            DateTime datetime = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            m_communicator.NewDateTime = datetime;
            m_communicator.TimeConstant = constant;
            m_communicator.SetClock();
        }

        /// <summary>
        /// Sends a new ID taken from the checked settings.
        /// </summary>
        private void setIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.NewIDCommand();
        }

        /// <summary>
        /// Writes each line's text message using the current settings and the loaded line count.
        /// </summary>
        private void allTextWriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.NumberOfLines = m_numberOfLines;
            m_communicator.WriteAllTextMessage();
        }

        /// <summary>
        /// The dialog opens before validation, so invalid input is found only after a line is
        /// chosen, and then nothing is sent.
        /// </summary>
        private void chooseTextWriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    FS5200Settings settings = getControlsData();
                    if (settings == null)
                    {
                        return;
                    }
                    m_communicator.FSSettings = settings;
                    m_communicator.SendTextMessage(line);
                }
            }
        }

        private void allTelWriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.WriteTelephones();
        }

        /// <summary>
        /// Writes one telephone slot from the current settings.
        /// </summary>
        private void chooseTelWriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            const int TELEPHONE_COUNT = 4;
            using (SelectCommandForm selectForm = new SelectCommandForm(TELEPHONE_COUNT))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int telNumber = selectForm.getSelectedLine();
                    FS5200Settings settings = getControlsData();
                    if (settings == null)
                    {
                        return;
                    }
                    m_communicator.FSSettings = settings;
                    m_communicator.WriteTelephone(telNumber);
                }
            }
        }

        /// <summary>
        /// Passes the current settings to the communicator before allowing the chosen output.
        /// </summary>
        private void allowCoWriteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfOutputs))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    FS5200Settings settings = getControlsData();
                    if (settings == null)
                    {
                        return;
                    }
                    m_communicator.FSSettings = settings;
                    m_communicator.AllowControlledOutput(line);
                }
            }
        }

        /// <summary>
        /// Unlike the allow item above, this sends the deny command without reading or passing the
        /// on-screen settings.
        /// </summary>
        private void denyCoWriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfOutputs))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    m_communicator.DenyControlledOutput(line);
                }
            }
        }

        /// <summary>
        /// Does the same as allowDenyControlledOutputToolStripMenuItem_Click.
        /// </summary>
        private void allowDenyCoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.WriteAllControlledOutputs();
        }

        /// <summary>
        /// Writes the chosen line's settings and then its text message.
        /// </summary>
        private void sendLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    FS5200Settings settings = getControlsData();
                    if (settings == null)
                    {
                        return;
                    }
                    m_communicator.FSSettings = settings;
                    m_communicator.WriteLine(line);
                    m_communicator.SendTextMessage(line);
                }
            }
        }

        /// <summary>
        /// Writes all line settings and then all text messages, using the loaded line count.
        /// </summary>
        private void sendAllLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.NumberOfLines = m_numberOfLines;
            m_communicator.WriteAllLines();
            m_communicator.WriteAllTextMessage();
        }

        /// <summary>
        /// InitializeComponent hides this item and the other write-menu line items that follow.
        /// When shown, they pass the current settings to the communicator before the line command.
        /// </summary>
        private void denyWriteLineToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    FS5200Settings settings = getControlsData();
                    if (settings == null)
                    {
                        return;
                    }
                    m_communicator.FSSettings = settings;

                    m_communicator.DenyLine(line);
                }
            }
        }

        private void allowWriteLineToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    FS5200Settings settings = getControlsData();
                    if (settings == null)
                    {
                        return;
                    }
                    m_communicator.FSSettings = settings;

                    m_communicator.AllowLine(line);
                }
            }
        }

        private void nullWriteLineToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (SelectCommandForm selectForm = new SelectCommandForm(m_numberOfLines))
            {
                DialogResult res = selectForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    int line = selectForm.getSelectedLine();
                    FS5200Settings settings = getControlsData();
                    if (settings == null)
                    {
                        return;
                    }
                    m_communicator.FSSettings = settings;
                    m_communicator.NullLine(line);
                }
            }
        }

        /// <summary>
        /// Does the same as the read menu's deny/allow lines item.
        /// </summary>
        private void denyAllowWriteLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WriteEnabledLines(sender, e);
        }

        /// <summary>
        /// Sends everything in one pass: checked settings, the line count, the combined clock and
        /// encoded constant, then the ID command followed by WriteAllSettingsFS5200.
        /// </summary>
        private void sendAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FS5200Settings settings = getControlsData();
            if (settings == null)
            {
                return;
            }
            m_communicator.FSSettings = settings;
            m_communicator.NumberOfLines = m_numberOfLines;
            // Clock fields are combined, and the spinner value encoded, as in
            // setDateTimeToolStripMenuItem_Click.
            DateTime date = m_fireType1SettingsPanel.DatePicker.Value;
            DateTime time = m_fireType1SettingsPanel.TimePicker.Value;
            int value = (int)m_fireType1SettingsPanel.ConstUpDown.Value;
            int constant = (value >= 0) ? value + 32 : System.Math.Abs(value);
            DateTime datetime = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            m_communicator.NewDateTime = datetime;
            m_communicator.TimeConstant = constant;
            // The ID command is queued before the combined write.
            m_communicator.NewIDCommand();
            m_communicator.WriteAllSettingsFS5200();
        }

        /// <summary>
        /// Resets TempSettings and clears the collected archive before reading, so the chunks
        /// passed to setArchive start from an empty list.
        /// </summary>
        private void readArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_fireType1SettingsPanel.TempSettings = FS5200DafaultSettingsGenerator.generateDefaultSettings();
            archive.FS5200CentralSettings.Archive.Clear();
            m_communicator.ReadArchive();
        }

        /// <summary>
        /// Adds one chunk of archive bytes and points the central panel's TempSettings at the
        /// collected archive. It runs on the UI thread for each READ_ARCHIVE byte reply.
        /// </summary>
        private void setArchive(byte[] b)
        {
            archive.FS5200CentralSettings.Archive.AddRange(b);
            m_fireType1SettingsPanel.TempSettings = archive;
        }

        /// <summary>
        /// Clears the local archive copy and resets TempSettings before asking the unit to delete
        /// its archive.
        /// </summary>
        private void deleteArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_fireType1SettingsPanel.TempSettings = FS5200DafaultSettingsGenerator.generateDefaultSettings();
            archive.FS5200CentralSettings.Archive.Clear();
            m_communicator.DeleteArchive();
        }
        /// <summary>
        /// Holds the archive bytes collected from the unit; saveSettings copies its Archive list
        /// into saved files. This field initializer runs before either constructor body.
        /// </summary>
        private FS5200Settings archive = FS5200DafaultSettingsGenerator.generateDefaultSettings();
        #endregion Handlers

        #region UICallback functions
        /// <summary>
        /// Delegate types for Invoke, which needs a concrete delegate; each matches the signature
        /// of a UI-thread method above.
        /// </summary>
        delegate void UICallback(string s);
        delegate void UICallbackListView(string c, string s);
        delegate void UICallbackCommandStatus(int command, CommandStatus status, int? num);
        delegate void UICallbackCentralData(int recognitionTime, int baudRate, bool modemEnabled, byte language);
        delegate void UICallbackAddons(int lines, int outputs, int relays);
        delegate void UICallbackLine(FS5200LineSettings line);
        delegate void UIDateTimeChange(DateTime datetime, int constant);
        delegate void UICounter(string counter);
        delegate void UIDisabledLineCheck(byte[] b);
        delegate void UIWriteTextMessage(string message, int lineNumber);
        delegate void UIWriteTelephoneMessage(bool isPulse, string tel, int telNumber);
        delegate void UICallbackOutputsData(byte check);
        #endregion
    }
}
