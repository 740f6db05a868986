/*
 * Edits one fire-station row in a modal dialog, with one checkbox panel per station type for its
 * expansion modules. The constructor localises the captions, fills the type list, attaches
 * handlers and then loads the row into the controls, so the row's type switches panels through the
 * handler. Checkbox handlers keep the module choices consistent. Closing with OK makes setFields
 * turn the checks into line and output counts on the row, and any other result rolls the row back.
 */
namespace MIRINIA
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Cysatro.CommonUtilities;
	using MIRINIA.FSTypes;
	internal sealed class FireStationEditForm :System.Windows.Forms.Form,IChangeLanguage
	{
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel fs5100Panel;
		private System.Windows.Forms.CheckBox m_5102Check;
		private System.Windows.Forms.CheckBox m_5101Check;
		private System.Windows.Forms.Panel fs5200Panel;
		private System.Windows.Forms.RichTextBox richTextBoxNotes;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button m_buttonSave;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.Label m_typeLabel;
		private System.Windows.Forms.Label m_modulesLabel;
		private System.Windows.Forms.Label m_notesLabel;
		private System.Windows.Forms.Label m_addressLabel;
		private System.Windows.Forms.Label m_nameLabel;
		private System.Windows.Forms.CheckBox m_5201_2Check;
		private System.Windows.Forms.CheckBox m_5202Check;
		private System.Windows.Forms.CheckBox m_5201_1Check;
		private System.Windows.Forms.CheckBox m_5204Check;
		private System.Windows.Forms.CheckBox m_5203Check;
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Row being edited; it is written in place, so the caller sees the changes through the row
		/// itself.
		/// </summary>
		private FSDataSet.FireStationRow m_fsRow;
		public FireStationEditForm(FSDataSet.FireStationRow fsRow)
		{
			// The row must be stored before setControls reads it. bindCombo runs before
			// attachHandlers, so its default selection raises no panel switch.
			m_fsRow = fsRow;
			InitializeComponent();
			changeLanguage();
			bindCombo();
			attachHandlers();
        
			setControls();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_modulesLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.fs5100Panel = new System.Windows.Forms.Panel();
            this.m_5102Check = new System.Windows.Forms.CheckBox();
            this.m_5101Check = new System.Windows.Forms.CheckBox();
            this.fs5200Panel = new System.Windows.Forms.Panel();
            this.m_5201_2Check = new System.Windows.Forms.CheckBox();
            this.m_5202Check = new System.Windows.Forms.CheckBox();
            this.m_5201_1Check = new System.Windows.Forms.CheckBox();
            this.m_5204Check = new System.Windows.Forms.CheckBox();
            this.m_5203Check = new System.Windows.Forms.CheckBox();
            this.richTextBoxNotes = new System.Windows.Forms.RichTextBox();
            this.m_notesLabel = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.m_typeLabel = new System.Windows.Forms.Label();
            this.m_addressLabel = new System.Windows.Forms.Label();
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.m_buttonSave = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.panel3.SuspendLayout();
            this.fs5100Panel.SuspendLayout();
            this.fs5200Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_modulesLabel
            // 
            this.m_modulesLabel.AutoSize = true;
            this.m_modulesLabel.Location = new System.Drawing.Point(24, 118);
            this.m_modulesLabel.Name = "m_modulesLabel";
            this.m_modulesLabel.Size = new System.Drawing.Size(47, 16);
            this.m_modulesLabel.TabIndex = 20;
            this.m_modulesLabel.Text = "Modules";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.fs5100Panel);
            this.panel3.Controls.Add(this.fs5200Panel);
            this.panel3.Location = new System.Drawing.Point(104, 118);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(272, 74);
            this.panel3.TabIndex = 19;
            // 
            // fs5100Panel
            // 
            this.fs5100Panel.Controls.Add(this.m_5102Check);
            this.fs5100Panel.Controls.Add(this.m_5101Check);
            this.fs5100Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fs5100Panel.Location = new System.Drawing.Point(0, 0);
            this.fs5100Panel.Name = "fs5100Panel";
            this.fs5100Panel.Size = new System.Drawing.Size(272, 74);
            this.fs5100Panel.TabIndex = 0;
            this.fs5100Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.fs5100Panel_Paint);
            // 
            // m_5102Check
            // 
            this.m_5102Check.Location = new System.Drawing.Point(64, 16);
            this.m_5102Check.Name = "m_5102Check";
            this.m_5102Check.Size = new System.Drawing.Size(64, 20);
            this.m_5102Check.TabIndex = 1;
            this.m_5102Check.Text = "5102";
            // 
            // m_5101Check
            // 
            this.m_5101Check.Location = new System.Drawing.Point(0, 16);
            this.m_5101Check.Name = "m_5101Check";
            this.m_5101Check.Size = new System.Drawing.Size(64, 20);
            this.m_5101Check.TabIndex = 0;
            this.m_5101Check.Text = "5101";
            // 
            // fs5200Panel
            // 
            this.fs5200Panel.Controls.Add(this.m_5201_2Check);
            this.fs5200Panel.Controls.Add(this.m_5202Check);
            this.fs5200Panel.Controls.Add(this.m_5201_1Check);
            this.fs5200Panel.Controls.Add(this.m_5204Check);
            this.fs5200Panel.Controls.Add(this.m_5203Check);
            this.fs5200Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fs5200Panel.Location = new System.Drawing.Point(0, 0);
            this.fs5200Panel.Name = "fs5200Panel";
            this.fs5200Panel.Size = new System.Drawing.Size(272, 74);
            this.fs5200Panel.TabIndex = 1;
            // 
            // m_5201_2Check
            // 
            this.m_5201_2Check.Location = new System.Drawing.Point(128, 8);
            this.m_5201_2Check.Name = "m_5201_2Check";
            this.m_5201_2Check.Size = new System.Drawing.Size(56, 24);
            this.m_5201_2Check.TabIndex = 4;
            this.m_5201_2Check.Text = "5201";
            this.m_5201_2Check.Visible = false;
            // 
            // m_5202Check
            // 
            this.m_5202Check.Location = new System.Drawing.Point(64, 8);
            this.m_5202Check.Name = "m_5202Check";
            this.m_5202Check.Size = new System.Drawing.Size(56, 24);
            this.m_5202Check.TabIndex = 3;
            this.m_5202Check.Text = "5202";
            this.m_5202Check.CheckedChanged += new System.EventHandler(this.m_5202Check_CheckedChanged);
            // 
            // m_5201_1Check
            // 
            this.m_5201_1Check.Location = new System.Drawing.Point(8, 8);
            this.m_5201_1Check.Name = "m_5201_1Check";
            this.m_5201_1Check.Size = new System.Drawing.Size(56, 24);
            this.m_5201_1Check.TabIndex = 2;
            this.m_5201_1Check.Text = "5201";
            this.m_5201_1Check.CheckedChanged += new System.EventHandler(this.m_5201_1Check_CheckedChanged);
            // 
            // m_5204Check
            // 
            this.m_5204Check.Location = new System.Drawing.Point(64, 48);
            this.m_5204Check.Name = "m_5204Check";
            this.m_5204Check.Size = new System.Drawing.Size(56, 24);
            this.m_5204Check.TabIndex = 1;
            this.m_5204Check.Text = "5204";
            this.m_5204Check.CheckedChanged += new System.EventHandler(this.m_5204Check_CheckedChanged);
            // 
            // m_5203Check
            // 
            this.m_5203Check.Location = new System.Drawing.Point(8, 48);
            this.m_5203Check.Name = "m_5203Check";
            this.m_5203Check.Size = new System.Drawing.Size(56, 24);
            this.m_5203Check.TabIndex = 0;
            this.m_5203Check.Text = "5203";
            this.m_5203Check.CheckedChanged += new System.EventHandler(this.m_5203Check_CheckedChanged);
            // 
            // richTextBoxNotes
            // 
            this.richTextBoxNotes.Location = new System.Drawing.Point(104, 224);
            this.richTextBoxNotes.Name = "richTextBoxNotes";
            this.richTextBoxNotes.Size = new System.Drawing.Size(344, 48);
            this.richTextBoxNotes.TabIndex = 18;
            this.richTextBoxNotes.Text = "";
            // 
            // m_notesLabel
            // 
            this.m_notesLabel.AutoSize = true;
            this.m_notesLabel.Location = new System.Drawing.Point(24, 224);
            this.m_notesLabel.Name = "m_notesLabel";
            this.m_notesLabel.Size = new System.Drawing.Size(34, 16);
            this.m_notesLabel.TabIndex = 17;
            this.m_notesLabel.Text = "Notes";
            // 
            // comboBoxType
            // 
            this.comboBoxType.Location = new System.Drawing.Point(104, 82);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(176, 21);
            this.comboBoxType.TabIndex = 16;
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(104, 50);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(272, 20);
            this.textBoxAddress.TabIndex = 15;
            this.textBoxAddress.Text = "";
            // 
            // m_typeLabel
            // 
            this.m_typeLabel.AutoSize = true;
            this.m_typeLabel.Location = new System.Drawing.Point(24, 87);
            this.m_typeLabel.Name = "m_typeLabel";
            this.m_typeLabel.Size = new System.Drawing.Size(29, 16);
            this.m_typeLabel.TabIndex = 14;
            this.m_typeLabel.Text = "Type";
            this.m_typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_addressLabel
            // 
            this.m_addressLabel.AutoSize = true;
            this.m_addressLabel.Location = new System.Drawing.Point(24, 54);
            this.m_addressLabel.Name = "m_addressLabel";
            this.m_addressLabel.Size = new System.Drawing.Size(46, 16);
            this.m_addressLabel.TabIndex = 13;
            this.m_addressLabel.Text = "Address";
            this.m_addressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_nameLabel
            // 
            this.m_nameLabel.AutoSize = true;
            this.m_nameLabel.Location = new System.Drawing.Point(24, 21);
            this.m_nameLabel.Name = "m_nameLabel";
            this.m_nameLabel.Size = new System.Drawing.Size(34, 16);
            this.m_nameLabel.TabIndex = 23;
            this.m_nameLabel.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(104, 17);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(272, 20);
            this.textBoxName.TabIndex = 11;
            this.textBoxName.Text = "";
            // 
            // m_buttonSave
            // 
            this.m_buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonSave.Location = new System.Drawing.Point(280, 296);
            this.m_buttonSave.Name = "m_buttonSave";
            this.m_buttonSave.TabIndex = 21;
            this.m_buttonSave.Text = "Save";
            this.m_buttonSave.Click += new System.EventHandler(this.m_buttonSave_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(376, 296);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.TabIndex = 22;
            this.m_buttonCancel.Text = "Cancel";
            // 
            // FireStationEditForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(490, 336);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonSave);
            this.Controls.Add(this.m_modulesLabel);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.richTextBoxNotes);
            this.Controls.Add(this.m_notesLabel);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.m_typeLabel);
            this.Controls.Add(this.m_addressLabel);
            this.Controls.Add(this.m_nameLabel);
            this.Controls.Add(this.textBoxName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FireStationEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FireStationEditForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FireStationEditForm_Closing);
            this.panel3.ResumeLayout(false);
            this.fs5100Panel.ResumeLayout(false);
            this.fs5200Panel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		private void setControls()
		{
			if (!m_fsRow.IsNull("Name"))
			{
				textBoxName.Text = m_fsRow.Name;
			}
			if (!m_fsRow.IsNull("Address"))
			{
				textBoxAddress.Text = m_fsRow.Address;
			}
			if (!m_fsRow.IsNull("Notes"))
			{
				richTextBoxNotes.Text = m_fsRow.Notes;
			}
			// Assumes Type is a valid index into the enum-filled list. Assigning it after
			// attachHandlers lets a change of index show the matching panel.
			comboBoxType.SelectedIndex = m_fsRow.Type;

			if (m_fsRow.Type == (int)FSTypes.FSTypes._FS_5100)
			{
				switch (m_fsRow.Lines)
				{
					case 2:
						m_5101Check.Checked = false;
						m_5102Check.Checked = false;
						break;
					case 5:
						m_5101Check.Checked = true;
						m_5102Check.Checked = false;
						break;
					case 8:
						m_5101Check.Checked = false;
						m_5102Check.Checked = true;
						break;
					default:
						m_5101Check.Checked = false;
						m_5102Check.Checked = false;
						break;
				}
			}
			else
			{
				switch (m_fsRow.Lines)
				{
					case 8:
						m_5201_1Check.Checked = false;
						m_5202Check.Checked = false;
						m_5201_2Check.Checked = false;
						break;
					case 16:
						m_5201_1Check.Checked = true;
						m_5202Check.Checked = false;
						m_5201_2Check.Checked = false;
						break;
					case 24:
						m_5201_1Check.Checked = true;
						m_5202Check.Checked = true;
						m_5201_2Check.Checked = false;
						break;
					case 32:
						m_5201_1Check.Checked = true;
						m_5202Check.Checked = true;
						m_5201_2Check.Checked = true;
						break;
					default:
						m_5201_1Check.Checked = false;
						m_5202Check.Checked = false;
						m_5201_2Check.Checked = false;
						break;
				}

				// Relay counts follow setFields: 2 is the base, 10 means 5203 is checked and 18
				// means 5204 is checked.
				switch (m_fsRow.RelayOutputs)
				{
					case 2:
						m_5203Check.Checked = false;
						m_5204Check.Checked = false;
						break;
					case 10:
						m_5203Check.Checked = true;
						m_5204Check.Checked = false;
						break;
					case 18:
						m_5203Check.Checked = false;
						m_5204Check.Checked = true;
						break;
					default:
						m_5203Check.Checked = false;
						m_5204Check.Checked = false;
						break;
				}
			}
		}

		/// <summary>
		/// Returns false if any assignment throws, which makes the Closing handler keep the dialog
		/// open.
		/// </summary>
		private bool setFields()
		{
			try
			{
				m_fsRow.Name = textBoxName.Text;
				m_fsRow.Address = textBoxAddress.Text;
				m_fsRow.Notes = richTextBoxNotes.Text;
				m_fsRow.Type = comboBoxType.SelectedIndex;
				if (comboBoxType.SelectedIndex == (int)FSTypes.FSTypes._FS_5100)
				{
					// Only the three combinations that the 5101/5102 exclusion handlers allow are
					// mapped. If both boxes were checked, none of these blocks would assign, and
					// the row would keep its old counts.
					if (m_5101Check.Checked == false && m_5102Check.Checked == false)
					{
						m_fsRow.Lines = 2;
						m_fsRow.ControlledOutputs = 2;
						m_fsRow.RelayOutputs = 2;
					}
					if (m_5101Check.Checked == true && m_5102Check.Checked == false)
					{
						m_fsRow.Lines = 5;
						m_fsRow.ControlledOutputs = 2;
						m_fsRow.RelayOutputs = 5;
					}
					if (m_5101Check.Checked == false && m_5102Check.Checked == true)
					{
						m_fsRow.Lines = 8;
						m_fsRow.ControlledOutputs = 2;
						m_fsRow.RelayOutputs = 5;
					}
				}
				else
				{
					// A 5200 starts at 8 lines, 1 controlled output and 2 relays, and each module
					// adds to these. For example, checking 5201, 5202 and 5203 gives 8+8+8 = 24
					// lines, 2 controlled outputs and 2+8 = 10 relays, which setControls maps back
					// to the same boxes.
					int lines = 8;
					int controlledOutputs = 1;
					int relays = 2;
					if (m_5201_1Check.Checked == true)
					{
						lines = lines + 8;
					}
					if (m_5202Check.Checked == true)
					{
						lines = lines + 8;
						controlledOutputs = controlledOutputs + 1;
					}
					if (m_5201_2Check.Checked == true)
					{
						lines = lines + 8;
					}
					if (m_5203Check.Checked == true)
					{
						relays = relays + 8;
					}
					if (m_5204Check.Checked == true)
					{
						relays = relays + 16;
					}
					m_fsRow.Lines = lines;
					m_fsRow.ControlledOutputs = controlledOutputs;
					m_fsRow.RelayOutputs = relays;
					
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only the type combo and the 5100 boxes are wired here; the 5200 boxes are wired in
		/// InitializeComponent.
		/// </summary>
		private void attachHandlers()
		{
			comboBoxType.SelectedIndexChanged += new System.EventHandler(this.onComboBoxTypeSelectedIndexChanged);
			m_5101Check.CheckedChanged +=new EventHandler(this.on5101CheckCheckedChanged);
			m_5102Check.CheckedChanged +=new EventHandler(this.on5102CheckCheckedChanged);
		}

		private void detachHandlers()
		{
			comboBoxType.SelectedIndexChanged -= new System.EventHandler(this.onComboBoxTypeSelectedIndexChanged);
			m_5101Check.CheckedChanged -=new EventHandler(this.on5101CheckCheckedChanged);
			m_5102Check.CheckedChanged -=new EventHandler(this.on5102CheckCheckedChanged);

		}
		/// <summary>
		/// Selecting index 0 is wrapped so that an empty list does not throw.
		/// </summary>
		private void bindCombo()
		{
			Utils.FillComboFromEnum(comboBoxType,ComboBoxStyle.DropDownList,typeof(FSTypes.FSTypes));
			try
			{
				comboBoxType.SelectedIndex = 0;
			}
			catch{}
		}

		/// <summary>
		/// Both panels fill panel3, so hiding one reveals the other. Indices outside the two known
		/// types leave visibility unchanged.
		/// </summary>
		private void onComboBoxTypeSelectedIndexChanged(object sender, System.EventArgs args)
		{
			switch (comboBoxType.SelectedIndex)
			{
				case (int)FSTypes.FSTypes._FS_5100:
					fs5100Panel.Visible = true;
					fs5200Panel.Visible = false;
					break;
				case (int)FSTypes.FSTypes._FS_5200:
					fs5100Panel.Visible = false;
					fs5200Panel.Visible = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Checking one 5100 box clears the other. Unchecking does nothing, so both boxes may be
		/// unchecked.
		/// </summary>
		private void on5101CheckCheckedChanged(object sender, System.EventArgs args)
		{
			if (!m_5101Check.Checked)
			{
				return;
			}
			m_5102Check.Checked =false;
		}

		private void on5102CheckCheckedChanged(object sender, System.EventArgs args)
		{
			if (!m_5102Check.Checked)
			{
				return;
			}
			m_5101Check.Checked =false;

		}
		public void  changeLanguage()
		{
			Text = Resources.getString("form.edit.caption");
			m_nameLabel.Text = Resources.getString("form.edit.name");
			m_addressLabel.Text = Resources.getString("form.edit.address");
			m_typeLabel.Text = Resources.getString("form.edit.type");
			m_modulesLabel.Text = Resources.getString("form.edit.modules");
			m_notesLabel.Text = Resources.getString("form.edit.notes");
			m_buttonSave.Text = Resources.getString("form.edit.button.save");
			m_buttonCancel.Text = Resources.getString("form.edit.button.cancel");
		}

		private void m_buttonSave_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Save and Cancel close the form through their DialogResult. Any result other than OK
		/// reverts the row and accepts changes on the shared table in ApplicationManager.s_fds,
		/// which must be set beforehand.
		/// </summary>
		private void FireStationEditForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
			{
				m_fsRow.RejectChanges();
				ApplicationManager.s_fds.FireStation.AcceptChanges();
				return;

			}
			// On OK the row is written only at this point. Cancelling the close keeps the user's
			// input on screen for correction.
			if (setFields() == false)
			{
				MessageBox.Show("not correct data");
				e.Cancel = true;
				return;
			}	
		}

		/// <summary>
		/// 5203 and 5204 exclude each other, matching the single-module relay counts that
		/// setControls recognises.
		/// </summary>
		private void m_5203Check_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_5203Check.Checked)
			{
				return;
			}
			m_5204Check.Checked =false;		
		}

		private void m_5204Check_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_5204Check.Checked)
			{
				return;
			}
			m_5203Check.Checked =false;
		}

		/// <summary>
		/// Unchecking the first 5201 also clears 5202, whose handler in turn clears and hides the
		/// second 5201. The second 5201 is shown only while both earlier boxes are checked.
		/// </summary>
		private void m_5201_1Check_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_5201_1Check.Checked )
			{
				m_5202Check.Checked = false;
				m_5201_2Check.Checked = false;
				m_5201_2Check.Visible = false;
			}
			if(m_5202Check.Checked)
			{
				m_5201_2Check.Visible = true;
			}
		}

		/// <summary>
		/// Checking 5202 without the first 5201 checks that box instead. The 5201 handler then sees
		/// 5202 checked and shows the second 5201 box.
		/// </summary>
		private void m_5202Check_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_5202Check.Checked)
			{
				m_5201_2Check.Checked = false;
				m_5201_2Check.Visible = false;
			}
			else
			{
				if (m_5201_1Check.Checked == true)
				{
					m_5201_2Check.Visible = true;
				}
				else
				{
					m_5201_1Check.Checked = true;
				}
			}

		}

		private void fs5100Panel_Paint(object sender, PaintEventArgs e)
		{
		
		}

		
	}
}
