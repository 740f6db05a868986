namespace UIControls
{
	using System.Windows.Forms;

	/// <summary>
	/// A row of numbered check boxes, one for each bit of a byte: bit 0 is the first check.
	/// </summary>
	public class MIRINIACheckedBox : UserControl
	{
		private const int CHECK_COUNT = 8;
		private const int CHECK_WIDTH = 40;
		private const int CHECK_HEIGHT = 18;

		private CheckBox[] m_checks;
		private int m_visibleChecks = CHECK_COUNT;

		public MIRINIACheckedBox()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			m_checks = new CheckBox[CHECK_COUNT];
			for (int i = 0; i < CHECK_COUNT; i++)
			{
				m_checks[i] = new CheckBox();
				m_checks[i].Location = new System.Drawing.Point(i * CHECK_WIDTH, 0);
				m_checks[i].Name = "m_check" + (i + 1);
				m_checks[i].Size = new System.Drawing.Size(CHECK_WIDTH, CHECK_HEIGHT);
				m_checks[i].TabIndex = i;
				m_checks[i].Text = (i + 1).ToString();
				this.Controls.Add(m_checks[i]);
			}
			this.Name = "MIRINIACheckedBox";
			this.Size = new System.Drawing.Size(CHECK_COUNT * CHECK_WIDTH, CHECK_HEIGHT);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Shows the first count checks, numbered from firstNumber.
		/// </summary>
		public void setVisibleChecks(int count, int firstNumber)
		{
			for (int i = 0; i < CHECK_COUNT; i++)
			{
				m_checks[i].Text = (firstNumber + i).ToString();
			}
			setVisibleChecks(count);
		}

		private void setVisibleChecks(int count)
		{
			m_visibleChecks = count;
			for (int i = 0; i < CHECK_COUNT; i++)
			{
				m_checks[i].Visible = i < count;
			}
		}

		public void setControlsData(byte data)
		{
			for (int i = 0; i < CHECK_COUNT; i++)
			{
				m_checks[i].Checked = (data & (1 << i)) != 0;
			}
		}

		public void setControlsData(byte data, int visibleCount)
		{
			setControlsData(data);
			setVisibleChecks(visibleCount);
		}

		public byte getControlsData()
		{
			int data = 0;
			for (int i = 0; i < CHECK_COUNT; i++)
			{
				if (m_checks[i].Checked)
				{
					data |= 1 << i;
				}
			}
			return (byte)data;
		}

		/// <summary>
		/// The number of checks shown, which is the number of outputs the panel has.
		/// </summary>
		public int getNumberOfEnabledOutputs()
		{
			return m_visibleChecks;
		}
	}
}
