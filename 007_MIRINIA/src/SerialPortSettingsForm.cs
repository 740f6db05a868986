/*
 * Lets the user choose serial port parameters from four drop-down lists, each filled from an enum,
 * and returns them as a new SerialSettings. The lists are filled in the constructor, set to
 * ApplicationManager.serSet when the form loads, and read back by getNewSettings after the dialog
 * closes. Nothing in this form writes serSet itself.
 */
namespace MIRINIA
{
	using System.Windows.Forms;
	using Cysatro.CommonUtilities;
	using Cysatro.SerialPortSettings;

	/// <summary>
	/// Dialog for the serial port the panels are reached on: port, baud rate, parity and stop
	/// bits, starting from the settings in use.
	/// </summary>
	internal sealed class SerialPortSettingsForm : Form
	{
		private Label m_portLabel;
		private Label m_baudLabel;
		private Label m_parityLabel;
		private Label m_stopBitsLabel;
		private ComboBox m_portCombo;
		private ComboBox m_baudCombo;
		private ComboBox m_parityCombo;
		private ComboBox m_stopBitsCombo;
		private Button m_buttonOk;
		private Button m_buttonCancel;
		private System.ComponentModel.Container components = null;

		public SerialPortSettingsForm()
		{
			InitializeComponent();
			Text = Resources.getString("menu.edit.serial.port");
			m_buttonCancel.Text = Resources.getString("form.edit.button.cancel");
			// DropDownList style prevents free typing, so each combo can only hold one of its
			// enum's values.
			Utils.FillComboFromEnum(m_portCombo, ComboBoxStyle.DropDownList, typeof(Cysatro.SerialPortSettings.SerialPort));
			Utils.FillComboFromEnum(m_baudCombo, ComboBoxStyle.DropDownList, typeof(BaudRate));
			Utils.FillComboFromEnum(m_parityCombo, ComboBoxStyle.DropDownList, typeof(Parity));
			Utils.FillComboFromEnum(m_stopBitsCombo, ComboBoxStyle.DropDownList, typeof(StopBits));
		}

		protected override void OnLoad(System.EventArgs e)
		{
			// The combos are bound once the form has a binding context.
			base.OnLoad(e);
			// serSet is read here rather than in the constructor. OnLoad runs once for each form
			// instance.
			SerialSettings settings = ApplicationManager.serSet;
			m_portCombo.SelectedValue = (int)settings.SerialPortName;
			m_baudCombo.SelectedValue = (int)settings.Baud;
			m_parityCombo.SelectedValue = (int)settings.Parity;
			m_stopBitsCombo.SelectedValue = (int)settings.Bits;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_portLabel = new System.Windows.Forms.Label();
			this.m_baudLabel = new System.Windows.Forms.Label();
			this.m_parityLabel = new System.Windows.Forms.Label();
			this.m_stopBitsLabel = new System.Windows.Forms.Label();
			this.m_portCombo = new System.Windows.Forms.ComboBox();
			this.m_baudCombo = new System.Windows.Forms.ComboBox();
			this.m_parityCombo = new System.Windows.Forms.ComboBox();
			this.m_stopBitsCombo = new System.Windows.Forms.ComboBox();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_portLabel
			// 
			this.m_portLabel.Location = new System.Drawing.Point(16, 16);
			this.m_portLabel.Name = "m_portLabel";
			this.m_portLabel.Size = new System.Drawing.Size(100, 21);
			this.m_portLabel.TabIndex = 0;
			this.m_portLabel.Text = "Port";
			// 
			// m_portCombo
			// 
			this.m_portCombo.Location = new System.Drawing.Point(120, 16);
			this.m_portCombo.Name = "m_portCombo";
			this.m_portCombo.Size = new System.Drawing.Size(120, 21);
			this.m_portCombo.TabIndex = 1;
			// 
			// m_baudLabel
			// 
			this.m_baudLabel.Location = new System.Drawing.Point(16, 48);
			this.m_baudLabel.Name = "m_baudLabel";
			this.m_baudLabel.Size = new System.Drawing.Size(100, 21);
			this.m_baudLabel.TabIndex = 2;
			this.m_baudLabel.Text = "Baud rate";
			// 
			// m_baudCombo
			// 
			this.m_baudCombo.Location = new System.Drawing.Point(120, 48);
			this.m_baudCombo.Name = "m_baudCombo";
			this.m_baudCombo.Size = new System.Drawing.Size(120, 21);
			this.m_baudCombo.TabIndex = 3;
			// 
			// m_parityLabel
			// 
			this.m_parityLabel.Location = new System.Drawing.Point(16, 80);
			this.m_parityLabel.Name = "m_parityLabel";
			this.m_parityLabel.Size = new System.Drawing.Size(100, 21);
			this.m_parityLabel.TabIndex = 4;
			this.m_parityLabel.Text = "Parity";
			// 
			// m_parityCombo
			// 
			this.m_parityCombo.Location = new System.Drawing.Point(120, 80);
			this.m_parityCombo.Name = "m_parityCombo";
			this.m_parityCombo.Size = new System.Drawing.Size(120, 21);
			this.m_parityCombo.TabIndex = 5;
			// 
			// m_stopBitsLabel
			// 
			this.m_stopBitsLabel.Location = new System.Drawing.Point(16, 112);
			this.m_stopBitsLabel.Name = "m_stopBitsLabel";
			this.m_stopBitsLabel.Size = new System.Drawing.Size(100, 21);
			this.m_stopBitsLabel.TabIndex = 6;
			this.m_stopBitsLabel.Text = "Stop bits";
			// 
			// m_stopBitsCombo
			// 
			this.m_stopBitsCombo.Location = new System.Drawing.Point(120, 112);
			this.m_stopBitsCombo.Name = "m_stopBitsCombo";
			this.m_stopBitsCombo.Size = new System.Drawing.Size(120, 21);
			this.m_stopBitsCombo.TabIndex = 7;
			// 
			// m_buttonOk
			// 
			this.m_buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_buttonOk.Location = new System.Drawing.Point(64, 152);
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.Size = new System.Drawing.Size(84, 24);
			this.m_buttonOk.TabIndex = 8;
			this.m_buttonOk.Text = "OK";
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(156, 152);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(84, 24);
			this.m_buttonCancel.TabIndex = 9;
			this.m_buttonCancel.Text = "Cancel";
			// 
			// SerialPortSettingsForm
			// 
			this.AcceptButton = this.m_buttonOk;
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new System.Drawing.Size(256, 192);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOk);
			this.Controls.Add(this.m_stopBitsCombo);
			this.Controls.Add(this.m_stopBitsLabel);
			this.Controls.Add(this.m_parityCombo);
			this.Controls.Add(this.m_parityLabel);
			this.Controls.Add(this.m_baudCombo);
			this.Controls.Add(this.m_baudLabel);
			this.Controls.Add(this.m_portCombo);
			this.Controls.Add(this.m_portLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SerialPortSettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Serial Port";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The settings chosen in the dialog.
		/// </summary>
		public SerialSettings getNewSettings()
		{
			// Each cast unboxes SelectedValue. If a combo has no selected item, that value is null
			// and this call throws.
			return new SerialSettings((Cysatro.SerialPortSettings.SerialPort)m_portCombo.SelectedValue,
				(BaudRate)m_baudCombo.SelectedValue, (Parity)m_parityCombo.SelectedValue,
				(StopBits)m_stopBitsCombo.SelectedValue);
		}
	}
}
