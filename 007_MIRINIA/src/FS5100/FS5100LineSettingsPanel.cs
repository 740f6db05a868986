/*
 * Provides the user control for editing one line's settings: a disabled check, a removed-PI check,
 * seven numeric text boxes and four checked-box lists for controlled and relay outputs.
 * setControlsData copies an FS5100LineSettings into the controls, and getControlsData builds a new
 * FS5100LineSettings from them. The line number has no control of its own, so it is kept in a
 * field between those two calls. InitLayout replaces the designer coordinates with a grid of
 * 170-pixel columns, each placed relative to its neighbour. changeLanguage loads every visible
 * text and error message from resource keys; it runs in the constructor and can be run again
 * through IChangeLanguage.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cysatro.CommonUtilities;
using UIControls;
using MIRINIA.MIRINIAValidator;
using MIRINIA;

namespace MIRINIA.FS5100
{
	/// <summary>
	/// Summary description for LineSettingsPanel.
	/// </summary>
	public class FS5100LineSettingsPanel : System.Windows.Forms.UserControl, IChangeLanguage
	{
		#region Labels
		private System.Windows.Forms.Label m_controlledOtputsFire1Label;
		private System.Windows.Forms.Label m_numberOfChecksLabel;
		private System.Windows.Forms.Label m_treshhold1Label;
		private System.Windows.Forms.Label m_time1to2Label;
		private System.Windows.Forms.Label m_treshhold2Label;
		private System.Windows.Forms.Label m_treshholdShortCircuitLabel;
		private System.Windows.Forms.Label m_logicalAndLabel;
		private System.Windows.Forms.Label m_treshholdBrokenLineLabel;
		private System.Windows.Forms.Label m_controlledOtputsFire2Label;
		private System.Windows.Forms.Label m_relayOutputsFire1Label;
		private System.Windows.Forms.Label m_relayOutputsFire2Label;
		#endregion
		#region Checkboxes
		private System.Windows.Forms.CheckBox m_testCheck;
		private System.Windows.Forms.CheckBox m_disabledCheck;
		private System.Windows.Forms.CheckBox m_checkForRemovedPICheck;
		/// <summary>
		/// This label is the caption for m_testCheck, which is only 20 pixels wide and is given no
		/// text of its own.
		/// </summary>
		private System.Windows.Forms.Label m_inTestLabel;
		#endregion
		#region TextBoxes
		/// <summary>
		/// Each box has a digits-only ValidatingString, and the pattern also matches empty text;
		/// MaxLength is 1, 2 or 3 characters to fit each field's range in changeLanguage.
		/// </summary>
		private UIControls.RegTextBox m_numberOfChecksBox;
		private UIControls.RegTextBox m_timeStage1to2Box;
		private UIControls.RegTextBox m_treshold1Box;
		private UIControls.RegTextBox m_treshold2Box;
		private UIControls.RegTextBox m_tresholdShortCircuitBox;
		private UIControls.RegTextBox m_tresholdBrokenLineBox;
		private UIControls.RegTextBox m_logicalAndWithLineBox;
		#endregion
		#region CheckedBoxes
		/// <summary>
		/// These four lists are not created in InitializeComponent, so they stay null until
		/// initClass runs.
		/// </summary>
		private UIControls.MIRINIACheckedBox m_controlledOutputsFire1;
		private UIControls.MIRINIACheckedBox m_controlledOutputsFire2;
		private UIControls.MIRINIACheckedBox m_relayOutputsFire1;
		private UIControls.MIRINIACheckedBox m_relayOutputsFire2;
		#endregion
		/// <summary>
		/// Nothing in this class assigns components, so it remains null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This is set by either setControlsData overload and copied back by getControlsData; if
		/// neither overload has run, it is the default 0.
		/// </summary>
		int m_lineNumber;
		public FS5100LineSettingsPanel() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The four MIRINIACheckedBox controls are created here rather than in InitializeComponent,
			// so InitLayout can position them only if this call has already run.
			initClass();

			// This replaces the English designer texts and fills the box error messages, which
			// InitializeComponent leaves empty.
			changeLanguage();

			// The panel stretches to fill whatever container it is placed in.
			Dock = DockStyle.Fill;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// Labels
			m_logicalAndLabel = new System.Windows.Forms.Label();
			m_treshholdBrokenLineLabel = new System.Windows.Forms.Label();
			m_treshholdShortCircuitLabel = new System.Windows.Forms.Label();
			m_treshhold2Label = new System.Windows.Forms.Label();
			m_treshhold1Label = new System.Windows.Forms.Label();
			m_time1to2Label = new System.Windows.Forms.Label();
			m_numberOfChecksLabel = new System.Windows.Forms.Label();
			// CheckBoxes
			m_checkForRemovedPICheck = new System.Windows.Forms.CheckBox();
			// TextBoxes
			m_numberOfChecksBox = new UIControls.RegTextBox();
			m_timeStage1to2Box = new UIControls.RegTextBox();
			m_treshold1Box = new UIControls.RegTextBox();
			m_treshold2Box = new UIControls.RegTextBox();
			m_tresholdShortCircuitBox = new UIControls.RegTextBox();
			m_tresholdBrokenLineBox = new UIControls.RegTextBox();
			m_logicalAndWithLineBox = new UIControls.RegTextBox();
			// Labels
			m_controlledOtputsFire1Label = new System.Windows.Forms.Label();
			m_controlledOtputsFire2Label = new System.Windows.Forms.Label();
			m_relayOutputsFire1Label = new System.Windows.Forms.Label();
			m_relayOutputsFire2Label = new System.Windows.Forms.Label();
			// CheckBoxes
			m_disabledCheck = new System.Windows.Forms.CheckBox();
			m_testCheck = new System.Windows.Forms.CheckBox();
			m_inTestLabel = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// m_logicalAndLabel
			// 
			m_logicalAndLabel.Location = new System.Drawing.Point(344, 117);
			m_logicalAndLabel.Name = "m_logicalAndLabel";
			m_logicalAndLabel.Size = new System.Drawing.Size(88, 16);
			m_logicalAndLabel.TabIndex = 16;
			m_logicalAndLabel.Text = "Logical AND line";
			// 
			// m_treshholdBrokenLineLabel
			// 
			m_treshholdBrokenLineLabel.Location = new System.Drawing.Point(180, 117);
			m_treshholdBrokenLineLabel.Name = "m_treshholdBrokenLineLabel";
			m_treshholdBrokenLineLabel.Size = new System.Drawing.Size(107, 16);
			m_treshholdBrokenLineLabel.TabIndex = 15;
			m_treshholdBrokenLineLabel.Text = "Treshold broken line";
			// 
			// m_treshholdShortCircuitLabel
			// 
			m_treshholdShortCircuitLabel.Location = new System.Drawing.Point(16, 117);
			m_treshholdShortCircuitLabel.Name = "m_treshholdShortCircuitLabel";
			m_treshholdShortCircuitLabel.Size = new System.Drawing.Size(114, 16);
			m_treshholdShortCircuitLabel.TabIndex = 14;
			m_treshholdShortCircuitLabel.Text = "Treshold Short Circuit";
			// 
			// m_treshhold2Label
			// 
			m_treshhold2Label.Location = new System.Drawing.Point(508, 59);
			m_treshhold2Label.Name = "m_treshhold2Label";
			m_treshhold2Label.Size = new System.Drawing.Size(107, 16);
			m_treshhold2Label.TabIndex = 13;
			m_treshhold2Label.Text = "Treshold fire 2 stage";
			// 
			// m_treshhold1Label
			// 
			m_treshhold1Label.Location = new System.Drawing.Point(344, 59);
			m_treshhold1Label.Name = "m_treshhold1Label";
			m_treshhold1Label.Size = new System.Drawing.Size(107, 16);
			m_treshhold1Label.TabIndex = 12;
			m_treshhold1Label.Text = "Treshold fire 1 stage";
			// 
			// m_time1to2Label
			// 
			m_time1to2Label.Location = new System.Drawing.Point(180, 59);
			m_time1to2Label.Name = "m_time1to2Label";
			m_time1to2Label.Size = new System.Drawing.Size(148, 16);
			m_time1to2Label.TabIndex = 11;
			m_time1to2Label.Text = "Time from 1 stage to 2 stage";
			// 
			// m_numberOfChecksLabel
			// 
			m_numberOfChecksLabel.Location = new System.Drawing.Point(16, 59);
			m_numberOfChecksLabel.Name = "m_numberOfChecksLabel";
			m_numberOfChecksLabel.Size = new System.Drawing.Size(95, 16);
			m_numberOfChecksLabel.TabIndex = 9;
			m_numberOfChecksLabel.Text = "Number of checks";
			// 
			// m_checkForRemovedPICheck
			// 
			m_checkForRemovedPICheck.Checked = true;
			m_checkForRemovedPICheck.CheckState = System.Windows.Forms.CheckState.Checked;
			m_checkForRemovedPICheck.Location = new System.Drawing.Point(344, 24);
			m_checkForRemovedPICheck.Name = "m_checkForRemovedPICheck";
			m_checkForRemovedPICheck.Size = new System.Drawing.Size(120, 24);
			m_checkForRemovedPICheck.TabIndex = 20;
			m_checkForRemovedPICheck.Text = "removed PI";
			// 
			// m_numberOfChecksBox
			// 
			m_numberOfChecksBox.CheckAsYouType = true;
			m_numberOfChecksBox.ErrorDisplayTime = 2000;
			m_numberOfChecksBox.ErrorMessage = "";
			m_numberOfChecksBox.Location = new System.Drawing.Point(16, 86);
			m_numberOfChecksBox.MaxLength = 1;
			m_numberOfChecksBox.Name = "m_numberOfChecksBox";
			m_numberOfChecksBox.ShowError = true;
			m_numberOfChecksBox.Size = new System.Drawing.Size(120, 20);
			m_numberOfChecksBox.TabIndex = 21;
			m_numberOfChecksBox.Text = "";
			m_numberOfChecksBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			m_numberOfChecksBox.ValidatingString = "^([0-9]*)$";
			// 
			// m_timeStage1to2Box
			// 
			m_timeStage1to2Box.CheckAsYouType = true;
			m_timeStage1to2Box.ErrorDisplayTime = 2000;
			m_timeStage1to2Box.ErrorMessage = "";
			m_timeStage1to2Box.Location = new System.Drawing.Point(180, 86);
			m_timeStage1to2Box.MaxLength = 3;
			m_timeStage1to2Box.Name = "m_timeStage1to2Box";
			m_timeStage1to2Box.ShowError = true;
			m_timeStage1to2Box.Size = new System.Drawing.Size(120, 20);
			m_timeStage1to2Box.TabIndex = 22;
			m_timeStage1to2Box.Text = "";
			m_timeStage1to2Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			m_timeStage1to2Box.ValidatingString = "^([0-9]*)$";
			// 
			// m_treshold1Box
			// 
			m_treshold1Box.CheckAsYouType = true;
			m_treshold1Box.ErrorDisplayTime = 2000;
			m_treshold1Box.ErrorMessage = "";
			m_treshold1Box.Location = new System.Drawing.Point(344, 86);
			m_treshold1Box.MaxLength = 2;
			m_treshold1Box.Name = "m_treshold1Box";
			m_treshold1Box.ShowError = true;
			m_treshold1Box.Size = new System.Drawing.Size(120, 20);
			m_treshold1Box.TabIndex = 23;
			m_treshold1Box.Text = "";
			m_treshold1Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			m_treshold1Box.ValidatingString = "^([0-9]*)$";
			// 
			// m_treshold2Box
			// 
			m_treshold2Box.CheckAsYouType = true;
			m_treshold2Box.ErrorDisplayTime = 2000;
			m_treshold2Box.ErrorMessage = "";
			m_treshold2Box.Location = new System.Drawing.Point(508, 86);
			m_treshold2Box.MaxLength = 2;
			m_treshold2Box.Name = "m_treshold2Box";
			m_treshold2Box.ShowError = true;
			m_treshold2Box.Size = new System.Drawing.Size(120, 20);
			m_treshold2Box.TabIndex = 24;
			m_treshold2Box.Text = "";
			m_treshold2Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			m_treshold2Box.ValidatingString = "^([0-9]*)$";
			// 
			// m_tresholdShortCircuitBox
			// 
			m_tresholdShortCircuitBox.CheckAsYouType = true;
			m_tresholdShortCircuitBox.ErrorDisplayTime = 2000;
			m_tresholdShortCircuitBox.ErrorMessage = "";
			m_tresholdShortCircuitBox.Location = new System.Drawing.Point(16, 144);
			m_tresholdShortCircuitBox.MaxLength = 2;
			m_tresholdShortCircuitBox.Name = "m_tresholdShortCircuitBox";
			m_tresholdShortCircuitBox.ShowError = true;
			m_tresholdShortCircuitBox.Size = new System.Drawing.Size(120, 20);
			m_tresholdShortCircuitBox.TabIndex = 25;
			m_tresholdShortCircuitBox.Text = "";
			m_tresholdShortCircuitBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			m_tresholdShortCircuitBox.ValidatingString = "^([0-9]*)$";
			// 
			// m_tresholdBrokenLineBox
			// 
			m_tresholdBrokenLineBox.CheckAsYouType = true;
			m_tresholdBrokenLineBox.ErrorDisplayTime = 2000;
			m_tresholdBrokenLineBox.ErrorMessage = "";
			m_tresholdBrokenLineBox.Location = new System.Drawing.Point(180, 144);
			m_tresholdBrokenLineBox.MaxLength = 2;
			m_tresholdBrokenLineBox.Name = "m_tresholdBrokenLineBox";
			m_tresholdBrokenLineBox.ShowError = true;
			m_tresholdBrokenLineBox.Size = new System.Drawing.Size(120, 20);
			m_tresholdBrokenLineBox.TabIndex = 26;
			m_tresholdBrokenLineBox.Text = "";
			m_tresholdBrokenLineBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			m_tresholdBrokenLineBox.ValidatingString = "^([0-9]*)$";
			// 
			// m_logicalAndWithLineBox
			// 
			m_logicalAndWithLineBox.CheckAsYouType = true;
			m_logicalAndWithLineBox.ErrorDisplayTime = 2000;
			m_logicalAndWithLineBox.ErrorMessage = "";
			m_logicalAndWithLineBox.Location = new System.Drawing.Point(344, 144);
			m_logicalAndWithLineBox.MaxLength = 1;
			m_logicalAndWithLineBox.Name = "m_logicalAndWithLineBox";
			m_logicalAndWithLineBox.ShowError = true;
			m_logicalAndWithLineBox.Size = new System.Drawing.Size(120, 20);
			m_logicalAndWithLineBox.TabIndex = 27;
			m_logicalAndWithLineBox.Text = "";
			m_logicalAndWithLineBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			m_logicalAndWithLineBox.ValidatingString = "^([0-9]*)$";
			// 
			// m_controlledOtputsFire1Label
			// 
			m_controlledOtputsFire1Label.Location = new System.Drawing.Point(16, 280);
			m_controlledOtputsFire1Label.Name = "m_controlledOtputsFire1Label";
			m_controlledOtputsFire1Label.Size = new System.Drawing.Size(192, 16);
			m_controlledOtputsFire1Label.TabIndex = 32;
			m_controlledOtputsFire1Label.Text = "Controlled Outputs Fire First stage";
			// 
			// m_controlledOtputsFire2Label
			// 
			m_controlledOtputsFire2Label.Location = new System.Drawing.Point(16, 336);
			m_controlledOtputsFire2Label.Name = "m_controlledOtputsFire2Label";
			m_controlledOtputsFire2Label.Size = new System.Drawing.Size(131, 16);
			m_controlledOtputsFire2Label.TabIndex = 33;
			m_controlledOtputsFire2Label.Text = "Controlled Outputs Fire 2";
			// 
			// m_relayOutputsFire1Label
			// 
			m_relayOutputsFire1Label.Location = new System.Drawing.Point(16, 360);
			m_relayOutputsFire1Label.Name = "m_relayOutputsFire1Label";
			m_relayOutputsFire1Label.Size = new System.Drawing.Size(108, 16);
			m_relayOutputsFire1Label.TabIndex = 34;
			m_relayOutputsFire1Label.Text = "Relay Outputs Fire 1";
			// 
			// m_relayOutputsFire2Label
			// 
			m_relayOutputsFire2Label.Location = new System.Drawing.Point(16, 384);
			m_relayOutputsFire2Label.Name = "m_relayOutputsFire2Label";
			m_relayOutputsFire2Label.Size = new System.Drawing.Size(164, 16);
			m_relayOutputsFire2Label.TabIndex = 35;
			m_relayOutputsFire2Label.Text = "Controlled relay outputs stage 2";
			// 
			// m_disabledCheck
			// 
			m_disabledCheck.Location = new System.Drawing.Point(16, 24);
			m_disabledCheck.Name = "m_disabledCheck";
			m_disabledCheck.Size = new System.Drawing.Size(120, 24);
			m_disabledCheck.TabIndex = 38;
			m_disabledCheck.Text = "disabled";
			// 
			// m_testCheck
			// 
			m_testCheck.Enabled = false;
			m_testCheck.Location = new System.Drawing.Point(180, 24);
			m_testCheck.Name = "m_testCheck";
			m_testCheck.Size = new System.Drawing.Size(20, 24);
			m_testCheck.TabIndex = 39;
			// 
			// m_inTestLabel
			// 
			m_inTestLabel.Location = new System.Drawing.Point(200, 32);
			m_inTestLabel.Name = "m_inTestLabel";
			m_inTestLabel.Size = new System.Drawing.Size(35, 16);
			m_inTestLabel.TabIndex = 43;
			m_inTestLabel.Text = "intest";
			m_inTestLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FS5100LineSettingsPanel
			// 
			Controls.Add(m_inTestLabel);
			Controls.Add(m_testCheck);
			Controls.Add(m_disabledCheck);
			Controls.Add(m_relayOutputsFire2Label);
			Controls.Add(m_relayOutputsFire1Label);
			Controls.Add(m_controlledOtputsFire2Label);
			Controls.Add(m_controlledOtputsFire1Label);
			Controls.Add(m_logicalAndWithLineBox);
			Controls.Add(m_tresholdBrokenLineBox);
			Controls.Add(m_tresholdShortCircuitBox);
			Controls.Add(m_treshold2Box);
			Controls.Add(m_treshold1Box);
			Controls.Add(m_timeStage1to2Box);
			Controls.Add(m_numberOfChecksBox);
			Controls.Add(m_checkForRemovedPICheck);
			Controls.Add(m_logicalAndLabel);
			Controls.Add(m_treshholdBrokenLineLabel);
			Controls.Add(m_treshholdShortCircuitLabel);
			Controls.Add(m_treshhold2Label);
			Controls.Add(m_treshhold1Label);
			Controls.Add(m_time1to2Label);
			Controls.Add(m_numberOfChecksLabel);
			Name = "FS5100LineSettingsPanel";
			Size = new System.Drawing.Size(728, 480);
			ResumeLayout(false);

		}

		/// <summary>
		/// This returns the check box itself, not its state, so a caller can read it, set it or
		/// subscribe to its events directly.
		/// </summary>
		public CheckBox DisabledCheck
		{
			get
			{
				return m_disabledCheck;
			}
		}

		/// <summary>
		/// The box is created disabled, so the user cannot toggle it and its state changes only
		/// through code that holds this reference.
		/// </summary>
		public CheckBox TestCheck
		{
			get
			{
				return m_testCheck;
			}
		}

		/// <summary>
		/// This fills every control, including the disabled box. Numbers are shown with ToString,
		/// so a Treshold1 of 45 appears as "45". The output lists are sized from the unit-wide
		/// settings, not from the line.
		/// </summary>
		public void setControlsData(FS5100LineSettings lineSettings, FS5100Settings settings)
		{
			// Unpack data
			m_lineNumber = lineSettings.LineNumber;
			// Only this overload writes the disabled state; the single-argument overload leaves
			// the box as it was.
			m_disabledCheck.Checked = lineSettings.LineDisabled;
			m_checkForRemovedPICheck.Checked = lineSettings.CheckForRemovedPI;
			m_numberOfChecksBox.Text = lineSettings.NumberOfChecks.ToString();
			m_timeStage1to2Box.Text = lineSettings.TimeStage1to2.ToString();
			m_treshold1Box.Text = lineSettings.Treshold1.ToString();
			m_treshold2Box.Text = lineSettings.Treshold2.ToString();
			m_tresholdShortCircuitBox.Text = lineSettings.TresholdShortCircuit.ToString();
			m_tresholdBrokenLineBox.Text = lineSettings.TresholdBrokenLine.ToString();
			m_logicalAndWithLineBox.Text = lineSettings.LogicalAndWithLine.ToString();
			// Both fire-stage output lists use NumberOfOutputs, and both relay lists below use
			// NumberOfRelays.
			m_controlledOutputsFire1.setControlsData(lineSettings.ControlledOutputFire1, settings.NumberOfOutputs);
			m_controlledOutputsFire2.setControlsData(lineSettings.ControlledOutputFire2, settings.NumberOfOutputs);
			m_relayOutputsFire1.setControlsData(lineSettings.RelayOutputFire1, settings.NumberOfRelays); 
			m_relayOutputsFire2.setControlsData(lineSettings.RelayOutputFire2, settings.NumberOfRelays); 
		}
		/// <summary>
		/// This does the same as the overload above but without the unit's output and relay counts.
		/// Use it only when the boxes already have the right number of items. It shows a line read
		/// from the panel, whose frame does not carry the disabled state, so that box is left as it is.
		/// </summary>
		public void setControlsData(FS5100LineSettings lineSettings)
		{
			// Unpack data
			m_lineNumber = lineSettings.LineNumber;
			m_checkForRemovedPICheck.Checked = lineSettings.CheckForRemovedPI;
			m_numberOfChecksBox.Text = lineSettings.NumberOfChecks.ToString();
			m_timeStage1to2Box.Text = lineSettings.TimeStage1to2.ToString();
			m_treshold1Box.Text = lineSettings.Treshold1.ToString();
			m_treshold2Box.Text = lineSettings.Treshold2.ToString();
			m_tresholdShortCircuitBox.Text = lineSettings.TresholdShortCircuit.ToString();
			m_tresholdBrokenLineBox.Text = lineSettings.TresholdBrokenLine.ToString();
			m_logicalAndWithLineBox.Text = lineSettings.LogicalAndWithLine.ToString();
			m_controlledOutputsFire1.setControlsData(lineSettings.ControlledOutputFire1);
			m_controlledOutputsFire2.setControlsData(lineSettings.ControlledOutputFire2);
			m_relayOutputsFire1.setControlsData(lineSettings.RelayOutputFire1); 
			m_relayOutputsFire2.setControlsData(lineSettings.RelayOutputFire2); 
		}
		/// <summary>
		/// This returns a new object on each call, read entirely from the current control state.
		/// The line number comes from the last setControlsData call.
		/// </summary>
		public FS5100LineSettings getControlsData()
		{
			FS5100LineSettings lineSettings = new FS5100LineSettings();
			lineSettings.LineNumber = m_lineNumber;
			lineSettings.LineDisabled = m_disabledCheck.Checked;
			lineSettings.CheckForRemovedPI = m_checkForRemovedPICheck.Checked;
			// Each numeric field is parsed from the raw box text by Utils.GetIntValueFromText; no
			// range check is done here.
			lineSettings.NumberOfChecks = Utils.GetIntValueFromText(m_numberOfChecksBox.Text);
			lineSettings.TimeStage1to2 = Utils.GetIntValueFromText(m_timeStage1to2Box.Text);
			lineSettings.Treshold1 = Utils.GetIntValueFromText(m_treshold1Box.Text);
			lineSettings.Treshold2 = Utils.GetIntValueFromText(m_treshold2Box.Text);
			lineSettings.TresholdShortCircuit = Utils.GetIntValueFromText(m_tresholdShortCircuitBox.Text);
			lineSettings.TresholdBrokenLine = Utils.GetIntValueFromText(m_tresholdBrokenLineBox.Text);
			lineSettings.LogicalAndWithLine = Utils.GetIntValueFromText(m_logicalAndWithLineBox.Text);
			// Each list returns its own data through its getControlsData.
			lineSettings.ControlledOutputFire1 = m_controlledOutputsFire1.getControlsData();
			lineSettings.ControlledOutputFire2 = m_controlledOutputsFire2.getControlsData();
			lineSettings.RelayOutputFire1 = m_relayOutputsFire1.getControlsData();
			lineSettings.RelayOutputFire2 = m_relayOutputsFire2.getControlsData();

			return lineSettings;
		}

		/// <summary>
		/// WinForms calls InitLayout after the control is added to a container, and this overrides
		/// the designer Location and Size of every control. Columns are chained by Right + 18 and
		/// rows by Bottom (+ 5 before each new label row).
		/// </summary>
		protected override void InitLayout()
		{
			// For example, the disabled box spans x 18 to 188. The test check then starts at 206
			// and ends at 224, the in-test label runs from 224 to 376, and the removed-PI check
			// starts at 394.
			m_disabledCheck.SetBounds(18, 5, 170, 18);
			m_testCheck.SetBounds(m_disabledCheck.Right + 18, m_disabledCheck.Top, 18, 18);
			m_inTestLabel.SetBounds(m_testCheck.Right, m_testCheck.Top, 152, 18);
			m_checkForRemovedPICheck.SetBounds(m_inTestLabel.Right + 18, m_disabledCheck.Top, 170, 18);
			// The second label row starts at y 28 (5 + 18 + 5), with its boxes at y 46. Its four
			// columns start at x 18, 206, 394 and 582.
			m_numberOfChecksLabel.SetBounds(m_disabledCheck.Left, m_disabledCheck.Bottom + 5, 170, 18);
			m_numberOfChecksBox.SetBounds(m_numberOfChecksLabel.Left, m_numberOfChecksLabel.Bottom, 170, 18);
			m_time1to2Label.SetBounds(m_numberOfChecksLabel.Right + 18, m_numberOfChecksLabel.Top, 170, 18);
			m_timeStage1to2Box.SetBounds(m_time1to2Label.Left, m_time1to2Label.Bottom, 170, 18);
			m_treshhold1Label.SetBounds(m_time1to2Label.Right + 18, m_time1to2Label.Top, 170, 18);
			m_treshold1Box.SetBounds(m_treshhold1Label.Left, m_treshhold1Label.Bottom, 170, 18);
			m_treshhold2Label.SetBounds(m_treshhold1Label.Right + 18, m_treshhold1Label.Top, 170, 18);
			m_treshold2Box.SetBounds(m_treshhold2Label.Left, m_treshhold2Label.Bottom, 170, 18);
			// The third row uses only three columns: the labels sit at y 69 and the boxes at y 87.
			m_treshholdShortCircuitLabel.SetBounds(m_numberOfChecksBox.Left, m_numberOfChecksBox.Bottom + 5, 170, 18);
			m_tresholdShortCircuitBox.SetBounds(m_treshholdShortCircuitLabel.Left, m_treshholdShortCircuitLabel.Bottom, 170, 18);
			m_treshholdBrokenLineLabel.SetBounds(m_treshholdShortCircuitLabel.Right + 18, m_treshholdShortCircuitLabel.Top, 170, 18);
			m_tresholdBrokenLineBox.SetBounds(m_treshholdBrokenLineLabel.Left, m_treshholdBrokenLineLabel.Bottom, 170, 18);
			m_logicalAndLabel.SetBounds(m_treshholdBrokenLineLabel.Right + 18, m_treshholdBrokenLineLabel.Top, 170, 18);
			m_logicalAndWithLineBox.SetBounds(m_logicalAndLabel.Left, m_logicalAndLabel.Bottom, 170, 18);
			// The output labels are 36 pixels tall and start at y 110, so each next row begins 36
			// pixels lower; the lists sit at x 206 and are 340 wide and 18 tall.
			m_controlledOtputsFire1Label.SetBounds(m_tresholdShortCircuitBox.Left, m_tresholdShortCircuitBox.Bottom + 5, 170, 36);
			m_controlledOutputsFire1.SetBounds(m_controlledOtputsFire1Label.Right + 18, m_controlledOtputsFire1Label.Top, 340, 18);
			m_controlledOtputsFire2Label.SetBounds(m_controlledOtputsFire1Label.Left, m_controlledOtputsFire1Label.Bottom, 170, 36);
			m_controlledOutputsFire2.SetBounds(m_controlledOtputsFire2Label.Right + 18, m_controlledOtputsFire2Label.Top, 340, 18);
			m_relayOutputsFire1Label.SetBounds(m_controlledOtputsFire2Label.Left, m_controlledOtputsFire2Label.Bottom, 170, 36);
			m_relayOutputsFire1.SetBounds(m_relayOutputsFire1Label.Right + 18, m_relayOutputsFire1Label.Top, 340, 18);
			m_relayOutputsFire2Label.SetBounds(m_relayOutputsFire1Label.Left, m_relayOutputsFire1Label.Bottom, 170, 36);
			m_relayOutputsFire2.SetBounds(m_relayOutputsFire2Label.Right + 18, m_relayOutputsFire2Label.Top, 340, 18);
		}
		/// <summary>
		/// This creates the four output lists and adds them to Controls after the designer
		/// controls. Layout is suspended while they are added.
		/// </summary>
		private void initClass()
		{
			SuspendLayout();
			// 
			// m_controlledOutputsFire1
			// 
			m_controlledOutputsFire1 = new UIControls.MIRINIACheckedBox();
			// 
			// m_controlledOutputsFire2
			// 
			m_controlledOutputsFire2 = new UIControls.MIRINIACheckedBox();
			// 
			// m_relayOutputsFire1
			// 
			m_relayOutputsFire1 = new UIControls.MIRINIACheckedBox();
			// 
			// m_relayOutputsFire2
			// 
			m_relayOutputsFire2 = new UIControls.MIRINIACheckedBox();

			Controls.AddRange(new Control[] {
				m_controlledOutputsFire1,
				m_controlledOutputsFire2,
				m_relayOutputsFire1,
				m_relayOutputsFire2
				});
			ResumeLayout(false);
		}
		/// <summary>
		/// Each text is looked up by key in Resources. Each numeric box's error message is its
		/// label text followed by BaseValidator.getIntervalString for its range.
		/// </summary>
		public void changeLanguage()
		{
			SuspendLayout();
			m_numberOfChecksLabel.Text = Resources.getString("line.panel.number.of.checks");
			m_checkForRemovedPICheck.Text = Resources.getString("line.panel.check.removed.pi");
			m_time1to2Label.Text = Resources.getString("line.panel.time.1.to.2");
			m_treshhold1Label.Text = Resources.getString("line.panel.treshhold.1"); 
			m_treshhold2Label.Text = Resources.getString("line.panel.treshhold.2"); 
			m_treshholdShortCircuitLabel.Text = Resources.getString("line.panel.treshhold.short.circuit"); 
			m_treshholdBrokenLineLabel.Text = Resources.getString("line.panel.treshhold.broken.line"); 
			m_logicalAndLabel.Text = Resources.getString("line.panel.logical.and.line"); 
			m_controlledOtputsFire1Label.Text = Resources.getString("line.panel.controlled.outputs.1"); 
			m_controlledOtputsFire2Label.Text = Resources.getString("line.panel.controlled.outputs.2"); 
			m_relayOutputsFire1Label.Text = Resources.getString("line.panel.relay.outputs.1"); 
			m_relayOutputsFire2Label.Text = Resources.getString("line.panel.relay.outputs.2"); 
			m_disabledCheck.Text = Resources.getString("line.panel.line.disabled"); 
			m_inTestLabel.Text = Resources.getString("line.panel.line.tested"); 
			// The ranges match the box lengths: 1 to 3 fits MaxLength 1, 0 to 255 fits MaxLength
			// 3, and 0 to 80 fits MaxLength 2.
			m_numberOfChecksBox.ErrorMessage = 
				Resources.getString("line.panel.number.of.checks") + 
				BaseValidator.getIntervalString(1, 3);
			m_timeStage1to2Box.ErrorMessage = 
				Resources.getString("line.panel.time.1.to.2") + 
				BaseValidator.getIntervalString(0, 255);
			m_treshold1Box.ErrorMessage = 
				Resources.getString("line.panel.treshhold.1") + 
				BaseValidator.getIntervalString(0, 80);
			m_treshold2Box.ErrorMessage = 
				Resources.getString("line.panel.treshhold.2") + 
				BaseValidator.getIntervalString(0, 80);
			m_tresholdShortCircuitBox.ErrorMessage = 
				Resources.getString("line.panel.treshhold.short.circuit") + 
				BaseValidator.getIntervalString(0, 80);
			m_tresholdBrokenLineBox.ErrorMessage = 
				Resources.getString("line.panel.treshhold.broken.line") + 
				BaseValidator.getIntervalString(0, 80);
			// Unlike the other boxes, this message comes from Res rather than Resources and has no
			// interval appended.
			m_logicalAndWithLineBox.ErrorMessage = Res.LogicalValueIncorrect;
			ResumeLayout(false);
		}
		/// <summary>
		/// Setting Enabled on the panel greys out every child control at once. Clearing readOnly
		/// does not make m_testCheck editable, because that box's own Enabled stays false.
		/// </summary>
		internal void SetReadonly(bool readOnly)
		{
			Enabled = !readOnly;
		}
	}
}
