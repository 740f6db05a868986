/*
 * A settings panel for the central unit that moves values between a FS5200CentralSettings object
 * and a grid of WinForms controls. setControlsData fills the controls from a settings object, an
 * enabled-outputs value and a fire counter, and getControlsData builds a fresh settings object
 * back from them. InitLayout re-places every control at runtime, so the sizes and positions set in
 * InitializeComponent are replaced. changeLanguage pulls every caption and error text from
 * resources. The archive button and the "Archive5200End" event share one handler, which opens
 * ArchiveForm on the UI thread with whatever TempSettings holds at that moment.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UIControls;
using CommonUtilities;
using Cysatro.CommonUtilities;

namespace MIRINIA.FS5200
{
    public class FS5200CentralSettingPanel : System.Windows.Forms.UserControl, IChangeLanguage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ComboBox m_baudCombo;
		private System.Windows.Forms.GroupBox m_groupSettings;
		private System.Windows.Forms.Label m_controlledOutputsLabel;
		private System.Windows.Forms.Label m_baudLabel;
        private System.Windows.Forms.Label m_idLabel;
        private System.Windows.Forms.Label m_recognitionLabel;
        private System.Windows.Forms.RadioButton m_radioBulgarian;
        private System.Windows.Forms.RadioButton m_radioEnglish;
        private System.Windows.Forms.Label m_languageLabel;
        private System.Windows.Forms.CheckBox m_checkModem;
        private System.Windows.Forms.RadioButton m_radioRussian;
        private System.Windows.Forms.Label m_dateLabel;
        /// <summary>
        /// InitializeComponent does not create this box. initClass builds it and adds it to both
        /// m_groupSettings and the components container, so Dispose releases it with the container.
        /// </summary>
        private MIRINIACheckedBox m_enabledControlledOutputs;
        private Label m_countFire;
        private DateTimePicker m_timePicker;
        private DateTimePicker m_datePicker;
        private Label m_constLabel;
        /// <summary>
        /// The designer gives this box a read-only range of -31 to 31. setControlsData and
        /// getControlsData never touch it, so it can only be reached through the ConstUpDown
        /// property.
        /// </summary>
        private NumericUpDown m_constUpDown;
        private Label m_timeLabel;
        private GroupBox m_groupTel1;
        private CheckBox m_p1;
        private GroupBox m_groupTel2;
        private CheckBox m_p2;
        private GroupBox m_groupTel3;
        private CheckBox m_p3;
        private GroupBox m_groupTel4;
        private CheckBox m_p4;
        /// <summary>
        /// This box is read-only. setControlsData writes to it only when the fire counter passed in
        /// is zero or more.
        /// </summary>
        private TextBox m_counterBox;
        private RegTextBox m_recognitionTimeBox;
        private RegTextBox m_idNumberBox;
        private RegTextBox m_tel3Box;
        private RegTextBox m_tel2Box;
        private RegTextBox m_tel1Box;
        private Button buttonArchive;
        private RegTextBox m_tel4Box;
	
        /// <summary>
        /// InitializeComponent must run first because initClass sets m_baudCombo.SelectedIndex and
        /// adds a control to m_groupSettings. Both of those fields are created only by the designer
        /// code.
        /// </summary>
        public FS5200CentralSettingPanel()
		{
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();
			initClass();
		}

        /// <summary>
        /// buttonArchiveClick is also the button's Click handler, so raising this named event opens
        /// the same archive dialog as pressing the button.
        /// </summary>
        private void attachHandlers()
        {
            EventManager.addListener("Archive5200End", new EventHandler(buttonArchiveClick));
        }

        private void detachHandlers()
        {
            // This is called only from the disposing branch of Dispose, so a disposed panel stops
            // reacting to the archive event.
            EventManager.removeListener("Archive5200End", new EventHandler(buttonArchiveClick));
        }


        /// <summary>
        /// Each row is built from 170-wide cells with an 18-pixel gap, and each new row starts 5
        /// pixels below the previous one. Trace: the recognition label spans x 18–188, so the ID
        /// label starts at 206 and the baud label at 394. The counter label starts at 582 and the
        /// archive button at 770, with the button 2 pixels above the counter box's top of 38.
        /// </summary>
        protected override void InitLayout()
        {

            m_recognitionLabel.SetBounds(18, 20, 170, 18);
            m_recognitionTimeBox.SetBounds(m_recognitionLabel.Left, m_recognitionLabel.Bottom, 170, 18);
            m_idLabel.SetBounds(m_recognitionLabel.Right + 18, m_recognitionLabel.Top, 170, 18);
            m_idNumberBox.SetBounds(m_idLabel.Left, m_idLabel.Bottom, 170, 18);
            m_baudLabel.SetBounds(m_idLabel.Right + 18, m_idLabel.Top, 170, 18);
            m_baudCombo.SetBounds(m_baudLabel.Left, m_baudLabel.Bottom, 170, 18);

            m_countFire.SetBounds(m_baudLabel.Right + 18, m_baudLabel.Top, 170, 18);
            m_counterBox.SetBounds(m_countFire.Left, m_countFire.Bottom, 170, 18);
            buttonArchive.SetBounds(m_counterBox.Right + 18, m_counterBox.Top - 2, 170, 23);


            m_timeLabel.SetBounds(m_recognitionTimeBox.Left, m_recognitionTimeBox.Bottom + 5, 170, 18);
            m_timePicker.SetBounds(m_timeLabel.Left, m_timeLabel.Bottom, 170, 18);
            m_dateLabel.SetBounds(m_timeLabel.Right + 18, m_timeLabel.Top, 170, 18);
            m_datePicker.SetBounds(m_dateLabel.Left, m_dateLabel.Bottom, 170, 18);
            m_constLabel.SetBounds(m_dateLabel.Right + 18, m_dateLabel.Top, 170, 18);
            m_constUpDown.SetBounds(m_constLabel.Left, m_constLabel.Bottom, 170, 18);
            m_checkModem.SetBounds(m_constUpDown.Right + 18, m_constUpDown.Top, 170, 18);

            m_languageLabel.SetBounds(m_timePicker.Left, m_timePicker.Bottom + 5, 170, 18);
            m_radioEnglish.SetBounds(m_languageLabel.Left, m_languageLabel.Bottom, 170, 18);
            m_radioBulgarian.SetBounds(m_radioEnglish.Right, m_radioEnglish.Top, 170, 18);
            m_radioRussian.SetBounds(m_radioBulgarian.Right, m_radioBulgarian.Top, 170, 18);

            m_controlledOutputsLabel.SetBounds(m_radioEnglish.Left, m_radioEnglish.Bottom + 5, 340, 18);
            // The checked box keeps its own width and height. Only its position is taken from the
            // 340-wide label it follows.
            m_enabledControlledOutputs.SetBounds(m_controlledOutputsLabel.Right + 18, m_controlledOutputsLabel.Top, 
                m_enabledControlledOutputs.Width, m_enabledControlledOutputs.Height);

            m_groupTel1.SetBounds(m_controlledOutputsLabel.Left, m_controlledOutputsLabel.Bottom + 5, 170, 48);
            // These coordinates are relative to the enclosing telephone group box. The P checkbox
            // spans x 5–36, and the telephone box starts where it ends.
            m_p1.SetBounds(5, 20, 31, 18);
            m_tel1Box.SetBounds(m_p1.Right, m_p1.Top, 115, 18);

            m_groupTel2.SetBounds(m_groupTel1.Right + 18, m_groupTel1.Top, 170, 48);
            m_p2.SetBounds(5, 20, 31, 18);
            m_tel2Box.SetBounds(m_p2.Right, m_p2.Top, 115, 18);

            m_groupTel3.SetBounds(m_groupTel2.Right + 18, m_groupTel2.Top, 170, 48);
            m_p3.SetBounds(5, 20, 31, 18);
            m_tel3Box.SetBounds(m_p3.Right, m_p3.Top, 115, 18);

            m_groupTel4.SetBounds(m_groupTel3.Right + 18, m_groupTel3.Top, 170, 48);
            m_p4.SetBounds(5, 20, 31, 18);
            m_tel4Box.SetBounds(m_p4.Right, m_p4.Top, 115, 18);

            // Trace with these numbers: the rows end at 56, 97, 138 and 161, and the telephone
            // groups span 166–214. The panel's height therefore becomes 224.
            this.Height = m_groupTel4.Bottom + 10;

        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                detachHandlers();
                
                if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_groupSettings = new System.Windows.Forms.GroupBox();
            this.buttonArchive = new System.Windows.Forms.Button();
            this.m_groupTel4 = new System.Windows.Forms.GroupBox();
            this.m_tel4Box = new UIControls.RegTextBox();
            this.m_p4 = new System.Windows.Forms.CheckBox();
            this.m_groupTel3 = new System.Windows.Forms.GroupBox();
            this.m_tel3Box = new UIControls.RegTextBox();
            this.m_p3 = new System.Windows.Forms.CheckBox();
            this.m_groupTel2 = new System.Windows.Forms.GroupBox();
            this.m_tel2Box = new UIControls.RegTextBox();
            this.m_p2 = new System.Windows.Forms.CheckBox();
            this.m_groupTel1 = new System.Windows.Forms.GroupBox();
            this.m_tel1Box = new UIControls.RegTextBox();
            this.m_p1 = new System.Windows.Forms.CheckBox();
            this.m_timeLabel = new System.Windows.Forms.Label();
            this.m_constUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_constLabel = new System.Windows.Forms.Label();
            this.m_counterBox = new System.Windows.Forms.TextBox();
            this.m_countFire = new System.Windows.Forms.Label();
            this.m_timePicker = new System.Windows.Forms.DateTimePicker();
            this.m_datePicker = new System.Windows.Forms.DateTimePicker();
            this.m_dateLabel = new System.Windows.Forms.Label();
            this.m_radioRussian = new System.Windows.Forms.RadioButton();
            this.m_checkModem = new System.Windows.Forms.CheckBox();
            this.m_languageLabel = new System.Windows.Forms.Label();
            this.m_radioEnglish = new System.Windows.Forms.RadioButton();
            this.m_radioBulgarian = new System.Windows.Forms.RadioButton();
            this.m_controlledOutputsLabel = new System.Windows.Forms.Label();
            this.m_idNumberBox = new UIControls.RegTextBox();
            this.m_recognitionTimeBox = new UIControls.RegTextBox();
            this.m_baudCombo = new System.Windows.Forms.ComboBox();
            this.m_baudLabel = new System.Windows.Forms.Label();
            this.m_idLabel = new System.Windows.Forms.Label();
            this.m_recognitionLabel = new System.Windows.Forms.Label();


            m_groupSettings.SuspendLayout();
            this.m_groupTel4.SuspendLayout();
            this.m_groupTel3.SuspendLayout();
            this.m_groupTel2.SuspendLayout();
            this.m_groupTel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_constUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_groupSettings
            // 
            this.m_groupSettings.Controls.Add(this.buttonArchive);
            this.m_groupSettings.Controls.Add(this.m_groupTel4);
            this.m_groupSettings.Controls.Add(this.m_groupTel3);
            this.m_groupSettings.Controls.Add(this.m_groupTel2);
            this.m_groupSettings.Controls.Add(this.m_groupTel1);
            this.m_groupSettings.Controls.Add(this.m_timeLabel);
            this.m_groupSettings.Controls.Add(this.m_constUpDown);
            this.m_groupSettings.Controls.Add(this.m_constLabel);
            this.m_groupSettings.Controls.Add(this.m_counterBox);
            this.m_groupSettings.Controls.Add(this.m_countFire);
            this.m_groupSettings.Controls.Add(this.m_timePicker);
            this.m_groupSettings.Controls.Add(this.m_datePicker);
            this.m_groupSettings.Controls.Add(this.m_dateLabel);
            this.m_groupSettings.Controls.Add(this.m_radioRussian);
            this.m_groupSettings.Controls.Add(this.m_checkModem);
            this.m_groupSettings.Controls.Add(this.m_languageLabel);
            this.m_groupSettings.Controls.Add(this.m_radioEnglish);
            this.m_groupSettings.Controls.Add(this.m_radioBulgarian);
            this.m_groupSettings.Controls.Add(this.m_controlledOutputsLabel);
            this.m_groupSettings.Controls.Add(this.m_idNumberBox);
            this.m_groupSettings.Controls.Add(this.m_recognitionTimeBox);
            this.m_groupSettings.Controls.Add(this.m_baudCombo);
            this.m_groupSettings.Controls.Add(this.m_baudLabel);
            this.m_groupSettings.Controls.Add(this.m_idLabel);
            this.m_groupSettings.Controls.Add(this.m_recognitionLabel);
            this.m_groupSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_groupSettings.Location = new System.Drawing.Point(0, 0);
            this.m_groupSettings.Name = "m_groupSettings";
            this.m_groupSettings.Size = new System.Drawing.Size(624, 248);
            this.m_groupSettings.TabIndex = 10;
            this.m_groupSettings.TabStop = false;
            this.m_groupSettings.Text = "FS Settings";
            // 
            // buttonArchive
            // 
            this.buttonArchive.Location = new System.Drawing.Point(525, 67);
            this.buttonArchive.Name = "buttonArchive";
            this.buttonArchive.Size = new System.Drawing.Size(75, 23);
            this.buttonArchive.TabIndex = 57;
            this.buttonArchive.Text = "button1";
            this.buttonArchive.UseVisualStyleBackColor = true;
            this.buttonArchive.Click += new System.EventHandler(this.buttonArchiveClick);
            // 
            // m_groupTel4
            // 
            this.m_groupTel4.Controls.Add(this.m_tel4Box);
            this.m_groupTel4.Controls.Add(this.m_p4);
            this.m_groupTel4.Location = new System.Drawing.Point(464, 184);
            this.m_groupTel4.Name = "m_groupTel4";
            this.m_groupTel4.Size = new System.Drawing.Size(136, 56);
            this.m_groupTel4.TabIndex = 56;
            this.m_groupTel4.TabStop = false;
            this.m_groupTel4.Text = "groupBox1";
            // 
            // m_tel4Box
            // 
            this.m_tel4Box.CheckAsYouType = true;
            this.m_tel4Box.ErrorDisplayTime = 2000;
            this.m_tel4Box.ErrorMessage = "";
            this.m_tel4Box.Location = new System.Drawing.Point(48, 24);
            this.m_tel4Box.MaxLength = 20;
            this.m_tel4Box.Name = "m_tel4Box";
            this.m_tel4Box.ShowError = true;
            this.m_tel4Box.Size = new System.Drawing.Size(72, 20);
            this.m_tel4Box.TabIndex = 31;
            this.m_tel4Box.ValidatingString = "^([#,, ,*,,,0-9]*)$";
            // 
            // m_p4
            // 
            this.m_p4.Location = new System.Drawing.Point(8, 24);
            this.m_p4.Name = "m_p4";
            this.m_p4.Size = new System.Drawing.Size(32, 24);
            this.m_p4.TabIndex = 35;
            this.m_p4.Text = "P";
            // 
            // m_groupTel3
            // 
            this.m_groupTel3.Controls.Add(this.m_tel3Box);
            this.m_groupTel3.Controls.Add(this.m_p3);
            this.m_groupTel3.Location = new System.Drawing.Point(312, 184);
            this.m_groupTel3.Name = "m_groupTel3";
            this.m_groupTel3.Size = new System.Drawing.Size(136, 56);
            this.m_groupTel3.TabIndex = 55;
            this.m_groupTel3.TabStop = false;
            this.m_groupTel3.Text = "groupBox1";
            // 
            // m_tel3Box
            // 
            this.m_tel3Box.CheckAsYouType = true;
            this.m_tel3Box.ErrorDisplayTime = 2000;
            this.m_tel3Box.ErrorMessage = "";
            this.m_tel3Box.Location = new System.Drawing.Point(48, 24);
            this.m_tel3Box.MaxLength = 20;
            this.m_tel3Box.Name = "m_tel3Box";
            this.m_tel3Box.ShowError = true;
            this.m_tel3Box.Size = new System.Drawing.Size(72, 20);
            this.m_tel3Box.TabIndex = 31;
            this.m_tel3Box.ValidatingString = "^([#,, ,*,,,0-9]*)$";
            // 
            // m_p3
            // 
            this.m_p3.Location = new System.Drawing.Point(8, 24);
            this.m_p3.Name = "m_p3";
            this.m_p3.Size = new System.Drawing.Size(32, 24);
            this.m_p3.TabIndex = 35;
            this.m_p3.Text = "P";
            // 
            // m_groupTel2
            // 
            this.m_groupTel2.Controls.Add(this.m_tel2Box);
            this.m_groupTel2.Controls.Add(this.m_p2);
            this.m_groupTel2.Location = new System.Drawing.Point(160, 184);
            this.m_groupTel2.Name = "m_groupTel2";
            this.m_groupTel2.Size = new System.Drawing.Size(136, 56);
            this.m_groupTel2.TabIndex = 54;
            this.m_groupTel2.TabStop = false;
            this.m_groupTel2.Text = "groupBox1";
            // 
            // m_tel2Box
            // 
            this.m_tel2Box.CheckAsYouType = true;
            this.m_tel2Box.ErrorDisplayTime = 2000;
            this.m_tel2Box.ErrorMessage = "";
            this.m_tel2Box.Location = new System.Drawing.Point(48, 24);
            this.m_tel2Box.MaxLength = 20;
            this.m_tel2Box.Name = "m_tel2Box";
            this.m_tel2Box.ShowError = true;
            this.m_tel2Box.Size = new System.Drawing.Size(72, 20);
            this.m_tel2Box.TabIndex = 31;
            this.m_tel2Box.ValidatingString = "^([#,, ,*,,,0-9]*)$";
            // 
            // m_p2
            // 
            this.m_p2.Location = new System.Drawing.Point(8, 24);
            this.m_p2.Name = "m_p2";
            this.m_p2.Size = new System.Drawing.Size(32, 24);
            this.m_p2.TabIndex = 35;
            this.m_p2.Text = "P";
            // 
            // m_groupTel1
            // 
            this.m_groupTel1.Controls.Add(this.m_tel1Box);
            this.m_groupTel1.Controls.Add(this.m_p1);
            this.m_groupTel1.Location = new System.Drawing.Point(8, 184);
            this.m_groupTel1.Name = "m_groupTel1";
            this.m_groupTel1.Size = new System.Drawing.Size(136, 56);
            this.m_groupTel1.TabIndex = 53;
            this.m_groupTel1.TabStop = false;
            this.m_groupTel1.Text = "groupBox1";
            // 
            // m_tel1Box
            // 
            this.m_tel1Box.CheckAsYouType = true;
            this.m_tel1Box.ErrorDisplayTime = 2000;
            this.m_tel1Box.ErrorMessage = "";
            this.m_tel1Box.Location = new System.Drawing.Point(48, 24);
            this.m_tel1Box.MaxLength = 20;
            this.m_tel1Box.Name = "m_tel1Box";
            this.m_tel1Box.ShowError = true;
            this.m_tel1Box.Size = new System.Drawing.Size(72, 20);
            this.m_tel1Box.TabIndex = 31;
            this.m_tel1Box.ValidatingString = "^([#,, ,*,,,0-9]*)$";
            // 
            // m_p1
            // 
            this.m_p1.Location = new System.Drawing.Point(8, 24);
            this.m_p1.Name = "m_p1";
            this.m_p1.Size = new System.Drawing.Size(32, 24);
            this.m_p1.TabIndex = 35;
            this.m_p1.Text = "P";
            // 
            // m_timeLabel
            // 
            this.m_timeLabel.Location = new System.Drawing.Point(16, 80);
            this.m_timeLabel.Name = "m_timeLabel";
            this.m_timeLabel.Size = new System.Drawing.Size(78, 16);
            this.m_timeLabel.TabIndex = 52;
            this.m_timeLabel.Text = "Time";
            // 
            // m_constUpDown
            // 
            this.m_constUpDown.Location = new System.Drawing.Point(296, 104);
            this.m_constUpDown.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.m_constUpDown.Minimum = new decimal(new int[] {
            31,
            0,
            0,
            -2147483648});
            this.m_constUpDown.Name = "m_constUpDown";
            this.m_constUpDown.ReadOnly = true;
            this.m_constUpDown.Size = new System.Drawing.Size(72, 20);
            this.m_constUpDown.TabIndex = 30;
            this.m_constUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_constLabel
            // 
            this.m_constLabel.Location = new System.Drawing.Point(296, 80);
            this.m_constLabel.Name = "m_constLabel";
            this.m_constLabel.Size = new System.Drawing.Size(31, 16);
            this.m_constLabel.TabIndex = 29;
            this.m_constLabel.Text = "const";
            // 
            // m_counterBox
            // 
            this.m_counterBox.Location = new System.Drawing.Point(440, 48);
            this.m_counterBox.MaxLength = 10;
            this.m_counterBox.Name = "m_counterBox";
            this.m_counterBox.ReadOnly = true;
            this.m_counterBox.Size = new System.Drawing.Size(72, 20);
            this.m_counterBox.TabIndex = 28;
            this.m_counterBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_countFire
            // 
            this.m_countFire.Location = new System.Drawing.Point(440, 24);
            this.m_countFire.Name = "m_countFire";
            this.m_countFire.Size = new System.Drawing.Size(44, 16);
            this.m_countFire.TabIndex = 27;
            this.m_countFire.Text = "Counter";
            // 
            // m_timePicker
            // 
            this.m_timePicker.CustomFormat = "HH:mm:ss";
            this.m_timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_timePicker.Location = new System.Drawing.Point(8, 104);
            this.m_timePicker.Name = "m_timePicker";
            this.m_timePicker.ShowUpDown = true;
            this.m_timePicker.Size = new System.Drawing.Size(120, 20);
            this.m_timePicker.TabIndex = 26;
            // 
            // m_datePicker
            // 
            this.m_datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_datePicker.Location = new System.Drawing.Point(136, 104);
            this.m_datePicker.Name = "m_datePicker";
            this.m_datePicker.ShowUpDown = true;
            this.m_datePicker.Size = new System.Drawing.Size(120, 20);
            this.m_datePicker.TabIndex = 25;
            // 
            // m_dateLabel
            // 
            this.m_dateLabel.Location = new System.Drawing.Point(136, 80);
            this.m_dateLabel.Name = "m_dateLabel";
            this.m_dateLabel.Size = new System.Drawing.Size(78, 16);
            this.m_dateLabel.TabIndex = 24;
            this.m_dateLabel.Text = "Date";
            // 
            // m_radioRussian
            // 
            this.m_radioRussian.Location = new System.Drawing.Point(280, 136);
            this.m_radioRussian.Name = "m_radioRussian";
            this.m_radioRussian.Size = new System.Drawing.Size(84, 16);
            this.m_radioRussian.TabIndex = 23;
            this.m_radioRussian.Text = "Russian";
            // 
            // m_checkModem
            // 
            this.m_checkModem.Location = new System.Drawing.Point(440, 96);
            this.m_checkModem.Name = "m_checkModem";
            this.m_checkModem.Size = new System.Drawing.Size(158, 24);
            this.m_checkModem.TabIndex = 22;
            this.m_checkModem.Text = "Modem Present";
            // 
            // m_languageLabel
            // 
            this.m_languageLabel.Location = new System.Drawing.Point(8, 136);
            this.m_languageLabel.Name = "m_languageLabel";
            this.m_languageLabel.Size = new System.Drawing.Size(88, 16);
            this.m_languageLabel.TabIndex = 21;
            this.m_languageLabel.Text = "Language";
            // 
            // m_radioEnglish
            // 
            this.m_radioEnglish.Checked = true;
            this.m_radioEnglish.Location = new System.Drawing.Point(112, 136);
            this.m_radioEnglish.Name = "m_radioEnglish";
            this.m_radioEnglish.Size = new System.Drawing.Size(88, 16);
            this.m_radioEnglish.TabIndex = 20;
            this.m_radioEnglish.TabStop = true;
            this.m_radioEnglish.Text = "English";
            // 
            // m_radioBulgarian
            // 
            this.m_radioBulgarian.Location = new System.Drawing.Point(200, 136);
            this.m_radioBulgarian.Name = "m_radioBulgarian";
            this.m_radioBulgarian.Size = new System.Drawing.Size(88, 16);
            this.m_radioBulgarian.TabIndex = 19;
            this.m_radioBulgarian.Text = "Bulgarian";
            // 
            // m_controlledOutputsLabel
            // 
            this.m_controlledOutputsLabel.Location = new System.Drawing.Point(8, 160);
            this.m_controlledOutputsLabel.Name = "m_controlledOutputsLabel";
            this.m_controlledOutputsLabel.Size = new System.Drawing.Size(188, 16);
            this.m_controlledOutputsLabel.TabIndex = 17;
            this.m_controlledOutputsLabel.Text = "Denied Controlled Outputs fire";
            // 
            // m_idNumberBox
            // 
            this.m_idNumberBox.CheckAsYouType = true;
            this.m_idNumberBox.ErrorDisplayTime = 2000;
            this.m_idNumberBox.ErrorMessage = "";
            this.m_idNumberBox.Location = new System.Drawing.Point(136, 48);
            this.m_idNumberBox.MaxLength = 4;
            this.m_idNumberBox.Name = "m_idNumberBox";
            this.m_idNumberBox.ShowError = true;
            this.m_idNumberBox.Size = new System.Drawing.Size(112, 20);
            this.m_idNumberBox.TabIndex = 16;
            this.m_idNumberBox.Text = "1234";
            this.m_idNumberBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_idNumberBox.ValidatingString = "^([0-9]*)$";
            // 
            // m_recognitionTimeBox
            // 
            this.m_recognitionTimeBox.CheckAsYouType = true;
            this.m_recognitionTimeBox.ErrorDisplayTime = 2000;
            this.m_recognitionTimeBox.ErrorMessage = "";
            this.m_recognitionTimeBox.Location = new System.Drawing.Point(12, 48);
            this.m_recognitionTimeBox.MaxLength = 3;
            this.m_recognitionTimeBox.Name = "m_recognitionTimeBox";
            this.m_recognitionTimeBox.ShowError = true;
            this.m_recognitionTimeBox.Size = new System.Drawing.Size(116, 20);
            this.m_recognitionTimeBox.TabIndex = 15;
            this.m_recognitionTimeBox.Text = "80";
            this.m_recognitionTimeBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_recognitionTimeBox.ValidatingString = "^([0-9]*)$";
            // 
            // m_baudCombo
            // 
            this.m_baudCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_baudCombo.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600"});
            this.m_baudCombo.Location = new System.Drawing.Point(264, 48);
            this.m_baudCombo.Name = "m_baudCombo";
            this.m_baudCombo.Size = new System.Drawing.Size(152, 21);
            this.m_baudCombo.TabIndex = 14;
            // 
            // m_baudLabel
            // 
            this.m_baudLabel.Location = new System.Drawing.Point(264, 24);
            this.m_baudLabel.Name = "m_baudLabel";
            this.m_baudLabel.Size = new System.Drawing.Size(58, 16);
            this.m_baudLabel.TabIndex = 11;
            this.m_baudLabel.Text = "Baud Rate";
            // 
            // m_idLabel
            // 
            this.m_idLabel.Location = new System.Drawing.Point(136, 24);
            this.m_idLabel.Name = "m_idLabel";
            this.m_idLabel.Size = new System.Drawing.Size(59, 16);
            this.m_idLabel.TabIndex = 10;
            this.m_idLabel.Text = "ID Number";
            // 
            // m_recognitionLabel
            // 
            this.m_recognitionLabel.Location = new System.Drawing.Point(12, 24);
            this.m_recognitionLabel.Name = "m_recognitionLabel";
            this.m_recognitionLabel.Size = new System.Drawing.Size(92, 16);
            this.m_recognitionLabel.TabIndex = 9;
            this.m_recognitionLabel.Text = "Recognition Time";
            // 
            // FS5200CentralSettingPanel
            // 
            this.Controls.Add(this.m_groupSettings);
            this.Name = "FS5200CentralSettingPanel";
            this.Size = new System.Drawing.Size(624, 248);
            this.m_groupSettings.ResumeLayout(false);
            this.m_groupSettings.PerformLayout();
            this.m_groupTel4.ResumeLayout(false);
            this.m_groupTel4.PerformLayout();
            this.m_groupTel3.ResumeLayout(false);
            this.m_groupTel3.PerformLayout();
            this.m_groupTel2.ResumeLayout(false);
            this.m_groupTel2.PerformLayout();
            this.m_groupTel1.ResumeLayout(false);
            this.m_groupTel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_constUpDown)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This creates the components container that Dispose later releases. It selects the first
		/// baud item so the combo never starts with no selection. It creates the outputs box and
		/// subscribes to the archive event, inside one suspend/resume of layout.
		/// </summary>
		private void initClass()
		{
            this.SuspendLayout();
            components = new System.ComponentModel.Container();
			m_baudCombo.SelectedIndex = 0;
		
			m_enabledControlledOutputs = new MIRINIACheckedBox();
			m_groupSettings.Controls.Add(m_enabledControlledOutputs);
			components.Add(m_enabledControlledOutputs);

            attachHandlers();
	
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Baud and language are set by index, so a stored value outside their known cases leaves
        /// the previous selection in place. The time and date pickers always show the current local
        /// clock, not anything taken from the settings.
        /// </summary>
        public void setControlsData(FS5200CentralSettings fireType1Settings, int enabledOutputs, int fireCounter)
		{
			setBaudCombo(fireType1Settings.BaudRate);
			setLanguageRadio(fireType1Settings.Language);
            m_timePicker.Value = System.DateTime.Now;
            m_datePicker.Value = System.DateTime.Now;
            // The counter is cleared first, so a fireCounter of -1 or less leaves it blank. A
            // value of 0 shows "0".
            m_counterBox.Text = string.Empty;

            if (m_counterBox.Text == string.Empty && fireCounter > -1)
            {
                m_counterBox.Text = fireCounter.ToString();
            }

			m_checkModem.Checked = fireType1Settings.ModemEnabled;
			m_recognitionTimeBox.Text = fireType1Settings.RecognitionTime.ToString();
			m_idNumberBox.Text = fireType1Settings.NewIDNumber.ToString();

            m_p1.Checked = fireType1Settings.P1;
            m_p2.Checked = fireType1Settings.P2;
            m_p3.Checked = fireType1Settings.P3;
            m_p4.Checked = fireType1Settings.P4;

            m_tel1Box.Text = fireType1Settings.Telephone1;
            m_tel2Box.Text = fireType1Settings.Telephone2;
            m_tel3Box.Text = fireType1Settings.Telephone3;
            m_tel4Box.Text = fireType1Settings.Telephone4;

			// The stored outputs byte and the separate enabledOutputs argument are both handed to
			// the checked box, which owns their display.
			m_enabledControlledOutputs.setControlsData(fireType1Settings.EnabledControlledOutputsByte, enabledOutputs);
		}

        /// <summary>
        /// Each call returns a new object. Time, date, const and counter are not read back. If no
        /// baud item or language radio is selected, the matching switch or if-chain leaves that
        /// property at whatever the constructor set.
        /// </summary>
        public FS5200CentralSettings getControlsData()
		{
            FS5200CentralSettings fireType1Settings = new FS5200CentralSettings();
			switch(m_baudCombo.SelectedIndex)
			{
				case 0:
					fireType1Settings.BaudRate = 0;
					break;
				case 1:
					fireType1Settings.BaudRate = 1;
					break;
				case 2:
					fireType1Settings.BaudRate = 2;
					break;
				case 3:
					fireType1Settings.BaudRate = 3;
					break;
			}

			fireType1Settings.ModemEnabled = m_checkModem.Checked;

			// This mapping is the reverse of setLanguageRadio: English becomes 1, Bulgarian 0 and
			// Russian 2. Changing one side without the other swaps languages on a round trip.
			if(m_radioEnglish.Checked)
			{
				fireType1Settings.Language = 1;
			}
			else if(m_radioBulgarian.Checked)
			{
				fireType1Settings.Language = 0;
			}
            else if (m_radioRussian.Checked)
            {
                fireType1Settings.Language = 2;
            }
            // The text boxes accept digits only, up to 3 characters for recognition time and 4 for
            // the ID number. The numeric limits of 0–255 and 0–9999 appear only in the error
            // messages built by changeLanguage.
            fireType1Settings.RecognitionTime = Utils.GetIntValueFromText(m_recognitionTimeBox.Text);
            fireType1Settings.NewIDNumber = Utils.GetIntValueFromText(m_idNumberBox.Text);

            fireType1Settings.Telephone1 = m_tel1Box.Text;
            fireType1Settings.Telephone2 = m_tel2Box.Text;
            fireType1Settings.Telephone3 = m_tel3Box.Text;
            fireType1Settings.Telephone4 = m_tel4Box.Text;

            fireType1Settings.P1 = m_p1.Checked;
            fireType1Settings.P2 = m_p2.Checked;
            fireType1Settings.P3 = m_p3.Checked;
            fireType1Settings.P4 = m_p4.Checked;

			fireType1Settings.EnabledControlledOutputsByte = m_enabledControlledOutputs.getControlsData();

			return fireType1Settings;
		}

        #region Component properties
        /// <summary>
        /// These properties expose the live controls themselves, so callers can read or change
        /// fields outside the setControlsData/getControlsData pair.
        /// </summary>
        public MIRINIACheckedBox EnabledControlledOutputs
        {
            get
            {
                return this.m_enabledControlledOutputs;
            }
        }

        public DateTimePicker TimePicker
        {
            get
            {
                return this.m_timePicker;
            }
        }

        public DateTimePicker DatePicker
        {
            get
            {
                return this.m_datePicker;
            }
        }

        public NumericUpDown ConstUpDown
        {
            get
            {
                return this.m_constUpDown;
            }
        }

        public TextBox CounterBox
        {
            get
            {
                return this.m_counterBox;
            }
        }

        public TextBox IDNumberBox
        {
            get
            {
                return this.m_idNumberBox;
            }
        }

        public TextBox RecognitionTimeBox
        {
            get
            {
                return this.m_recognitionTimeBox;
            }
        }

        /// <summary>
        /// The index matches the combo's item order, so 0 selects "1200" and 3 selects "9600". Any
        /// other value leaves the current selection unchanged.
        /// </summary>
        public void setBaudCombo(int index)
        {
            switch (index)
            {
                case 0:
                    this.m_baudCombo.SelectedIndex = 0;
                    break;
                case 1:
                    this.m_baudCombo.SelectedIndex = 1;
                    break;
                case 2:
                    this.m_baudCombo.SelectedIndex = 2;
                    break;
                case 3:
                    this.m_baudCombo.SelectedIndex = 3;
                    break;
            }
        }

        public CheckBox ModemCheck
        {
            get
            {
                return this.m_checkModem;
            }
        }
        public CheckBox P1
        {
            get
            {
                return this.m_p1;
            }
        }
        public TextBox Telephone1Box
        {
            get
            {
                return this.m_tel1Box;
            }
        }
        public CheckBox P2
        {
            get
            {
                return this.m_p2;
            }
        }
        public TextBox Telephone2Box
        {
            get
            {
                return this.m_tel2Box;
            }
        }
        public CheckBox P3
        {
            get
            {
                return this.m_p3;
            }
        }
        public TextBox Telephone3Box
        {
            get
            {
                return this.m_tel3Box;
            }
        }
        public CheckBox P4
        {
            get
            {
                return this.m_p4;
            }
        }
        public TextBox Telephone4Box
        {
            get
            {
                return this.m_tel4Box;
            }
        }

        /// <summary>
        /// 0 selects Bulgarian, 1 English and 2 Russian. The three radios share one container, so
        /// checking one clears the others. Other values change nothing.
        /// </summary>
        public void setLanguageRadio(byte index)
        {
            switch (index)
            {
                case 0:
                    this.m_radioBulgarian.Checked = true;
                    break;
                case 1:
                    this.m_radioEnglish.Checked = true;
                    break;
                case 2:
                    this.m_radioRussian.Checked = true;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Captions come from Resources by key, while the telephone error texts and the archive
        /// button caption come from Res. A missing key in one source does not affect the other.
        /// </summary>
        public void changeLanguage()
        {
            this.m_groupSettings.Text = Resources.getString("central.panel.group");
            m_recognitionLabel.Text = Resources.getString("central.panel.recognition");
            m_idLabel.Text = Resources.getString("central.panel.id");
            m_baudLabel.Text = Resources.getString("central.panel.baud");
            m_controlledOutputsLabel.Text = Resources.getString("central.panel.outputs");
            m_checkModem.Text = Resources.getString("central.panel.modem.present");
            m_languageLabel.Text = Resources.getString("central.panel.language");
            m_radioBulgarian.Text = Resources.getString("central.panel.language.bg");
            m_radioEnglish.Text = Resources.getString("central.panel.language.eng");
            m_radioRussian.Text = Resources.getString("central.panel.language.rus");
            m_dateLabel.Text = Resources.getString("central.panel.date");
            m_timeLabel.Text = Resources.getString("central.panel.time");
            m_groupTel1.Text = Resources.getString("central.panel.tel.1");
            m_groupTel2.Text = Resources.getString("central.panel.tel.2");
            m_groupTel3.Text = Resources.getString("central.panel.tel.3");
            m_groupTel4.Text = Resources.getString("central.panel.tel.4");
            m_constLabel.Text = Resources.getString("central.panel.const");
            m_countFire.Text = Resources.getString("central.panel.count");
            // The error text is the field's own caption followed by the allowed interval. For
            // recognition time that is 0 to byte.MaxValue, which is 255.
            m_recognitionTimeBox.ErrorMessage = Resources.getString("central.panel.recognition") + MIRINIAValidator.BaseValidator.getIntervalString(0, byte.MaxValue);
            m_idNumberBox.ErrorMessage = Resources.getString("central.panel.id") + MIRINIAValidator.BaseValidator.getIntervalString(0, 9999);

            m_tel2Box.ErrorMessage = Res.TelephoneIncorrctValue;
            m_tel1Box.ErrorMessage = Res.TelephoneIncorrctValue;
            m_tel3Box.ErrorMessage = Res.TelephoneIncorrctValue;
            m_tel4Box.ErrorMessage = Res.TelephoneIncorrctValue;

            this.buttonArchive.Text = Res.ArchiveReview;
        }

        /// <summary>
        /// Disabling the panel disables every child control, including the archive button, so
        /// read-only mode blocks the archive dialog as well.
        /// </summary>
        internal void SetReadonly(bool readOnly)
        {
            this.Enabled = !readOnly;
        }

        /// <summary>
        /// This delegate lets showDialog be marshalled through Control.Invoke, which takes a
        /// Delegate.
        /// </summary>
        private delegate void ActionDelegate();

        /// <summary>
        /// This value is read each time the archive dialog opens, so it must be assigned before a
        /// click or an archive event for the dialog to receive it.
        /// </summary>
        public FS5200Settings TempSettings { get; set; }

        /// <summary>
        /// When this is called from a thread other than the one that owns the control, Invoke runs
        /// showDialog on the UI thread and blocks the caller until the dialog closes.
        /// </summary>
        private void buttonArchiveClick(Object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ActionDelegate(showDialog));
                return;
            }

            showDialog();
        }

        /// <summary>
        /// A form shown with ShowDialog is not disposed when it closes, so it is disposed
        /// explicitly once the modal call returns.
        /// </summary>
        private void showDialog()
        {
            ArchiveForm archiveForm = new ArchiveForm(this.TempSettings);

            archiveForm.ShowDialog();
            archiveForm.Dispose();
        }
    }
}
