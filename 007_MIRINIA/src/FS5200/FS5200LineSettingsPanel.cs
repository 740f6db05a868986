/*
 * Shows and edits the settings of one FS5200 line as a WinForms user control. The constructor
 * builds the designer controls, then creates the seven checked-box groups for outputs and relays
 * in code, then loads captions and range messages from resources. InitLayout then places every
 * control on a grid of 170-pixel columns, replacing the designer coordinates. The setControlsData
 * methods copy a FS5200LineSettings into the controls, and getControlsData builds a new
 * FS5200LineSettings from them. The line number is kept in a field between those two calls,
 * because no control shows it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MIRINIA;
using Cysatro.CommonUtilities;

namespace MIRINIA.FS5200
{
	/// <summary>
	/// Implements IChangeLanguage, so changeLanguage can be called again after construction to
	/// reload every caption and error message in the current language.
	/// </summary>
	public class FS5200LineSettingsPanel : UserControl, IChangeLanguage
	{
		private Label m_numberOfChecksLabel;
		private Label m_treshhold1Label;
		private Label m_time1to2Label;
		private Label m_treshhold2Label;
		private Label	m_treshholdShortCircuitLabel;
		private Label	m_logicalAndLabel;
		private UIControls.RegTextBox m_numberOfChecksBox;
		private UIControls.RegTextBox m_timeStage1to2Box;
		private UIControls.RegTextBox m_treshold1Box;
		private UIControls.RegTextBox m_treshold2Box;
		private UIControls.RegTextBox m_tresholdShortCircuitBox;
		private UIControls.RegTextBox m_tresholdBrokenLineBox;
		private UIControls.RegTextBox m_logicalAndWithLineBox;
		private Label m_treshholdBrokenLineLabel;
		private Label m_relayOutputsFire1Label;
		private Label m_relayOutputsFire2Label;
		/// <summary>
		/// The designer creates this check box disabled, so the user cannot toggle it here; outside
		/// code reaches it through TestCheck.
		/// </summary>
		private CheckBox m_testCheck;
		private CheckBox m_disabledCheck;
		private Label m_controlledOtputsFire2Label;
		private Label m_textLabel;
		private Label m_inTestLabel;
		/// <summary>
		/// Designer component container; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Line number of the settings shown. No control displays it, so setControlsData stores it
		/// here and getControlsData writes it back into the object it builds.
		/// </summary>
		private int		m_lineNumber;
		private CheckBox m_checkForRemovedPICheck;
		private UIControls.RegTextBox m_textBox;
		/// <summary>
		/// The seven output and relay groups are declared here but created in initClass, not in
		/// InitializeComponent, so they do not exist until the constructor has called initClass.
		/// </summary>
		private UIControls.MIRINIACheckedBox m_controlledOutputsFire2;
		private UIControls.MIRINIACheckedBox m_relayOutputsFire1_1;
		private UIControls.MIRINIACheckedBox m_relayOutputsFire1_2;
		private UIControls.MIRINIACheckedBox m_relayOutputsFire1_3;
		private UIControls.MIRINIACheckedBox m_relayOutputsFire2_1;
		private UIControls.MIRINIACheckedBox m_relayOutputsFire2_2;
		private UIControls.MIRINIACheckedBox m_relayOutputsFire2_3;

		// Construction
		// 
		public FS5200LineSettingsPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent because it replaces the text box's empty designer
			// ValidatingString and adds the checked-box groups to Controls.
			initClass();
      // Overwrites the designer's fixed English captions and fills in the range error messages
      // that the designer left empty.
      changeLanguage();
			Dock = DockStyle.Fill;
		}
    
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            this.m_logicalAndLabel = new System.Windows.Forms.Label();
            this.m_treshholdBrokenLineLabel = new System.Windows.Forms.Label();
            this.m_treshholdShortCircuitLabel = new System.Windows.Forms.Label();
            this.m_treshhold2Label = new System.Windows.Forms.Label();
            this.m_treshhold1Label = new System.Windows.Forms.Label();
            this.m_time1to2Label = new System.Windows.Forms.Label();
            this.m_numberOfChecksLabel = new System.Windows.Forms.Label();
            this.m_checkForRemovedPICheck = new System.Windows.Forms.CheckBox();
            this.m_numberOfChecksBox = new UIControls.RegTextBox();
            this.m_timeStage1to2Box = new UIControls.RegTextBox();
            this.m_treshold1Box = new UIControls.RegTextBox();
            this.m_treshold2Box = new UIControls.RegTextBox();
            this.m_tresholdShortCircuitBox = new UIControls.RegTextBox();
            this.m_tresholdBrokenLineBox = new UIControls.RegTextBox();
            this.m_logicalAndWithLineBox = new UIControls.RegTextBox();
            this.m_relayOutputsFire1Label = new System.Windows.Forms.Label();
            this.m_relayOutputsFire2Label = new System.Windows.Forms.Label();
            this.m_disabledCheck = new System.Windows.Forms.CheckBox();
            this.m_testCheck = new System.Windows.Forms.CheckBox();
            this.m_controlledOtputsFire2Label = new System.Windows.Forms.Label();
            this.m_textLabel = new System.Windows.Forms.Label();
            this.m_textBox = new UIControls.RegTextBox();
            this.m_inTestLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_logicalAndLabel
            // 
            this.m_logicalAndLabel.Location = new System.Drawing.Point(344, 117);
            this.m_logicalAndLabel.Name = "m_logicalAndLabel";
            this.m_logicalAndLabel.Size = new System.Drawing.Size(88, 16);
            this.m_logicalAndLabel.TabIndex = 16;
            this.m_logicalAndLabel.Text = "Logical AND line";
            // 
            // m_treshholdBrokenLineLabel
            // 
            this.m_treshholdBrokenLineLabel.Location = new System.Drawing.Point(180, 117);
            this.m_treshholdBrokenLineLabel.Name = "m_treshholdBrokenLineLabel";
            this.m_treshholdBrokenLineLabel.Size = new System.Drawing.Size(107, 16);
            this.m_treshholdBrokenLineLabel.TabIndex = 15;
            this.m_treshholdBrokenLineLabel.Text = "Treshold broken line";
            // 
            // m_treshholdShortCircuitLabel
            // 
            this.m_treshholdShortCircuitLabel.Location = new System.Drawing.Point(16, 117);
            this.m_treshholdShortCircuitLabel.Name = "m_treshholdShortCircuitLabel";
            this.m_treshholdShortCircuitLabel.Size = new System.Drawing.Size(114, 16);
            this.m_treshholdShortCircuitLabel.TabIndex = 14;
            this.m_treshholdShortCircuitLabel.Text = "Treshold Short Circuit";
            // 
            // m_treshhold2Label
            // 
            this.m_treshhold2Label.Location = new System.Drawing.Point(508, 59);
            this.m_treshhold2Label.Name = "m_treshhold2Label";
            this.m_treshhold2Label.Size = new System.Drawing.Size(107, 16);
            this.m_treshhold2Label.TabIndex = 13;
            this.m_treshhold2Label.Text = "Treshold fire 2 stage";
            // 
            // m_treshhold1Label
            // 
            this.m_treshhold1Label.Location = new System.Drawing.Point(344, 59);
            this.m_treshhold1Label.Name = "m_treshhold1Label";
            this.m_treshhold1Label.Size = new System.Drawing.Size(107, 16);
            this.m_treshhold1Label.TabIndex = 12;
            this.m_treshhold1Label.Text = "Treshold fire 1 stage";
            // 
            // m_time1to2Label
            // 
            this.m_time1to2Label.Location = new System.Drawing.Point(180, 59);
            this.m_time1to2Label.Name = "m_time1to2Label";
            this.m_time1to2Label.Size = new System.Drawing.Size(148, 16);
            this.m_time1to2Label.TabIndex = 11;
            this.m_time1to2Label.Text = "Time from 1 stage to 2 stage";
            // 
            // m_numberOfChecksLabel
            // 
            this.m_numberOfChecksLabel.Location = new System.Drawing.Point(16, 59);
            this.m_numberOfChecksLabel.Name = "m_numberOfChecksLabel";
            this.m_numberOfChecksLabel.Size = new System.Drawing.Size(95, 16);
            this.m_numberOfChecksLabel.TabIndex = 9;
            this.m_numberOfChecksLabel.Text = "Number of checks";
            // 
            // m_checkForRemovedPICheck
            // 
            this.m_checkForRemovedPICheck.Checked = true;
            this.m_checkForRemovedPICheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkForRemovedPICheck.Location = new System.Drawing.Point(344, 24);
            this.m_checkForRemovedPICheck.Name = "m_checkForRemovedPICheck";
            this.m_checkForRemovedPICheck.Size = new System.Drawing.Size(120, 24);
            this.m_checkForRemovedPICheck.TabIndex = 20;
            this.m_checkForRemovedPICheck.Text = "removed PI";
            // 
            // m_numberOfChecksBox
            // 
            this.m_numberOfChecksBox.CheckAsYouType = true;
            this.m_numberOfChecksBox.ErrorDisplayTime = 2000;
            this.m_numberOfChecksBox.ErrorMessage = "";
            this.m_numberOfChecksBox.Location = new System.Drawing.Point(16, 86);
            this.m_numberOfChecksBox.MaxLength = 1;
            this.m_numberOfChecksBox.Name = "m_numberOfChecksBox";
            this.m_numberOfChecksBox.ShowError = true;
            this.m_numberOfChecksBox.Size = new System.Drawing.Size(120, 20);
            this.m_numberOfChecksBox.TabIndex = 21;
            this.m_numberOfChecksBox.Text = "";
            this.m_numberOfChecksBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_numberOfChecksBox.ValidatingString = "^([0-9]*)$";
            // 
            // m_timeStage1to2Box
            // 
            this.m_timeStage1to2Box.CheckAsYouType = true;
            this.m_timeStage1to2Box.ErrorDisplayTime = 2000;
            this.m_timeStage1to2Box.ErrorMessage = "";
            this.m_timeStage1to2Box.Location = new System.Drawing.Point(180, 86);
            this.m_timeStage1to2Box.MaxLength = 3;
            this.m_timeStage1to2Box.Name = "m_timeStage1to2Box";
            this.m_timeStage1to2Box.ShowError = true;
            this.m_timeStage1to2Box.Size = new System.Drawing.Size(120, 20);
            this.m_timeStage1to2Box.TabIndex = 22;
            this.m_timeStage1to2Box.Text = "";
            this.m_timeStage1to2Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_timeStage1to2Box.ValidatingString = "^([0-9]*)$";
            // 
            // m_treshold1Box
            // 
            this.m_treshold1Box.CheckAsYouType = true;
            this.m_treshold1Box.ErrorDisplayTime = 2000;
            this.m_treshold1Box.ErrorMessage = "";
            this.m_treshold1Box.Location = new System.Drawing.Point(344, 86);
            this.m_treshold1Box.MaxLength = 3;
            this.m_treshold1Box.Name = "m_treshold1Box";
            this.m_treshold1Box.ShowError = true;
            this.m_treshold1Box.Size = new System.Drawing.Size(120, 20);
            this.m_treshold1Box.TabIndex = 23;
            this.m_treshold1Box.Text = "";
            this.m_treshold1Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_treshold1Box.ValidatingString = "^([0-9]*)$";
            // 
            // m_treshold2Box
            // 
            this.m_treshold2Box.CheckAsYouType = true;
            this.m_treshold2Box.ErrorDisplayTime = 2000;
            this.m_treshold2Box.ErrorMessage = "";
            this.m_treshold2Box.Location = new System.Drawing.Point(508, 86);
            this.m_treshold2Box.MaxLength = 3;
            this.m_treshold2Box.Name = "m_treshold2Box";
            this.m_treshold2Box.ShowError = true;
            this.m_treshold2Box.Size = new System.Drawing.Size(120, 20);
            this.m_treshold2Box.TabIndex = 24;
            this.m_treshold2Box.Text = "";
            this.m_treshold2Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_treshold2Box.ValidatingString = "^([0-9]*)$";
            // 
            // m_tresholdShortCircuitBox
            // 
            this.m_tresholdShortCircuitBox.CheckAsYouType = true;
            this.m_tresholdShortCircuitBox.ErrorDisplayTime = 2000;
            this.m_tresholdShortCircuitBox.ErrorMessage = "";
            this.m_tresholdShortCircuitBox.Location = new System.Drawing.Point(16, 144);
            this.m_tresholdShortCircuitBox.MaxLength = 3;
            this.m_tresholdShortCircuitBox.Name = "m_tresholdShortCircuitBox";
            this.m_tresholdShortCircuitBox.ShowError = true;
            this.m_tresholdShortCircuitBox.Size = new System.Drawing.Size(120, 20);
            this.m_tresholdShortCircuitBox.TabIndex = 25;
            this.m_tresholdShortCircuitBox.Text = "";
            this.m_tresholdShortCircuitBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tresholdShortCircuitBox.ValidatingString = "^([0-9]*)$";
            // 
            // m_tresholdBrokenLineBox
            // 
            this.m_tresholdBrokenLineBox.CheckAsYouType = true;
            this.m_tresholdBrokenLineBox.ErrorDisplayTime = 2000;
            this.m_tresholdBrokenLineBox.ErrorMessage = "";
            this.m_tresholdBrokenLineBox.Location = new System.Drawing.Point(180, 144);
            this.m_tresholdBrokenLineBox.MaxLength = 3;
            this.m_tresholdBrokenLineBox.Name = "m_tresholdBrokenLineBox";
            this.m_tresholdBrokenLineBox.ShowError = true;
            this.m_tresholdBrokenLineBox.Size = new System.Drawing.Size(120, 20);
            this.m_tresholdBrokenLineBox.TabIndex = 26;
            this.m_tresholdBrokenLineBox.Text = "";
            this.m_tresholdBrokenLineBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tresholdBrokenLineBox.ValidatingString = "^([0-9]*)$";
            // 
            // m_logicalAndWithLineBox
            // 
            this.m_logicalAndWithLineBox.CheckAsYouType = true;
            this.m_logicalAndWithLineBox.ErrorDisplayTime = 2000;
            this.m_logicalAndWithLineBox.ErrorMessage = "";
            this.m_logicalAndWithLineBox.Location = new System.Drawing.Point(344, 144);
            this.m_logicalAndWithLineBox.MaxLength = 2;
            this.m_logicalAndWithLineBox.Name = "m_logicalAndWithLineBox";
            this.m_logicalAndWithLineBox.ShowError = true;
            this.m_logicalAndWithLineBox.Size = new System.Drawing.Size(120, 20);
            this.m_logicalAndWithLineBox.TabIndex = 27;
            this.m_logicalAndWithLineBox.Text = "";
            this.m_logicalAndWithLineBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_logicalAndWithLineBox.ValidatingString = "^([0-9]*)$";
            // 
            // m_relayOutputsFire1Label
            // 
            this.m_relayOutputsFire1Label.Location = new System.Drawing.Point(16, 360);
            this.m_relayOutputsFire1Label.Name = "m_relayOutputsFire1Label";
            this.m_relayOutputsFire1Label.Size = new System.Drawing.Size(108, 16);
            this.m_relayOutputsFire1Label.TabIndex = 34;
            this.m_relayOutputsFire1Label.Text = "Relay Outputs Fire 1";
            // 
            // m_relayOutputsFire2Label
            // 
            this.m_relayOutputsFire2Label.Location = new System.Drawing.Point(16, 384);
            this.m_relayOutputsFire2Label.Name = "m_relayOutputsFire2Label";
            this.m_relayOutputsFire2Label.Size = new System.Drawing.Size(164, 16);
            this.m_relayOutputsFire2Label.TabIndex = 35;
            this.m_relayOutputsFire2Label.Text = "Controlled relay outputs stage 2";
            // 
            // m_disabledCheck
            // 
            this.m_disabledCheck.Location = new System.Drawing.Point(16, 24);
            this.m_disabledCheck.Name = "m_disabledCheck";
            this.m_disabledCheck.Size = new System.Drawing.Size(120, 24);
            this.m_disabledCheck.TabIndex = 38;
            this.m_disabledCheck.Text = "disabled";
            // 
            // m_testCheck
            // 
            this.m_testCheck.Enabled = false;
            this.m_testCheck.Location = new System.Drawing.Point(180, 24);
            this.m_testCheck.Name = "m_testCheck";
            this.m_testCheck.Size = new System.Drawing.Size(68, 24);
            this.m_testCheck.TabIndex = 39;
            // 
            // m_controlledOtputsFire2Label
            // 
            this.m_controlledOtputsFire2Label.Location = new System.Drawing.Point(16, 336);
            this.m_controlledOtputsFire2Label.Name = "m_controlledOtputsFire2Label";
            this.m_controlledOtputsFire2Label.Size = new System.Drawing.Size(131, 16);
            this.m_controlledOtputsFire2Label.TabIndex = 33;
            this.m_controlledOtputsFire2Label.Text = "Controlled Outputs Fire 2";
            // 
            // m_textLabel
            // 
            this.m_textLabel.Location = new System.Drawing.Point(512, 120);
            this.m_textLabel.Name = "m_textLabel";
            this.m_textLabel.Size = new System.Drawing.Size(100, 24);
            this.m_textLabel.TabIndex = 40;
            this.m_textLabel.Text = "Text";
            // 
            // m_textBox
            // 
            this.m_textBox.CheckAsYouType = true;
            this.m_textBox.ErrorDisplayTime = 2000;
            this.m_textBox.ErrorMessage = "ninin";
            this.m_textBox.Location = new System.Drawing.Point(520, 144);
            this.m_textBox.MaxLength = 20;
            this.m_textBox.Multiline = true;
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.ShowError = true;
            this.m_textBox.Size = new System.Drawing.Size(176, 24);
            this.m_textBox.TabIndex = 41;
            this.m_textBox.Text = "";
            this.m_textBox.ValidatingString = "";
            // 
            // m_inTestLabel
            // 
            this.m_inTestLabel.Location = new System.Drawing.Point(216, 32);
            this.m_inTestLabel.Name = "m_inTestLabel";
            this.m_inTestLabel.Size = new System.Drawing.Size(35, 16);
            this.m_inTestLabel.TabIndex = 42;
            this.m_inTestLabel.Text = "intest";
            this.m_inTestLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FS5200LineSettingsPanel
            // 
            this.Controls.Add(this.m_inTestLabel);
            this.Controls.Add(this.m_textBox);
            this.Controls.Add(this.m_textLabel);
            this.Controls.Add(this.m_testCheck);
            this.Controls.Add(this.m_disabledCheck);
            this.Controls.Add(this.m_relayOutputsFire2Label);
            this.Controls.Add(this.m_relayOutputsFire1Label);
            this.Controls.Add(this.m_controlledOtputsFire2Label);
            this.Controls.Add(this.m_logicalAndWithLineBox);
            this.Controls.Add(this.m_tresholdBrokenLineBox);
            this.Controls.Add(this.m_tresholdShortCircuitBox);
            this.Controls.Add(this.m_treshold2Box);
            this.Controls.Add(this.m_treshold1Box);
            this.Controls.Add(this.m_timeStage1to2Box);
            this.Controls.Add(this.m_numberOfChecksBox);
            this.Controls.Add(this.m_checkForRemovedPICheck);
            this.Controls.Add(this.m_logicalAndLabel);
            this.Controls.Add(this.m_treshholdBrokenLineLabel);
            this.Controls.Add(this.m_treshholdShortCircuitLabel);
            this.Controls.Add(this.m_treshhold2Label);
            this.Controls.Add(this.m_treshhold1Label);
            this.Controls.Add(this.m_time1to2Label);
            this.Controls.Add(this.m_numberOfChecksLabel);
            this.Name = "FS5200LineSettingsPanel";
            this.Size = new System.Drawing.Size(952, 480);
            this.ResumeLayout(false);

        }
		#endregion	// Component Designer generated code

		/// <summary>
		/// Returns the live check box, so callers can read or change its state and attach handlers
		/// directly.
		/// </summary>
		public System.Windows.Forms.CheckBox DisabledCheck
		{
			get{ return m_disabledCheck; }
		}

		/// <summary>
		/// Gives outside code access to the check box that the user cannot change on this panel.
		/// </summary>
		public System.Windows.Forms.CheckBox TestCheck
		{
			get{ return m_testCheck; }
		}

		/// <summary>
		/// Exposed as a plain TextBox, which RegTextBox must derive from for this to compile;
		/// callers get the same instance that validates as you type.
		/// </summary>
		public System.Windows.Forms.TextBox TextMessageBox
		{
			get{ return m_textBox; }
		}

		/// <summary>
		/// Loads one line's settings and limits how many checks each output and relay group shows,
		/// based on the device-wide settings.
		/// </summary>
		public void setControlsData( FS5200LineSettings lineSettings, FS5200Settings settings )
		{
			m_lineNumber				= lineSettings.LineNumber;

			m_disabledCheck.Checked		= lineSettings.LineDisabled;
			m_checkForRemovedPICheck.Checked = lineSettings.CheckForRemovedPI;
			// Numbers are written as plain decimal text with no range check, so a stored value
			// outside a box's stated interval still appears as it is.
			m_numberOfChecksBox.Text	= lineSettings.NumberOfChecks.ToString();
			m_timeStage1to2Box.Text		= lineSettings.TimeStage1to2.ToString();
			m_treshold1Box.Text			= lineSettings.Treshold1.ToString();
			m_treshold2Box.Text			= lineSettings.Treshold2.ToString();
			m_tresholdShortCircuitBox.Text	= lineSettings.TresholdShortCircuit.ToString();
			m_tresholdBrokenLineBox.Text		= lineSettings.TresholdBrokenLine.ToString();
			m_logicalAndWithLineBox.Text	= lineSettings.LogicalAndWithLine.ToString();
			m_textBox.Text					= lineSettings.TextMessage;

			// The controlled-output group gets its visible count from settings.NumberOfOutputs.
			m_controlledOutputsFire2.setControlsData( lineSettings.ControlledOutputFire2, settings.NumberOfOutputs );

			// Relay count picks the visible checks per stage-1 group: 2 gives 2/0/0, 10 gives
			// 2/8/0, and 18 gives 2/8/8, so the group counts add up to the relay total.
			if( settings.NumberOfRelays == 2 )
			{
				m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1, 2 );
				m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2, 0 );
				m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3, 0 );
			}
			else if( settings.NumberOfRelays == 10 )
			{
				m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1, 2 );
				m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2, 8 );
				m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3, 0 );
			}
			else if( settings.NumberOfRelays == 18 )
			{
				m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1, 2 );
				m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2, 8 );
				m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3, 8 );
			}
			else
			{
				// Any other relay count, such as 0 or 4, passes 0 to all three groups.
				m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1, 0 );
				m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2, 0 );
				m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3, 0 );
			}

			// Stage-2 relay groups use the same relay-count mapping as the stage-1 groups above.
			if( settings.NumberOfRelays == 2 )
			{
				m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1, 2 );
				m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2, 0 );
				m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3, 0 );
			}
			else if( settings.NumberOfRelays == 10 )
			{
				m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1, 2 );
				m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2, 8 );
				m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3, 0 );
			}
			else if( settings.NumberOfRelays == 18 )
			{
				m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1, 2 );
				m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2, 8 );
				m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3, 8 );
			}
			else
			{
				m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1, 0 );
				m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2, 0 );
				m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3, 0 );
			}
		}

		/// <summary>
		/// Fills the same fields as the two-argument overload. The groups get no count, so these
		/// calls ignore the device's output and relay counts.
		/// </summary>
		public void setControlsData( FS5200LineSettings lineSettings )
		{
			m_lineNumber				= lineSettings.LineNumber;

			m_disabledCheck.Checked		= lineSettings.LineDisabled;
			m_checkForRemovedPICheck.Checked = lineSettings.CheckForRemovedPI;
			m_numberOfChecksBox.Text	= lineSettings.NumberOfChecks.ToString();
			m_timeStage1to2Box.Text		= lineSettings.TimeStage1to2.ToString();
			m_treshold1Box.Text			= lineSettings.Treshold1.ToString();
			m_treshold2Box.Text			= lineSettings.Treshold2.ToString();
			m_tresholdShortCircuitBox.Text	= lineSettings.TresholdShortCircuit.ToString();
			m_tresholdBrokenLineBox.Text		= lineSettings.TresholdBrokenLine.ToString();
			m_logicalAndWithLineBox.Text	= lineSettings.LogicalAndWithLine.ToString();
			m_textBox.Text					= lineSettings.TextMessage;

			m_controlledOutputsFire2.setControlsData( lineSettings.ControlledOutputFire2 );

			m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1 );
			m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2 );
			m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3 );

			m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1 );
			m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2 );
			m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3 );
		}

		/// <summary>
		/// Runs the same steps as setControlsData with settings, including the relay-count mapping,
		/// for settings read from a file.
		/// </summary>
		public void setControlsDataFromFile( FS5200LineSettings lineSettings, FS5200Settings settings )
		{
			m_lineNumber				= lineSettings.LineNumber;

			m_disabledCheck.Checked		= lineSettings.LineDisabled;
			m_checkForRemovedPICheck.Checked = lineSettings.CheckForRemovedPI;
			m_numberOfChecksBox.Text	= lineSettings.NumberOfChecks.ToString();
			m_timeStage1to2Box.Text		= lineSettings.TimeStage1to2.ToString();
			m_treshold1Box.Text			= lineSettings.Treshold1.ToString();
			m_treshold2Box.Text			= lineSettings.Treshold2.ToString();
			m_tresholdShortCircuitBox.Text	= lineSettings.TresholdShortCircuit.ToString();
			m_tresholdBrokenLineBox.Text		= lineSettings.TresholdBrokenLine.ToString();
			m_logicalAndWithLineBox.Text	= lineSettings.LogicalAndWithLine.ToString();
			m_textBox.Text					= lineSettings.TextMessage;

			m_controlledOutputsFire2.setControlsData( lineSettings.ControlledOutputFire2, settings.NumberOfOutputs );

			if( settings.NumberOfRelays == 2 )
			{
				m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1, 2 );
				m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2, 0 );
				m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3, 0 );
			}
			else if( settings.NumberOfRelays == 10 )
			{
				m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1, 2 );
				m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2, 8 );
				m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3, 0 );
			}
			else if( settings.NumberOfRelays == 18 )
			{
				m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1, 2 );
				m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2, 8 );
				m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3, 8 );
			}
			else
			{
				m_relayOutputsFire1_1.setControlsData( lineSettings.RelayOutputFire1_1, 0 );
				m_relayOutputsFire1_2.setControlsData( lineSettings.RelayOutputFire1_2, 0 );
				m_relayOutputsFire1_3.setControlsData( lineSettings.RelayOutputFire1_3, 0 );
			}

			if( settings.NumberOfRelays == 2 )
			{
				m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1, 2 );
				m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2, 0 );
				m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3, 0 );
			}
			else if( settings.NumberOfRelays == 10 )
			{
				m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1, 2 );
				m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2, 8 );
				m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3, 0 );
			}
			else if( settings.NumberOfRelays == 18 )
			{
				m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1, 2 );
				m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2, 8 );
				m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3, 8 );
			}
			else
			{
				m_relayOutputsFire2_1.setControlsData( lineSettings.RelayOutputFire2_1, 0 );
				m_relayOutputsFire2_2.setControlsData( lineSettings.RelayOutputFire2_2, 0 );
				m_relayOutputsFire2_3.setControlsData( lineSettings.RelayOutputFire2_3, 0 );
			}
		}

		/// <summary>
		/// Returns a new object, or null when validateSettings reports false, so callers must
		/// handle null.
		/// </summary>
		public FS5200LineSettings getControlsData()
		{
			// Validation runs before any field is read, so no partially built settings object is
			// ever returned.
			if( !validateSettings() )
				return null;

			FS5200LineSettings lineSettings	= new FS5200LineSettings();

			lineSettings.LineNumber				= m_lineNumber;
			lineSettings.LineDisabled			= m_disabledCheck.Checked;
			lineSettings.CheckForRemovedPI		= m_checkForRemovedPICheck.Checked;
			// The boxes only accept digits, and the pattern also matches empty text. The value
			// passed to GetIntValueFromText can therefore be an empty string, and the range named
			// in the error messages is not checked here.
			lineSettings.NumberOfChecks			= Utils.GetIntValueFromText(m_numberOfChecksBox.Text);
			lineSettings.TimeStage1to2			= Utils.GetIntValueFromText(m_timeStage1to2Box.Text);
			lineSettings.Treshold1				= Utils.GetIntValueFromText(m_treshold1Box.Text);
			lineSettings.Treshold2				= Utils.GetIntValueFromText(m_treshold2Box.Text);
			lineSettings.TresholdShortCircuit	= Utils.GetIntValueFromText(m_tresholdShortCircuitBox.Text);
			lineSettings.TresholdBrokenLine		= Utils.GetIntValueFromText(m_tresholdBrokenLineBox.Text);
			lineSettings.LogicalAndWithLine		= Utils.GetIntValueFromText(m_logicalAndWithLineBox.Text);
			// The text message is taken as typed; its allowed characters come from the regex that
			// initClass installs.
			lineSettings.TextMessage			= m_textBox.Text;

			// Each group's current state becomes the matching field, in the same order the
			// setControlsData methods use.
			lineSettings.ControlledOutputFire2	= m_controlledOutputsFire2.getControlsData();
			lineSettings.RelayOutputFire1_1		= m_relayOutputsFire1_1.getControlsData();
			lineSettings.RelayOutputFire1_2		= m_relayOutputsFire1_2.getControlsData();
			lineSettings.RelayOutputFire1_3		= m_relayOutputsFire1_3.getControlsData();
			lineSettings.RelayOutputFire2_1		= m_relayOutputsFire2_1.getControlsData();
			lineSettings.RelayOutputFire2_2		= m_relayOutputsFire2_2.getControlsData();
			lineSettings.RelayOutputFire2_3		= m_relayOutputsFire2_3.getControlsData();

			return lineSettings;
		}

		/// <summary>
		/// Suspends layout so that changing about twenty captions does not trigger a relayout after
		/// each one. ResumeLayout(false) then resumes without forcing an immediate layout pass.
		/// </summary>
		public void changeLanguage()
		{
			SuspendLayout();
			m_numberOfChecksLabel.Text			= Resources.getString("line.panel.number.of.checks");
			m_checkForRemovedPICheck.Text		= Resources.getString("line.panel.check.removed.pi");
			m_time1to2Label.Text				= Resources.getString("line.panel.time.1.to.2");
			m_treshhold1Label.Text				= Resources.getString("line.panel.treshhold.1");
			m_treshhold2Label.Text				= Resources.getString("line.panel.treshhold.2");
			m_treshholdShortCircuitLabel.Text	= Resources.getString("line.panel.treshhold.short.circuit");
			m_treshholdBrokenLineLabel.Text		= Resources.getString("line.panel.treshhold.broken.line");
			m_logicalAndLabel.Text				= Resources.getString("line.panel.logical.and.line");
			m_controlledOtputsFire2Label.Text	= Resources.getString("line.panel.controlled.outputs.2");
			m_relayOutputsFire1Label.Text		= Resources.getString("line.panel.relay.outputs.1");
			m_relayOutputsFire2Label.Text		= Resources.getString("line.panel.relay.outputs.2");
			m_disabledCheck.Text				= Resources.getString("line.panel.line.disabled");
			m_inTestLabel.Text					= Resources.getString("line.panel.line.tested");
			m_textLabel.Text					= Resources.getString("line.panel.text.label");

			// Each numeric error message is the field's caption followed by its interval text, for
			// example the number-of-checks caption plus the interval for 1 to 3. The interval
			// appears only in the message; the box itself checks only the digits pattern and
			// MaxLength.
			m_numberOfChecksBox.ErrorMessage	= Resources.getString("line.panel.number.of.checks")
													+ MIRINIAValidator.BaseValidator.getIntervalString(1, 3);

			// Time between stages is described as 0 to 255. The four threshold boxes below use 0
			// to 80.
			m_timeStage1to2Box.ErrorMessage		= Resources.getString("line.panel.time.1.to.2")
													+ MIRINIAValidator.BaseValidator.getIntervalString(0, 255);

			m_treshold1Box.ErrorMessage			= Resources.getString("line.panel.treshhold.1")
													+ MIRINIAValidator.BaseValidator.getIntervalString(0, 80);

			m_treshold2Box.ErrorMessage			= Resources.getString("line.panel.treshhold.2")
													+ MIRINIAValidator.BaseValidator.getIntervalString(0, 80);

			m_tresholdShortCircuitBox.ErrorMessage	= Resources.getString("line.panel.treshhold.short.circuit")
														+ MIRINIAValidator.BaseValidator.getIntervalString(0, 80);

			m_tresholdBrokenLineBox.ErrorMessage	= Resources.getString("line.panel.treshhold.broken.line")
														+ MIRINIAValidator.BaseValidator.getIntervalString(0, 80);

			// These two messages come from Res rather than Resources.getString and are not built
			// from a caption plus an interval.
			m_logicalAndWithLineBox.ErrorMessage = Res.LogicalValueIncorrect;
			m_textBox.ErrorMessage = Res.TextMessageIncorrect;

			ResumeLayout(false);
		}

    /// <summary>
    /// Decides whether getControlsData builds a result. As written it accepts any entries.
    /// </summary>
    public bool validateSettings()
		{
				return true;
		}

		#region *** LAYOUT ***
		/// <summary>
		/// Runs when the control is first laid out and replaces all designer positions. Columns
		/// start at x = 18, 206, 394 and 582 (each 170 wide plus an 18 gap), and each label sits
		/// directly above its box.
		/// </summary>
		protected override void InitLayout()
		{
			base.InitLayout ();

			m_disabledCheck.SetBounds( 18, 5, 170, 18 );
			// The test check box is 18 pixels square at x = 206, right after the disabled check
			// box (18 + 170 = 188, plus 18). Its caption is a separate label starting at x = 224.
			m_testCheck.SetBounds(m_disabledCheck.Right + 18, m_disabledCheck.Top, 18, 18);
			m_inTestLabel.SetBounds(m_testCheck.Right, m_testCheck.Top, 152, 18);
			m_checkForRemovedPICheck.SetBounds( m_inTestLabel.Right + 18, m_inTestLabel.Top, 170, 18 );

			// Each later row is placed from the Bottom of the control above it. Moving or resizing
			// an upper control shifts every row beneath it.
			m_numberOfChecksLabel.SetBounds( m_disabledCheck.Left, m_disabledCheck.Bottom + 5, 170, 18 );
			m_numberOfChecksBox.SetBounds( m_numberOfChecksLabel.Left, m_numberOfChecksLabel.Bottom, 170, 18 );

			m_time1to2Label.SetBounds( m_numberOfChecksLabel.Right + 18, m_numberOfChecksLabel.Top, 170, 18 );
			m_timeStage1to2Box.SetBounds( m_time1to2Label.Left, m_time1to2Label.Bottom, 170, 18 );

			m_treshhold1Label.SetBounds( m_time1to2Label.Right + 18, m_time1to2Label.Top, 170, 18 );
			m_treshold1Box.SetBounds( m_treshhold1Label.Left, m_treshhold1Label.Bottom, 170, 18 );

			m_treshhold2Label.SetBounds( m_treshhold1Label.Right + 18, m_treshhold1Label.Top, 170, 18 );
			m_treshold2Box.SetBounds( m_treshhold2Label.Left, m_treshhold2Label.Bottom, 170, 18 );

			// The second row of boxes is placed under the first row's number-of-checks box, again
			// 5 pixels down.
			m_treshholdShortCircuitLabel.SetBounds( m_numberOfChecksBox.Left, m_numberOfChecksBox.Bottom+5, 170, 18 );
			m_tresholdShortCircuitBox.SetBounds( m_treshholdShortCircuitLabel.Left, m_treshholdShortCircuitLabel.Bottom, 170, 18 );

			m_treshholdBrokenLineLabel.SetBounds( m_treshholdShortCircuitLabel.Right + 18, m_treshholdShortCircuitLabel.Top, 170, 18 );
			m_tresholdBrokenLineBox.SetBounds( m_treshholdBrokenLineLabel.Left, m_treshholdBrokenLineLabel.Bottom, 170, 18 );

			m_logicalAndLabel.SetBounds( m_treshholdBrokenLineLabel.Right + 18, m_treshholdBrokenLineLabel.Top, 170, 18 );
			m_logicalAndWithLineBox.SetBounds( m_logicalAndLabel.Left, m_logicalAndLabel.Bottom, 170, 18 );

			m_controlledOtputsFire2Label.SetBounds( m_tresholdShortCircuitBox.Left, m_tresholdShortCircuitBox.Bottom + 5, 170, 36 );
			// Checked-box groups keep the width they chose for themselves. Only the height is
			// forced to 18, and they sit one column right of their 36-pixel-high label.
			m_controlledOutputsFire2.SetBounds( m_controlledOtputsFire2Label.Right + 18, m_controlledOtputsFire2Label.Top, m_controlledOutputsFire2.Width, 18 );

			m_relayOutputsFire1Label.SetBounds( m_controlledOtputsFire2Label.Left, m_controlledOtputsFire2Label.Bottom + 5, 170, 36 );
			m_relayOutputsFire1_1.SetBounds( m_relayOutputsFire1Label.Right + 18, m_relayOutputsFire1Label.Top, m_relayOutputsFire1_1.Width, 18 );
			// The three relay groups for one stage are stacked directly under each other, each one
			// starting at the Bottom of the previous one.
			m_relayOutputsFire1_2.SetBounds( m_relayOutputsFire1_1.Left, m_relayOutputsFire1_1.Bottom, m_relayOutputsFire1_2.Width, 18 );
			m_relayOutputsFire1_3.SetBounds( m_relayOutputsFire1_2.Left, m_relayOutputsFire1_2.Bottom, m_relayOutputsFire1_3.Width, 18 );

			// The stage-2 relay label starts 5 pixels below the last stage-1 relay group, so the
			// stage-1 groups' heights decide where it appears.
			m_relayOutputsFire2Label.SetBounds( m_relayOutputsFire1Label.Left, m_relayOutputsFire1_3.Bottom + 5, 170, 36 );
			m_relayOutputsFire2_1.SetBounds( m_relayOutputsFire2Label.Right + 18, m_relayOutputsFire2Label.Top, m_relayOutputsFire2_1.Width, 18 );
			m_relayOutputsFire2_2.SetBounds( m_relayOutputsFire2_1.Left, m_relayOutputsFire2_1.Bottom, m_relayOutputsFire2_2.Width, 18 );
			m_relayOutputsFire2_3.SetBounds( m_relayOutputsFire2_2.Left, m_relayOutputsFire2_2.Bottom, m_relayOutputsFire2_3.Width, 18 );

			// The text label goes in the column after the logical-AND label, at x = 394 + 170 + 18
			// = 582, which is the same column as threshold 2.
			m_textLabel.SetBounds( m_logicalAndLabel.Right + 18, m_logicalAndLabel.Top, 170, 18 );
			m_textBox.SetBounds( m_textLabel.Left, m_textLabel.Bottom, 170, 18 );

			// Width is 582 + 170 + 18 = 770 pixels. Height ends 5 pixels below the last stage-2
			// relay group.
			this.Width = m_treshhold2Label.Right + 18;
			this.Height = m_relayOutputsFire2_3.Bottom + 5;
		}

		/// <summary>
		/// Creates the output and relay groups. For each stage, the second arguments 1, 3 and 11
		/// follow on from the counts 2 and 8 (1 + 2 = 3, 3 + 8 = 11), giving 18 checks in total.
		/// </summary>
		private void initClass()
		{
			SuspendLayout();
			m_controlledOutputsFire2	= new UIControls.MIRINIACheckedBox();
			m_relayOutputsFire1_1		= new UIControls.MIRINIACheckedBox();
			m_relayOutputsFire1_2		= new UIControls.MIRINIACheckedBox();
			m_relayOutputsFire1_3		= new UIControls.MIRINIACheckedBox();
			m_relayOutputsFire1_1.setVisibleChecks( 2, 1 );
			m_relayOutputsFire1_2.setVisibleChecks( 8, 3 );
			m_relayOutputsFire1_3.setVisibleChecks( 8, 11 );

			m_relayOutputsFire2_1		= new UIControls.MIRINIACheckedBox();
			m_relayOutputsFire2_2		= new UIControls.MIRINIACheckedBox();
			m_relayOutputsFire2_3		= new UIControls.MIRINIACheckedBox();
			m_relayOutputsFire2_1.setVisibleChecks( 2, 1 );
			m_relayOutputsFire2_2.setVisibleChecks( 8, 3 );
			m_relayOutputsFire2_3.setVisibleChecks( 8, 11 );

			// These groups are added after the designer controls, so they must exist before
			// InitLayout reads their Width and Bottom.
			this.Controls.AddRange	(new Control[]{ m_controlledOutputsFire2, m_relayOutputsFire1_1, m_relayOutputsFire1_2, m_relayOutputsFire1_3, m_relayOutputsFire2_1, m_relayOutputsFire2_2, m_relayOutputsFire2_3 });
			ResumeLayout(false);

			// Replaces the designer's empty pattern with the FS5200 text-message regex, which then
			// governs the as-you-type check on the message text.
			m_textBox.ValidatingString	= MIRINIA.FS5200.TextMessageUtils.FS5200TextMessageUtils.getRegEx();

		}
		#endregion

		/// <summary>
		/// Disabling the whole user control also disables every child control, so one flag makes
		/// the panel read-only.
		/// </summary>
		internal void SetReadonly(bool readOnly)
		{
			Enabled = !readOnly;
		}
	}
}
