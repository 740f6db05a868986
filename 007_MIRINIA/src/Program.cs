/*
 * Entry point and main window of a configuration tool for two kinds of fire station panel. Main
 * sets the saved UI culture, hooks exception logging and runs Form1. The constructor creates the
 * data folders and loads the serial port settings and the station list into ApplicationManager's
 * shared static fields. It then builds both panels hidden and moves their toolbar items onto the
 * main toolbar. Opening a station or an XML file fills one panel and makes it current, and
 * ShowPanel and closeCurrentPanel switch toolbar items by fixed index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Principal;
using CommonUtilities;
using System.Globalization;
using System.Threading;
using System.IO;
using Cysatro.SerialPortSettings;
using MIRINIA.Properties;

namespace MIRINIA
{
    public class Form1 : Form
    {
        /// <summary>
        /// Created in initFireStations and owned by components; its toolbar items are moved onto
        /// toolStrip1 at indexes 2 onward.
        /// </summary>
        private MIRINIA.FS5100.FS5100Panel m_fireType1;
        /// <summary>
        /// Created alongside m_fireType1; its toolbar items follow the first panel's on toolStrip1.
        /// </summary>
        private MIRINIA.FS5200.FS5200Panel m_fireType2;
        /// <summary>
        /// Null until openSelectForm or loadFromFileFS5100 picks a panel; closeCurrentPanel hides
        /// the panel but keeps this reference.
        /// </summary>
        private UserControl m_currentPanel;
        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// The "About" entry under Help; its click handler toggles m_fireType2.Enabled.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.Panel holderPanel;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemOpen;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemEdit;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.MenuItem menuItemFireStation;
        private System.Windows.Forms.MenuItem menuItemSerialPort;
        private System.Windows.Forms.MenuItem menuItemLanguage;
        private System.Windows.Forms.MenuItem menuItemEnglish;
        private System.Windows.Forms.MenuItem menuItemTr;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.MenuItem menuItemBg;
        /// <summary>
        /// Owns the main menu, the serial port and, after initFireStations, both panels, so
        /// disposing it disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The order of these calls matters: changeLanguage calls into both panels, so it must run
        /// after initFireStations has created them, and initFireStations' toolbar merge needs
        /// InitializeComponent's toolbar to exist.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            createFS5100FileStructure();

            loadSerialSettings();

            loadFireStations();

            initFireStations();

            changeLanguage();
        }

        /// <summary>
        /// The exception handlers are attached before the form is built. An exception thrown by the
        /// constructor, such as the ApplicationException from loadSerialSettings, happens before
        /// Run starts the message loop. So it reaches only the AppDomain handler, which logs it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomainUnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(ApplicationThreadException);

            // The saved culture is applied before Form1 exists so the constructor's changeLanguage
            // reads strings in that language; a culture name CultureInfo does not recognise throws
            // here.
            string uiCulture = Properties.Settings.Default.UICultureSetting;
            CultureInfo ci = new CultureInfo(uiCulture);
            Thread.CurrentThread.CurrentUICulture = ci;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.DoEvents();
            Application.Run(new Form1());
        }

        /// <summary>
        /// Returns true only when the current Windows identity is in the built-in Administrators
        /// role, and shows a message box in both cases.
        /// </summary>
        static bool checkPrincipal()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                MessageBox.Show("You need to run the application using the run as administrator option", "administrator right required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            MessageBox.Show("You are good to go - application running in elevated mode", "Good job", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;

        }

        /// <summary>
        /// Logs the whole exception text, stack included; the handler cannot keep the process
        /// alive.
        /// </summary>
        static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.writeInLogFile(e.ExceptionObject.ToString());
        }

        /// <summary>
        /// Logging here swallows exceptions raised on the UI thread during message processing, so
        /// the form stays open after them.
        /// </summary>
        public static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.writeInLogFile(e.Exception.ToString());
        }

        #region PanelsProperties
        /// <summary>
        /// The panel of the currently active tab
        /// </summary>
        public UserControl CurrentPanel
        {
            get
            {
                return m_currentPanel;
            }
        }
        #endregion

        #region changeLanguage()

        /// <summary>
        /// Re-reads every visible caption for the current thread's UI culture; the language menu
        /// handlers call it after switching culture.
        /// </summary>
        public void changeLanguage()
        {
            // Layout is suspended so the many text changes trigger one layout pass at
            // ResumeLayout.
            this.SuspendLayout();
            this.Text = Resources.getString("form.caption");

            menuItemFile.Text = Resources.getString("menu.file");
            menuItemOpen.Text = Resources.getString("menu.file.open");
            menuItemExit.Text = Resources.getString("menu.file.exit");

            menuItemEdit.Text = Resources.getString("menu.edit");
            menuItemFireStation.Text = Resources.getString("menu.edit.fire.station");
            menuItemSerialPort.Text = Resources.getString("menu.edit.serial.port");
            menuItemLanguage.Text = Resources.getString("menu.edit.language");
            menuItemBg.Text = Resources.getString("menu.edit.language.bg");
            menuItemTr.Text = Resources.getString("menu.edit.language.tr");
            menuItemEnglish.Text = Resources.getString("menu.edit.language.en");

            menuItemHelp.Text = Resources.getString("menu.help");

            // Toolbar texts come from Res rather than Resources.getString; the button text and
            // tooltip use the same string.
            toolStripButtonNew.Text = Res.NewConfiguration;
            toolStripButtonOpen.Text = Res.OpenConfiguration;
            toolStripButtonNew.ToolTipText = Res.NewConfiguration;
            toolStripButtonOpen.ToolTipText = Res.OpenConfiguration;

            m_fireType1.changeLanguage();
            m_fireType2.changeLanguage();

            this.ResumeLayout(false);
        }

        #endregion


        #region Dispose

        /// <summary>
        /// Hides the open panel and resets the toolbar before components disposes the panels, menu
        /// and serial port.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_currentPanel != null)
                {
                    closeCurrentPanel();
                }
                m_currentPanel = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer code. The holder panel is added before the toolbar so the toolbar docks at the
        /// top first and the panel fills the rest. Menu items are ordered by Index, so Bulgarian
        /// sits between English and Turkish.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemOpen = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemEdit = new System.Windows.Forms.MenuItem();
            this.menuItemFireStation = new System.Windows.Forms.MenuItem();
            this.menuItemSerialPort = new System.Windows.Forms.MenuItem();
            this.menuItemLanguage = new System.Windows.Forms.MenuItem();
            this.menuItemEnglish = new System.Windows.Forms.MenuItem();
            this.menuItemTr = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.holderPanel = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.menuItemBg = new System.Windows.Forms.MenuItem();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemHelp});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOpen,
            this.menuItemExit});
            this.menuItemFile.Text = "File";
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Index = 0;
            this.menuItemOpen.Text = "Open Fire Station";
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 1;
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.Index = 1;
            this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFireStation,
            this.menuItemSerialPort,
            this.menuItemLanguage});
            this.menuItemEdit.Text = "Edit";
            // 
            // menuItemFireStation
            // 
            this.menuItemFireStation.Index = 0;
            this.menuItemFireStation.Text = "Fire Station";
            this.menuItemFireStation.Visible = false;
            this.menuItemFireStation.Click += new System.EventHandler(this.menuItemFireStation_Click);
            // 
            // menuItemSerialPort
            // 
            this.menuItemSerialPort.Index = 1;
            this.menuItemSerialPort.Text = "Serial Port";
            this.menuItemSerialPort.Click += new System.EventHandler(this.menuItemSerialPort_Click);
            // 
            // menuItemLanguage
            // 
            this.menuItemLanguage.Index = 2;
            this.menuItemLanguage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemEnglish,
            this.menuItemBg,
            this.menuItemTr});
            this.menuItemLanguage.Text = "Language";
            // 
            // menuItemEnglish
            // 
            this.menuItemEnglish.Index = 0;
            this.menuItemEnglish.Text = "English";
            this.menuItemEnglish.Click += new System.EventHandler(this.menuItemEnglish_Click);
            // 
            // menuItemTr
            // 
            this.menuItemTr.Index = 2;
            this.menuItemTr.Text = "Turkish";
            this.menuItemTr.Click += new System.EventHandler(this.menuItemTr_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Index = 2;
            this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem6});
            this.menuItemHelp.Text = "Help";
            this.menuItemHelp.Visible = false;
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 0;
            this.menuItem6.Text = "About";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // holderPanel
            // 
            this.holderPanel.BackColor = System.Drawing.SystemColors.Control;
            this.holderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.holderPanel.Location = new System.Drawing.Point(0, 54);
            this.holderPanel.Name = "holderPanel";
            this.holderPanel.Size = new System.Drawing.Size(872, 499);
            this.holderPanel.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonOpen});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(872, 54);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNew.Image")));
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(98, 51);
            this.toolStripButtonNew.Text = "toolStripButton1";
            this.toolStripButtonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpen.Image")));
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(98, 51);
            this.toolStripButtonOpen.Text = "toolStripButton2";
            this.toolStripButtonOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            // 
            // menuItemBg
            // 
            this.menuItemBg.Index = 1;
            this.menuItemBg.Text = "Bulgarian";
            this.menuItemBg.Click += new System.EventHandler(this.menuItemBg_Click);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(872, 553);
            this.Controls.Add(this.holderPanel);
            this.Controls.Add(this.toolStrip1);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Both panels share holderPanel, filling it and starting hidden; only the current one is
        /// shown later.
        /// </summary>
        private void initFireStations()
        {
            this.SuspendLayout();
            // FireType1 panel
            m_fireType1 = new MIRINIA.FS5100.FS5100Panel(this);
            m_fireType2 = new MIRINIA.FS5200.FS5200Panel(this);

            // Adding the panels to components ties their disposal to the form's Dispose.
            components.Add(m_fireType1);
            components.Add(m_fireType2);
            m_fireType1.Dock = DockStyle.Fill;
            m_fireType1.Visible = false;

            m_fireType2.Dock = DockStyle.Fill;
            m_fireType2.Visible = false;

            holderPanel.Controls.Add(m_fireType1);
            holderPanel.Controls.Add(m_fireType2);
            // Merging must come after both panels exist, since it reads their ToolStrip
            // collections.
            MergeToolBars();

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Inserting an item into another ToolStrip removes it from its old owner, so taking
        /// Items[0] count times moves every item in its original order. With New and Open at 0 and
        /// 1, the first panel's items follow, then the second's. closeCurrentPanel and ShowPanel
        /// assume nine each, at 2–10 and 11–19, so index 19 must exist.
        /// </summary>
        private void MergeToolBars()
        {
            for (int i = m_fireType1.ToolStrip.Items.Count - 1; i >= 0; i--)
            {
                toolStrip1.Items.Insert(toolStrip1.Items.Count, m_fireType1.ToolStrip.Items[0]);
            }

            for (int i = m_fireType2.ToolStrip.Items.Count - 1; i >= 0; i--)
            {
                toolStrip1.Items.Insert(toolStrip1.Items.Count, m_fireType2.ToolStrip.Items[0]);
            }

            // No panel is current yet, so this only sets the toolbar to its idle state.
            closeCurrentPanel();
        }

        #endregion

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cancelling leaves the settings untouched. On OK the shared settings are replaced and
        /// written to the file before ComPortChanged is raised, so listeners see the saved values.
        /// The dialog is disposed even if saving throws.
        /// </summary>
        private void menuItemSerialPort_Click(object sender, EventArgs e)
        {
            DialogResult dr;
            SerialPortSettingsForm spsf = new SerialPortSettingsForm();
            try
            {
                dr = spsf.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    ApplicationManager.serSet = spsf.getNewSettings();
                    SerialManager.WriteSettings(Configuration.getSerialPortSettingsFileName(), ApplicationManager.serSet);

                    EventManager.raise("ComPortChanged", this, EventArgs.Empty);
                }
            }
            finally
            {
                if (spsf != null)
                {
                    spsf.Dispose();
                }
            }
        }


        /// <summary>
        /// Method used for loading Serial port settings
        /// </summary>
        private void loadSerialSettings()
        {
            try
            {
                ApplicationManager.serSet = SerialManager.ReadSerialSettings(Configuration.getSerialPortSettingsFileName());
            }
            catch (Exception ex)
            {
                // Any failure reading the serial settings is rethrown as an ApplicationException
                // holding its cause from the constructor, so the form is never shown.
                throw new ApplicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Method used for loading FireStations
        /// </summary>
        private void loadFireStations()
        {
            // The station list is kept in ApplicationManager.s_fds, which
            // menuItemFireStation_Click edits and saves back to the same file.
            ApplicationManager.s_fds = ApplicationManager.getFireStations(Configuration.getFireStationFileName());
        }

        /// <summary>
        /// Reached from an Edit item created hidden. The select dialog is reused and reshown until
        /// it returns something other than OK, and it is disposed only then.
        /// </summary>
        private void menuItemFireStation_Click(object sender, EventArgs e)
        {
            SelectFireStation sf = new SelectFireStation(true);
            FSDataSet.FireStationRow fsr = null;
            DialogResult res = DialogResult.OK;

            while (res == DialogResult.OK)
            {
                // Pending row changes are accepted before each showing of the dialog.
                ApplicationManager.s_fds.AcceptChanges();
                res = sf.ShowDialog(this);
                if (res != DialogResult.OK)
                {
                    sf.Dispose();
                    return;
                }

                fsr = sf.getFireStationRow();
                // OK with no row chosen shows a message and shows the selection dialog again.
                if (fsr == null)
                {
                    MessageBox.Show("izberete");
                    continue;
                }


                using (FireStationEditForm fsef = new FireStationEditForm(fsr))
                {
                    DialogResult odn = fsef.ShowDialog();

                    if (odn == DialogResult.OK)
                    {
                        // Only an OK from the edit form writes the whole data set to the file. On
                        // any other result the changes are accepted in memory without writing the
                        // file.
                        ApplicationManager.saveFireStations(ApplicationManager.s_fds, Configuration.getFireStationFileName());
                    }
                    else
                    {
                        ApplicationManager.s_fds.AcceptChanges();
                    }
                }

            }

        }

        #region Main methods of the application

        /// <summary>
        /// Closes the current panel
        /// </summary>
        public void closeCurrentPanel()
        {
            // The panel is only hidden; m_currentPanel still refers to it, so Form1_Closing still
            // calls its stopAndClose.
            if (CurrentPanel != null)
            {
                CurrentPanel.Hide();
            }

            // Idle state: New (0), Open (1) and the Open menu are re-enabled. The first group
            // (2–10) stays visible but disabled, and the second group (11–19) is hidden.
            toolStrip1.Items[0].Enabled = true;
            menuItemOpen.Enabled = true;
            toolStrip1.Items[1].Enabled = true;
            toolStrip1.Items[11].Visible = false;
            toolStrip1.Items[12].Visible = false;
            toolStrip1.Items[13].Visible = false;
            toolStrip1.Items[14].Visible = false;
            toolStrip1.Items[15].Visible = false;
            toolStrip1.Items[16].Visible = false;
            toolStrip1.Items[17].Visible = false;
            toolStrip1.Items[18].Visible = false;
            toolStrip1.Items[19].Visible = false;

            toolStrip1.Items[2].Visible = true;
            toolStrip1.Items[3].Visible = true;
            toolStrip1.Items[4].Visible = true;
            toolStrip1.Items[5].Visible = true;
            toolStrip1.Items[6].Visible = true;
            toolStrip1.Items[7].Visible = true;
            toolStrip1.Items[8].Visible = true;
            toolStrip1.Items[9].Visible = true;
            toolStrip1.Items[10].Visible = true;


            toolStrip1.Items[2].Enabled = false;
            toolStrip1.Items[3].Enabled = false;
            toolStrip1.Items[4].Enabled = false;
            toolStrip1.Items[5].Enabled = false;
            toolStrip1.Items[6].Enabled = false;
            toolStrip1.Items[7].Enabled = false;
            toolStrip1.Items[8].Enabled = false;
            toolStrip1.Items[9].Enabled = false;
            toolStrip1.Items[10].Enabled = false;
        }

        /// <summary>
        /// Shows the current panel
        /// </summary>
        private void ShowPanel()
        {
            // Runs after m_currentPanel is set, and reflects that choice in the toolbar.
            if (CurrentPanel != null)
            {
                CurrentPanel.Show();
            }


            // New, Open and the Open menu are disabled while a panel is shown, so a second
            // configuration cannot be opened until it is closed.
            toolStrip1.Items[0].Enabled = false;
            menuItemOpen.Enabled = false;
            toolStrip1.Items[1].Enabled = false;
            // The first panel type shows and enables items 2–10 and hides 11–19. Anything else,
            // including null, takes the else branch: 11–19 are shown and enabled, and
            // m_fireType2's controls are enabled.
            if (CurrentPanel is MIRINIA.FS5100.FS5100Panel)
            {
                toolStrip1.Items[2].Enabled = true;
                toolStrip1.Items[3].Enabled = true;
                toolStrip1.Items[4].Enabled = true;
                toolStrip1.Items[5].Enabled = true;
                toolStrip1.Items[6].Enabled = true;
                toolStrip1.Items[7].Enabled = true;
                toolStrip1.Items[8].Enabled = true;
                toolStrip1.Items[9].Enabled = true;
                toolStrip1.Items[10].Enabled = true;

                toolStrip1.Items[2].Visible = true;
                toolStrip1.Items[3].Visible = true;
                toolStrip1.Items[4].Visible = true;
                toolStrip1.Items[5].Visible = true;
                toolStrip1.Items[6].Visible = true;
                toolStrip1.Items[7].Visible = true;
                toolStrip1.Items[8].Visible = true;
                toolStrip1.Items[9].Visible = true;
                toolStrip1.Items[10].Visible = true;

                toolStrip1.Items[11].Visible = false;
                toolStrip1.Items[12].Visible = false;
                toolStrip1.Items[13].Visible = false;
                toolStrip1.Items[14].Visible = false;
                toolStrip1.Items[15].Visible = false;
                toolStrip1.Items[16].Visible = false;
                toolStrip1.Items[17].Visible = false;
                toolStrip1.Items[18].Visible = false;
                toolStrip1.Items[19].Visible = false;

                m_fireType1.enableControls();
            }
            else
            {
                toolStrip1.Items[2].Visible = false;
                toolStrip1.Items[3].Visible = false;
                toolStrip1.Items[4].Visible = false;
                toolStrip1.Items[5].Visible = false;
                toolStrip1.Items[6].Visible = false;
                toolStrip1.Items[7].Visible = false;
                toolStrip1.Items[8].Visible = false;
                toolStrip1.Items[9].Visible = false;
                toolStrip1.Items[10].Visible = false;

                toolStrip1.Items[11].Enabled = true;
                toolStrip1.Items[12].Enabled = true;
                toolStrip1.Items[13].Enabled = true;
                toolStrip1.Items[14].Enabled = true;
                toolStrip1.Items[15].Enabled = true;
                toolStrip1.Items[16].Enabled = true;
                toolStrip1.Items[17].Enabled = true;
                toolStrip1.Items[18].Enabled = true;
                toolStrip1.Items[19].Enabled = true;

                toolStrip1.Items[11].Visible = true;
                toolStrip1.Items[12].Visible = true;
                toolStrip1.Items[13].Visible = true;
                toolStrip1.Items[14].Visible = true;
                toolStrip1.Items[15].Visible = true;
                toolStrip1.Items[16].Visible = true;
                toolStrip1.Items[17].Visible = true;
                toolStrip1.Items[18].Visible = true;
                toolStrip1.Items[19].Visible = true;

                m_fireType2.enableControls();
            }
        }

        /// <summary>
        /// Opens the dialog, which allows the user to select a preconfigured fire station
        /// </summary>
        public void openSelectForm()
        {
            // Cancelling the dialog returns without touching the current panel or toolbar.
            SelectFireStation sfs = null;
            DialogResult dr;

            //default values
            int lines = 8;
            // These defaults are always replaced by the row's values, because a null row returns
            // before use.
            int controlledOutputs = 2;
            int relays = 5;
            FSDataSet.FireStationRow fsr = null;

            using (sfs = new SelectFireStation(false))
            {
                dr = sfs.ShowDialog(this);

                if (dr != DialogResult.OK)
                {
                    return;
                }

                // The old panel is closed after OK but before the row is checked, so OK with no
                // row leaves no panel shown and the toolbar idle.
                closeCurrentPanel();

                fsr = sfs.getFireStationRow();
                if (fsr == null)
                {
                    return;
                }

                lines = fsr.Lines;
                controlledOutputs = fsr.ControlledOutputs;
                relays = fsr.RelayOutputs;
            }

            switch (fsr.Type)
            {
                case (int)FSTypes.FSTypes._FS_5100:
                    FS5100.FS5100Settings tempSettings = FS5100.FS5100DafaultSettingsGenerator.generateDefaultSettings();
                    tempSettings.NumberOfLines = lines;
                    tempSettings.NumberOfOutputs = controlledOutputs;
                    tempSettings.NumberOfRelays = relays;

                    m_fireType1.setControlsData(tempSettings);

                    // Any exception from selecting the first line tab is ignored, so the panel
                    // still becomes current and is shown.
                    try
                    {
                        m_fireType1.FS5100AllLinesPanel.TabLines.SelectedIndex = 0;
                    }
                    catch (Exception) { }
                    m_currentPanel = m_fireType1;
                    break;
                case (int)FSTypes.FSTypes._FS_5200:
                    FS5200.FS5200Settings tempSettings2 = FS5200.FS5200DafaultSettingsGenerator.generateDefaultSettings();
                    tempSettings2.NumberOfLines = lines;
                    tempSettings2.NumberOfOutputs = controlledOutputs;
                    tempSettings2.NumberOfRelays = relays;

                    m_fireType2.setControlsData(tempSettings2);

                    try
                    {
                        m_fireType2.FS5200AllLinesPanel.TabLines.SelectedIndex = 0;
                    }
                    catch (Exception) { }
                    m_currentPanel = m_fireType2;
                    break;
            }

            ShowPanel();
        }

        /// <summary>
        /// Bound to the Open button, which ShowPanel disables. So this runs only while no panel is
        /// shown, and cancelling the file dialog changes nothing.
        /// </summary>
        private void loadFromFileFS5100()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            try
            {
                fileDialog.InitialDirectory = Configuration.getApplicationPath();
                fileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                DialogResult dr = fileDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string filePath = fileDialog.FileName;

                    // A file is first read as the first panel's format; a file the serializer
                    // cannot read as that format (InvalidOperationException) is read as the
                    // second format. Other errors go to the thread exception handler.
                    try
                    {
                        // An InvalidOperationException thrown anywhere in this block also leads to
                        // the second-format read, not only one from the read itself. If that read
                        // fails too, the exception leaves this method after the dialog is
                        // disposed.
                        FS5100.FS5100Settings tempSettingsFromFile = FS5100.FS5100Serializer.readSerialSettings(filePath);

                        int enabledOutputs = m_fireType1.m_fireType1SettingsPanel.EnabledControlledOutputs.getNumberOfEnabledOutputs();
                        int lines = m_fireType1.m_allLinesPanel.getNumberOfLines();

                        m_fireType1.setControlsData(tempSettingsFromFile);
                        m_fireType1.m_fireType1SettingsPanel.TempSettings = tempSettingsFromFile;

                        m_currentPanel = m_fireType1;


                        // Unlike openSelectForm, this tab selection is not guarded, so an
                        // exception here propagates to the caller.
                        m_fireType1.FS5100AllLinesPanel.TabLines.SelectedIndex = 0;

                        ShowPanel();
                    }
                    catch (InvalidOperationException)
                    {
                        FS5200.FS5200Settings tempSettingsFromFile = FS5200.FS5200Serializer.readSerialSettings(filePath);

                        // In this branch TempSettings is set before setControlsData, the reverse
                        // of the first branch.
                        m_fireType2.m_fireType1SettingsPanel.TempSettings = tempSettingsFromFile;

                        m_fireType2.setControlsData(tempSettingsFromFile);
                        m_currentPanel = m_fireType2;

                        m_fireType2.FS5200AllLinesPanel.TabLines.SelectedIndex = 0;

                        ShowPanel();
                    }                    
                }
            }
            finally
            {
                if (fileDialog != null)
                {
                    fileDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Method used to create directory structure in FS5100 folder
        /// </summary>
        private void createFS5100FileStructure()
        {
            // CreateDirectory does nothing for an existing folder. So the default folder is
            // created when it or the serial settings file is missing, and the second type's folder
            // when it is missing. No files are created here.
            string defaultFolderPath = Configuration.getFSDefaultPathName();
            FileInfo fileInfo = new FileInfo(Configuration.getSerialPortSettingsFileName());

            bool isExistsDefault = Directory.Exists(defaultFolderPath);
            if (isExistsDefault == false || fileInfo.Exists == false)
            {
                Directory.CreateDirectory(defaultFolderPath);
            }

            string defaultFolderPath2 = Configuration.getFS5200DefaultPathName();

            bool isExistsDefault2 = Directory.Exists(defaultFolderPath2);
            if (isExistsDefault2 == false)
            {
                Directory.CreateDirectory(defaultFolderPath2);
            }
        }
        #endregion

        private void menuItemEnglish_Click(object sender, EventArgs e)
        {
            // The setting is saved so Main applies this culture on the next start. Only the UI
            // culture changes, so number and date formatting keep the thread's current culture.
            Properties.Settings.Default.UICultureSetting = "en-US";
            Properties.Settings.Default.Save();

            CultureInfo ci = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = ci;
            changeLanguage();
        }

        private void menuItemTr_Click(object sender, EventArgs e)
        {
            // Same steps as the English handler, with the Turkish culture name.
            Properties.Settings.Default.UICultureSetting = "tr-TR";
            Properties.Settings.Default.Save();

            CultureInfo ci = new CultureInfo("tr-TR");
            Thread.CurrentThread.CurrentUICulture = ci;
            changeLanguage();
        }

        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no panel ever opened, closing always proceeds; otherwise the current panel's
            // stopAndClose decides, and false cancels the close.
            bool isClosed = true;
            if (CurrentPanel == m_fireType1)
            {
                isClosed = m_fireType1.stopAndClose();
            }
            else if(CurrentPanel == m_fireType2)
            {
                isClosed = m_fireType2.stopAndClose();
            }

            if (!isClosed)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Toggles whether the second panel accepts input; the Help menu holding this item is
        /// created hidden.
        /// </summary>
        private void menuItem6_Click(object sender, EventArgs e)
        {
            m_fireType2.Enabled = !m_fireType2.Enabled;
        }

        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            openSelectForm();
        }

        private void ExitApplication()
        {
            // Close raises Closing, so the active panel's stopAndClose runs and may cancel the exit.
            Close();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            ExitApplication();
        }

        /// <summary>
        /// Does the same as the File menu's Open item: both go through openSelectForm.
        /// </summary>
        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            openSelectForm();
        }

        /// <summary>
        /// Despite the method name, the handler reads files of either panel type.
        /// </summary>
        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            loadFromFileFS5100();
        }

        private void menuItemBg_Click(object sender, EventArgs e)
        {
            // Same steps as the English handler, with the Bulgarian culture name.
            Properties.Settings.Default.UICultureSetting = "bg-BG";
            Properties.Settings.Default.Save();

            CultureInfo ci = new CultureInfo("bg-BG");
            Thread.CurrentThread.CurrentUICulture = ci;
            changeLanguage();
        }
    }

}
