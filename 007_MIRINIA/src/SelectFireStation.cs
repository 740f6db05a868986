/*
 * Shows every FireStation row of the shared data set as a line in a list and gives back the row
 * the user picked. The list is rebuilt from the table whenever the dialog becomes visible and
 * after New, and each list item keeps its row in Tag, so a selection maps straight back to its
 * row. New creates a row, lets FireStationEditForm fill it, and on OK passes the whole data set to
 * saveFireStations before selecting the new row.
 */
namespace MIRINIA
{
	using System;
	using System.Windows.Forms;
	using Cysatro.CommonUtilities;

	/// <summary>
	/// Lists the stations of ApplicationManager.s_fds. The chosen one is given by
	/// getFireStationRow; New adds a station through FireStationEditForm and saves fs.data.
	/// </summary>
	internal sealed class SelectFireStation : Form, IChangeLanguage
	{
		private ListView m_stationList;
		private ColumnHeader m_nameColumn;
		private ColumnHeader m_typeColumn;
		private ColumnHeader m_lineColumn;
		private ColumnHeader m_outputColumn;
		private ColumnHeader m_relayColumn;
		private Button m_buttonSelect;
		private Button m_buttonCancel;
		private Button m_buttonNew;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// In edit mode the Select button reads Edit.
		/// </summary>
		private bool m_edit;

		public SelectFireStation(bool edit)
		{
			// m_edit must be set before changeLanguage runs, because the text of the Select button
			// is chosen from it.
			m_edit = edit;
			InitializeComponent();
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
			this.m_stationList = new System.Windows.Forms.ListView();
			this.m_nameColumn = new System.Windows.Forms.ColumnHeader();
			this.m_typeColumn = new System.Windows.Forms.ColumnHeader();
			this.m_lineColumn = new System.Windows.Forms.ColumnHeader();
			this.m_outputColumn = new System.Windows.Forms.ColumnHeader();
			this.m_relayColumn = new System.Windows.Forms.ColumnHeader();
			this.m_buttonSelect = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_buttonNew = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_stationList
			// 
			this.m_stationList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_stationList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.m_nameColumn,
			this.m_typeColumn,
			this.m_lineColumn,
			this.m_outputColumn,
			this.m_relayColumn});
			this.m_stationList.FullRowSelect = true;
			this.m_stationList.HideSelection = false;
			this.m_stationList.Location = new System.Drawing.Point(8, 8);
			this.m_stationList.MultiSelect = false;
			this.m_stationList.Name = "m_stationList";
			this.m_stationList.Size = new System.Drawing.Size(576, 256);
			this.m_stationList.TabIndex = 0;
			this.m_stationList.View = System.Windows.Forms.View.Details;
			// 
			// m_nameColumn
			// 
			this.m_nameColumn.Text = "Name";
			this.m_nameColumn.Width = 180;
			// 
			// m_typeColumn
			// 
			this.m_typeColumn.Text = "Type";
			this.m_typeColumn.Width = 80;
			// 
			// m_lineColumn
			// 
			this.m_lineColumn.Text = "Lines";
			this.m_lineColumn.Width = 80;
			// 
			// m_outputColumn
			// 
			this.m_outputColumn.Text = "Outputs";
			this.m_outputColumn.Width = 110;
			// 
			// m_relayColumn
			// 
			this.m_relayColumn.Text = "Relays";
			this.m_relayColumn.Width = 110;
			// 
			// m_buttonSelect
			// 
			this.m_buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_buttonSelect.Location = new System.Drawing.Point(312, 276);
			this.m_buttonSelect.Name = "m_buttonSelect";
			this.m_buttonSelect.Size = new System.Drawing.Size(88, 24);
			this.m_buttonSelect.TabIndex = 1;
			this.m_buttonSelect.Text = "Select";
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(404, 276);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.m_buttonCancel.TabIndex = 2;
			this.m_buttonCancel.Text = "Cancel";
			// 
			// m_buttonNew
			// 
			this.m_buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonNew.Location = new System.Drawing.Point(496, 276);
			this.m_buttonNew.Name = "m_buttonNew";
			this.m_buttonNew.Size = new System.Drawing.Size(88, 24);
			this.m_buttonNew.TabIndex = 3;
			this.m_buttonNew.Text = "New";
			this.m_buttonNew.Click += new System.EventHandler(this.m_buttonNew_Click);
			// 
			// SelectFireStation
			// 
			this.AcceptButton = this.m_buttonSelect;
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new System.Drawing.Size(592, 312);
			this.Controls.Add(this.m_buttonNew);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonSelect);
			this.Controls.Add(this.m_stationList);
			this.MinimizeBox = false;
			this.Name = "SelectFireStation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Fire Station";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The list is filled each time the dialog is shown, since the edit mode shows it again
		/// after every change.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				// Passing null leaves nothing selected, so the dialog opens each time with no
				// station chosen.
				fillList(null);
			}
		}

		private void fillList(FSDataSet.FireStationRow selected)
		{
			m_stationList.BeginUpdate();
			m_stationList.Items.Clear();
			foreach (FSDataSet.FireStationRow row in ApplicationManager.s_fds.FireStation.Rows)
			{
				// Name may be empty, and reading it through the row property would throw on
				// DBNull, so it is tested first. The int columns are read directly and rely on
				// their defaults.
				ListViewItem item = new ListViewItem(row.IsNull("Name") ? string.Empty : row.Name);
				// The type column shows the text GetEnumReplacedText returns for the stored
				// FSTypes value, not the raw number.
				item.SubItems.Add(Utils.GetEnumReplacedText(typeof(FSTypes.FSTypes), row.Type));
				item.SubItems.Add(row.Lines.ToString());
				item.SubItems.Add(row.ControlledOutputs.ToString());
				item.SubItems.Add(row.RelayOutputs.ToString());
				item.Tag = row;
				m_stationList.Items.Add(item);
				// Rows are compared by reference, so only the exact row object passed in is
				// selected, and EnsureVisible scrolls the list to it.
				if (row == selected)
				{
					item.Selected = true;
					item.EnsureVisible();
				}
			}
			m_stationList.EndUpdate();
		}

		/// <summary>
		/// The selected station, or null when none is selected.
		/// </summary>
		public FSDataSet.FireStationRow getFireStationRow()
		{
			if (m_stationList.SelectedItems.Count == 0)
			{
				return null;
			}
			// MultiSelect is off, so at most one item can be selected.
			return (FSDataSet.FireStationRow)m_stationList.SelectedItems[0].Tag;
		}

		/// <summary>
		/// The new row is added before the edit form opens; Cancel there rolls it back.
		/// </summary>
		private void m_buttonNew_Click(object sender, EventArgs e)
		{
			FSDataSet.FireStationRow row = ApplicationManager.s_fds.FireStation.NewFireStationRow();
			// The row is already in the table while the edit form works on it, so saveFireStations
			// receives it with the rest of the data set.
			ApplicationManager.s_fds.FireStation.AddFireStationRow(row);
			using (FireStationEditForm editForm = new FireStationEditForm(row))
			{
				if (editForm.ShowDialog(this) == DialogResult.OK)
				{
					// Only an OK result saves. The list is then rebuilt with the new row selected,
					// so pressing Select returns it.
					ApplicationManager.saveFireStations(ApplicationManager.s_fds, Configuration.getFireStationFileName());
					fillList(row);
					return;
				}
			}
			// Without OK the list is rebuilt with nothing selected, so it reflects whatever the
			// table holds after the edit form closes.
			fillList(null);
		}

		public void changeLanguage()
		{
			Text = Resources.getString("select.form.caption");
			m_buttonSelect.Text = Resources.getString(m_edit ? "select.form.select.button.edit" : "select.form.select.button");
			m_buttonCancel.Text = Resources.getString("select.form.cancel.button");
			m_buttonNew.Text = Resources.getString("select.form.new.button");
			m_nameColumn.Text = Resources.getString("select.form.list.name.column");
			m_typeColumn.Text = Resources.getString("select.form.list.type.column");
			m_lineColumn.Text = Resources.getString("select.form.list.line.column");
			m_outputColumn.Text = Resources.getString("select.form.list.output.column");
			m_relayColumn.Text = Resources.getString("select.form.list.relay.column");
		}
	}
}
