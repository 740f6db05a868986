/*
 * A WinForms user control for viewing and editing a central unit's settings: baud rate, language,
 * recognition time, ID number, modem flag, four telephone numbers with P check boxes and a checked
 * box of controlled outputs, plus a counter, time and date pickers and a read-only "const"
 * spinner. setControlsData copies an FS5100CentralSettings object into the controls, and
 * getControlsData builds a new one from them, turning the baud combo position into code 0-3 and
 * the language radios into code 0-2. The constructor runs the designer setup, then initClass,
 * which adds the checked box and subscribes to the "ArchiveEnd" event. Dispose removes that
 * subscription. The archive button and that event both open ArchiveForm with TempSettings on the
 * UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using MIRINIA.FS5200;
using Cysatro.CommonUtilities;

namespace MIRINIA.FS5100 {
	public class FS5100CentralSettingPanel : UserControl, MIRINIA.IChangeLanguage {
		/// <summary>
		/// InitializeComponent must run first, because initClass uses m_baudCombo and
		/// m_groupSettings, which it creates.
		/// </summary>
		public FS5100CentralSettingPanel() {
			InitializeComponent();
			initClass();
		}

		/// <summary>
		/// WinForms calls this after the control is added to a container, so these bounds replace
		/// the designer Locations. Each column is 170 wide with an 18 px gap, so the top row lands
		/// at x = 18, 206, 394 and 582, and the archive button at 770. Each value box starts at its
		/// label's Bottom. The three language radios sit side by side with no gap.
		/// </summary>
		protected override void InitLayout()
		{
			this.m_recognitionLabel.SetBounds(18, 20, 170, 18);
			this.m_recognitionTimeBox.SetBounds(this.m_recognitionLabel.Left, this.m_recognitionLabel.Bottom, 170, 18);

			this.m_idLabel.SetBounds(this.m_recognitionLabel.Right + 18, this.m_recognitionLabel.Top, 170, 18);
			this.m_idNumberBox.SetBounds(this.m_idLabel.Left, this.m_idLabel.Bottom, 170, 18);

			this.m_baudLabel.SetBounds(this.m_idLabel.Right + 18, this.m_idLabel.Top, 170, 18);
			this.m_baudCombo.SetBounds(this.m_baudLabel.Left, this.m_baudLabel.Bottom, 170, 18);

			this.m_countFireLabel.SetBounds(this.m_baudLabel.Right + 18, this.m_baudLabel.Top, 170, 18);
			this.m_counterBox.SetBounds(this.m_countFireLabel.Left, this.m_countFireLabel.Bottom, 170, 18);
			this.buttonArchive.SetBounds(this.m_counterBox.Right + 18, this.m_counterBox.Top-2, 170, 23);

			this.m_timeLabel.SetBounds(this.m_recognitionTimeBox.Left, this.m_recognitionTimeBox.Bottom+5, 170, 18);
			this.m_timePicker.SetBounds(this.m_timeLabel.Left, this.m_timeLabel.Bottom, 170, 18);
			this.m_dateLabel.SetBounds(this.m_timeLabel.Right+18, this.m_timeLabel.Top, 170, 18);
			this.m_datePicker.SetBounds(this.m_dateLabel.Left, this.m_dateLabel.Bottom, 170, 18);

			this.m_constLabel.SetBounds(this.m_dateLabel.Right+18, this.m_dateLabel.Top, 170, 18);
			this.m_constUpDown.SetBounds(this.m_constLabel.Left, this.m_constLabel.Bottom, 170, 18);
			this.m_checkModem.SetBounds(this.m_constUpDown.Right+18, this.m_constUpDown.Top, 170, 18);

			this.m_languageLabel.SetBounds(this.m_timePicker.Left, this.m_timePicker.Bottom+5, 170, 18);
			this.m_radioEnglish.SetBounds(this.m_languageLabel.Left, this.m_languageLabel.Bottom, 170, 18);
			this.m_radioBulgarian.SetBounds(this.m_radioEnglish.Right, this.m_radioEnglish.Top, 170, 18);
			this.m_radioRussian.SetBounds(this.m_radioBulgarian.Right, this.m_radioBulgarian.Top, 170, 18);

			this.m_controlledOutputsLabel.SetBounds(this.m_radioEnglish.Left, this.m_radioEnglish.Bottom+5, 340, 18);
			// Only the position is set here; the checked box keeps its own size. Its x is 18 + 340
			// + 18 = 376, to the right of the wide outputs label. The box is created in initClass,
			// which runs before this method.
			this.m_enabledControlledOutputs.SetBounds(this.m_controlledOutputsLabel.Right+18, this.m_controlledOutputsLabel.Top, m_enabledControlledOutputs.Width, m_enabledControlledOutputs.Height);

			this.m_groupTel1.SetBounds(m_controlledOutputsLabel.Left, m_controlledOutputsLabel.Bottom+5, 170, 48);
			// These coordinates are relative to the group box, so each telephone group repeats (5,
			// 20). The phone box starts at the check box's Right, 36.
			this.m_p1.SetBounds(5, 20, 31, 18);
			this.m_tel1Box.SetBounds(m_p1.Right, m_p1.Top, 115, 18);

			this.m_groupTel2.SetBounds(m_groupTel1.Right+18, m_groupTel1.Top, 170, 48);
			this.m_p2.SetBounds(5, 20, 31, 18);
			this.m_tel2Box.SetBounds(m_p2.Right, m_p2.Top, 115, 18);

			this.m_groupTel3.SetBounds(m_groupTel2.Right+18, m_groupTel2.Top, 170, 48);
			this.m_p3.SetBounds(5, 20, 31, 18);
			this.m_tel3Box.SetBounds(m_p3.Right, m_p3.Top, 115, 18);

			this.m_groupTel4.SetBounds(m_groupTel3.Right+18, m_groupTel3.Top, 170, 48);
			this.m_p4.SetBounds(5, 20, 31, 18);
			this.m_tel4Box.SetBounds(m_p4.Right, m_p4.Top, 115, 18);

			// The panel height follows the last row, leaving 10 px below the fourth telephone
			// group.
			this.Height = m_groupTel4.Bottom+10;
		}

		/// <summary>
		/// The ArchiveEnd listener is removed before the panel is torn down, so a later event
		/// cannot reach a disposed panel. components also disposes the checked box added in
		/// initClass.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				detachHandlers();
				if (components != null) {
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
		private void InitializeComponent() {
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
			this.m_countFireLabel = new System.Windows.Forms.Label();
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
			this.m_groupSettings.SuspendLayout();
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
			this.m_groupSettings.Controls.Add(this.m_countFireLabel);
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
			this.m_groupSettings.Size = new System.Drawing.Size(640, 248);
			this.m_groupSettings.TabIndex = 10;
			this.m_groupSettings.TabStop = false;
			this.m_groupSettings.Text = "FS Settings";
			// 
			// buttonArchive
			// 
			this.buttonArchive.Location = new System.Drawing.Point(540, 46);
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
            32,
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
			// m_countFireLabel
			// 
			this.m_countFireLabel.Location = new System.Drawing.Point(440, 24);
			this.m_countFireLabel.Name = "m_countFireLabel";
			this.m_countFireLabel.Size = new System.Drawing.Size(44, 16);
			this.m_countFireLabel.TabIndex = 27;
			this.m_countFireLabel.Text = "Counter";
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
			this.m_datePicker.CustomFormat = "dd-MM-yy";
			this.m_datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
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
			// FS5100CentralSettingPanel
			// 
			this.Controls.Add(this.m_groupSettings);
			this.Name = "FS5100CentralSettingPanel";
			this.Size = new System.Drawing.Size(640, 248);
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
		/// The designer code does not create components, so it is created here. SelectedIndex 0
		/// starts the combo on its first item, "1200". The checked box is added to the group so it
		/// is shown, and to components so Dispose frees it. ResumeLayout(false) skips an immediate
		/// layout pass.
		/// </summary>
		private void initClass() {
			SuspendLayout();

			components = new System.ComponentModel.Container();

			m_baudCombo.SelectedIndex = 0;

			m_enabledControlledOutputs = new UIControls.MIRINIACheckedBox();
			m_groupSettings.Controls.Add(m_enabledControlledOutputs);
			components.Add(m_enabledControlledOutputs);

			attachHandlers();

			ResumeLayout(false);
		}

		private void attachHandlers() {
			// buttonArchiveClick serves both the button and this named event. It checks
			// InvokeRequired, so the event may be raised off the UI thread.
			CommonUtilities.EventManager.addListener("ArchiveEnd", buttonArchiveClick); 
		}

		private void detachHandlers() {
			CommonUtilities.EventManager.removeListener("ArchiveEnd", buttonArchiveClick);  
		}

		private System.ComponentModel.Container components;
		private System.Windows.Forms.ComboBox	m_baudCombo;
		private System.Windows.Forms.GroupBox	m_groupSettings;
		private System.Windows.Forms.Label		m_controlledOutputsLabel;
		private System.Windows.Forms.Label		m_baudLabel;
		private System.Windows.Forms.Label		m_idLabel;
		private System.Windows.Forms.Label		m_recognitionLabel;
        private System.Windows.Forms.RadioButton m_radioBulgarian;
        private System.Windows.Forms.RadioButton m_radioEnglish;
        private System.Windows.Forms.Label m_languageLabel;
        private System.Windows.Forms.CheckBox m_checkModem;
        private System.Windows.Forms.RadioButton m_radioRussian;
        private System.Windows.Forms.Label m_dateLabel;
        private UIControls.MIRINIACheckedBox m_enabledControlledOutputs;
        private System.Windows.Forms.DateTimePicker m_timePicker;
        private System.Windows.Forms.DateTimePicker m_datePicker;
        private System.Windows.Forms.Label m_constLabel;
        private System.Windows.Forms.NumericUpDown m_constUpDown;
        private System.Windows.Forms.Label m_timeLabel;
        private System.Windows.Forms.GroupBox m_groupTel1;
        private System.Windows.Forms.CheckBox m_p1;
        private UIControls.RegTextBox m_recognitionTimeBox;
        private UIControls.RegTextBox m_idNumberBox;
        private UIControls.RegTextBox m_tel2Box;
        private UIControls.RegTextBox m_tel1Box;
        private UIControls.RegTextBox m_tel3Box;
        private UIControls.RegTextBox m_tel4Box;
        private System.Windows.Forms.GroupBox m_groupTel2;
        private System.Windows.Forms.CheckBox m_p2;
        private System.Windows.Forms.GroupBox m_groupTel3;
        private System.Windows.Forms.CheckBox m_p3;
        private System.Windows.Forms.GroupBox m_groupTel4;
        private System.Windows.Forms.CheckBox m_p4;
        private System.Windows.Forms.Label m_countFireLabel;
        private System.Windows.Forms.Button buttonArchive;
        private System.Windows.Forms.TextBox m_counterBox;

		/// <summary>
		/// TempSettings is handed to ArchiveForm when the dialog opens. Nothing in this class sets
		/// it, so a caller must assign it first.
		/// </summary>
		public FS5100Settings TempSettings { get; set;}
		/// <summary>
		/// The time and date pickers get the current local time, not values from the settings. The
		/// counter is cleared first and filled only when fireCounter &gt; -1: 0 shows "0", and -1
		/// leaves it blank. Baud or language codes outside the known range leave the previous
		/// selection in place.
		/// </summary>
		public void setControlsData(FS5100CentralSettings fireType1Settings, int enabledOutputs, int fireCounter) {
			setBaudCombo(fireType1Settings.BaudRate);
			setLanguageRadio(fireType1Settings.Language);
			this.m_timePicker.Value = DateTime.Now;
			this.m_datePicker.Value = DateTime.Now;
			this.m_counterBox.Text = string.Empty;
			if(this.m_counterBox.Text == string.Empty && fireCounter > -1) {
				this.m_counterBox.Text = fireCounter.ToString();
			}
			this.m_checkModem.Checked = fireType1Settings.ModemEnabled;
			this.m_recognitionTimeBox.Text = fireType1Settings.RecognitionTime.ToString();
			this.m_idNumberBox.Text = fireType1Settings.NewIDNumber.ToString();

			m_p1.Checked = fireType1Settings.P1;
			m_p2.Checked = fireType1Settings.P2;
			m_p3.Checked = fireType1Settings.P3;
			m_p4.Checked = fireType1Settings.P4;
			m_tel1Box.Text = fireType1Settings.Telephone1;
			m_tel2Box.Text = fireType1Settings.Telephone2;
			m_tel3Box.Text = fireType1Settings.Telephone3;
			m_tel4Box.Text = fireType1Settings.Telephone4;

			// The stored byte and the caller's enabledOutputs are both passed to the checked box,
			// which handles them.
			this.m_enabledControlledOutputs.setControlsData(fireType1Settings.EnabledControlledOutputsByte, enabledOutputs);
		}

		/// <summary>
		/// The result is always a new object. Time, date, const and counter are not copied into it.
		/// For example, with "9600" selected the index is 3, so BaudRate becomes 3. If no item or
		/// no radio is selected, the matching field keeps whatever FS5100CentralSettings sets by
		/// default.
		/// </summary>
		public FS5100CentralSettings getControlsData() {
			FS5100CentralSettings fireType1Settings = new FS5100CentralSettings();

			switch(m_baudCombo.SelectedIndex) {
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
				default:
					break;
			}

			fireType1Settings.ModemEnabled = m_checkModem.Checked;
			if(m_radioEnglish.Checked) {
				//language in FireType1Settings class begining from 0
				fireType1Settings.Language = 0;
			} else if(m_radioBulgarian.Checked) {
				fireType1Settings.Language = 1;
			} else if(m_radioRussian.Checked) {
				fireType1Settings.Language = 2;
			}

			// The text boxes only check the digit pattern and length as the user types; the ranges
			// 0-255 and 0-9999 appear only in their error messages.
			fireType1Settings.RecognitionTime = Utils.GetIntValueFromText(this.m_recognitionTimeBox.Text);
			fireType1Settings.NewIDNumber = Utils.GetIntValueFromText(this.m_idNumberBox.Text);
			fireType1Settings.Telephone1 = m_tel1Box.Text;
			fireType1Settings.Telephone2 = m_tel2Box.Text;
			fireType1Settings.Telephone3 = m_tel3Box.Text;
			fireType1Settings.Telephone4 = m_tel4Box.Text;
			fireType1Settings.P1 = m_p1.Checked;
			fireType1Settings.P2 = m_p2.Checked;
			fireType1Settings.P3 = m_p3.Checked;
			fireType1Settings.P4 = m_p4.Checked;

			fireType1Settings.EnabledControlledOutputsByte = this.m_enabledControlledOutputs.getControlsData();

			return fireType1Settings;
		}

		public UIControls.MIRINIACheckedBox EnabledControlledOutputs {
			get {return m_enabledControlledOutputs;}
		}

		/// <summary>
		/// These properties return the live child controls. Callers can read and set values such as
		/// time, date, const and counter, which getControlsData does not collect.
		/// </summary>
		public DateTimePicker TimePicker {
			get {
				return this.m_timePicker;
			}
		}

		public DateTimePicker DatePicker {
			get {
				return this.m_datePicker;
			}
		}

		public NumericUpDown ConstUpDown {
			get {
				return this.m_constUpDown;
			}
		}

		public TextBox CounterBox {
			get {
				return this.m_counterBox;
			}
		}

		public TextBox IDNumberBox {
			get {
				return m_idNumberBox;
			}
		}

		public TextBox RecognitionTimeBox {
			get {
				return m_recognitionTimeBox;
			}
		}

		/// <summary>
		/// index is the combo position and matches the BaudRate code in getControlsData. Values
		/// outside 0-3 keep the current selection.
		/// </summary>
		public void setBaudCombo(int index) {
			switch(index) {
				case 0:
					m_baudCombo.SelectedIndex = 0;
					break;
				case 1:
					m_baudCombo.SelectedIndex = 1;
					break;
				case 2:
					m_baudCombo.SelectedIndex = 2;
					break;
				case 3:
					m_baudCombo.SelectedIndex = 3;
					break;
				default:
					break;
			}
		}

		public CheckBox ModemCheck {
			get {
				return this.m_checkModem;
			}
		}

		/// <summary>
		/// 0 selects English, 1 Bulgarian and 2 Russian. Any other byte leaves the current radio
		/// checked.
		/// </summary>
		public void setLanguageRadio(byte index) {
			switch(index) {
				case 0:
					//English
					m_radioEnglish.Checked = true;
					break;
				case 1:
					//Bulgarian
					m_radioBulgarian.Checked = true;
					break;
				case 2:
					//Russian
					m_radioRussian.Checked = true;
					break;
				default:
					break;
			}
		}

		public CheckBox P1 {
			get {
				return m_p1;
			}
		}

		public TextBox Telephone1Box {
			get {
				return m_tel1Box;
			}
		}

		public CheckBox P2 {
			get {
				return m_p2;
			}
		}

		public TextBox Telephone2Box {
			get {
				return m_tel2Box;
			}
		}

		public CheckBox P3 {
			get {
				return m_p3;
			}
		}

		public TextBox Telephone3Box {
			get {
				return m_tel3Box;
			}
		}

		public CheckBox P4 {
			get {
				return m_p4;
			}
		}

		public TextBox Telephone4Box {
			get {
				return m_tel4Box;
			}
		}

		#region IChangeLanguage Members

		/// <summary>
		/// The designer texts, including "button1" on the archive button, stay until a caller
		/// invokes this. The recognition and ID error messages join the label text with an interval
		/// string for 0-255 and 0-9999. All four phone boxes share one message.
		/// </summary>
		public void changeLanguage() {
			m_groupSettings.Text = Resources.getString("central.panel.group");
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
			m_countFireLabel.Text = Resources.getString("central.panel.count");
			m_recognitionTimeBox.ErrorMessage = Resources.getString("central.panel.recognition") +
				MIRINIAValidator.BaseValidator.getIntervalString(0, 255);
			m_idNumberBox.ErrorMessage = Resources.getString("central.panel.id") +
				MIRINIAValidator.BaseValidator.getIntervalString(0, 9999);
			m_tel2Box.ErrorMessage = Res.TelephoneIncorrctValue;
			m_tel1Box.ErrorMessage = Res.TelephoneIncorrctValue;
			m_tel3Box.ErrorMessage = Res.TelephoneIncorrctValue;
			m_tel4Box.ErrorMessage = Res.TelephoneIncorrctValue;
			buttonArchive.Text = Res.ArchiveReview;
		}
		#endregion

		/// <summary>
		/// Disabling the whole control also disables every child, including the archive button.
		/// </summary>
		internal void SetReadonly(bool readOnly) {
			Enabled = !readOnly;
		}

		/// <summary>
		/// When called from another thread, Invoke runs showDialog on the UI thread and waits for
		/// it, so the modal form is owned by the right thread.
		/// </summary>
		private void buttonArchiveClick(object sender, EventArgs e) {
			if(this.InvokeRequired == true) {
				Invoke(new ActionDelegate(showDialog));
			} else {
				this.showDialog();
			}
		}

		/// <summary>
		/// ShowDialog blocks until the form closes. A modal form is not disposed when it closes, so
		/// it is disposed here.
		/// </summary>
		private void showDialog() {
			ArchiveForm openForm = new ArchiveForm(TempSettings);
			openForm.ShowDialog();
			openForm.Dispose();
		}

		/// <summary>
		/// A parameterless delegate, so showDialog can be passed to Invoke.
		/// </summary>
		private delegate void ActionDelegate();
	}
}
