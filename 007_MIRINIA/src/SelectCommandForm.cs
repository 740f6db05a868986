/*
 * Shows a modal number picker whose range runs from 1 to the count passed in. The caller reads
 * getSelectedLine after the dialog returns OK. The texts set by the designer are replaced with
 * resource texts.
 */
namespace MIRINIA
{
	using System.Windows.Forms;

	/// <summary>
	/// Dialog in which the user picks the number (1..count) of the line, output or telephone a
	/// command is sent for.
	/// </summary>
	internal sealed class SelectCommandForm : Form, IChangeLanguage
	{
		private NumericUpDown m_numberUpDown;
		private Button m_buttonOk;
		private Button m_buttonCancel;
		private System.ComponentModel.Container components = null;

		public SelectCommandForm(int count)
		{
			InitializeComponent();
			// Maximum is set after InitializeComponent has fixed Minimum and Value at 1, so the
			// choice runs from 1 to count.
			m_numberUpDown.Maximum = count;
			changeLanguage();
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
			this.m_numberUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_numberUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_numberUpDown
			// 
			this.m_numberUpDown.Location = new System.Drawing.Point(16, 16);
			this.m_numberUpDown.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.m_numberUpDown.Name = "m_numberUpDown";
			this.m_numberUpDown.Size = new System.Drawing.Size(184, 20);
			this.m_numberUpDown.TabIndex = 0;
			this.m_numberUpDown.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// m_buttonOk
			// 
			this.m_buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_buttonOk.Location = new System.Drawing.Point(16, 52);
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.Size = new System.Drawing.Size(88, 24);
			this.m_buttonOk.TabIndex = 1;
			this.m_buttonOk.Text = "OK";
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(112, 52);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.m_buttonCancel.TabIndex = 2;
			this.m_buttonCancel.Text = "Cancel";
			// 
			// SelectCommandForm
			// 
			this.AcceptButton = this.m_buttonOk;
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new System.Drawing.Size(216, 90);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOk);
			this.Controls.Add(this.m_numberUpDown);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectCommandForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select";
			((System.ComponentModel.ISupportInitialize)(this.m_numberUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The chosen number, from 1.
		/// </summary>
		public int getSelectedLine()
		{
			// The result is one-based, not an index: subtract 1 to address an array.
			return (int)m_numberUpDown.Value;
		}

		public void changeLanguage()
		{
			Text = Resources.getString("select.command.caption");
			m_buttonOk.Text = Resources.getString("select.form.select.button");
			m_buttonCancel.Text = Resources.getString("select.form.cancel.button");
		}
	}
}
