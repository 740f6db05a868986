namespace UIControls
{
	using System;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// A TextBox whose text must match ValidatingString. With CheckAsYouType an entry that breaks
	/// the pattern is not kept, and with ShowError the ErrorMessage is shown for ErrorDisplayTime
	/// milliseconds.
	/// </summary>
	public class RegTextBox : TextBox
	{
		#region Fields
		private string m_validatingString = string.Empty;
		private bool m_checkAsYouType;
		private bool m_showError;
		private string m_errorMessage = string.Empty;
		private int m_errorDisplayTime = 2000;
		/// <summary>
		/// The last text that matched the pattern; a breaking entry is replaced by it.
		/// </summary>
		private string m_lastValidText = string.Empty;
		private ToolTip m_errorTip;
		#endregion

		#region Properties
		/// <summary>
		/// The regular expression the text must match; an empty one accepts any text.
		/// </summary>
		public string ValidatingString
		{
			get { return m_validatingString; }
			set { m_validatingString = (value == null) ? string.Empty : value; }
		}

		public bool CheckAsYouType
		{
			get { return m_checkAsYouType; }
			set { m_checkAsYouType = value; }
		}

		public bool ShowError
		{
			get { return m_showError; }
			set { m_showError = value; }
		}

		public string ErrorMessage
		{
			get { return m_errorMessage; }
			set { m_errorMessage = value; }
		}

		public int ErrorDisplayTime
		{
			get { return m_errorDisplayTime; }
			set { m_errorDisplayTime = value; }
		}
		#endregion

		private bool isValid(string text)
		{
			return m_validatingString.Length == 0 || Regex.IsMatch(text, m_validatingString);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (m_checkAsYouType && !isValid(Text))
			{
				int caret = Math.Max(0, SelectionStart - (Text.Length - m_lastValidText.Length));
				Text = m_lastValidText;
				SelectionStart = Math.Min(caret, Text.Length);
				if (m_showError)
				{
					showErrorMessage();
				}
				return;
			}
			m_lastValidText = Text;
			base.OnTextChanged(e);
		}

		private void showErrorMessage()
		{
			if (m_errorTip == null)
			{
				m_errorTip = new ToolTip();
			}
			m_errorTip.Show(m_errorMessage, this, 0, Height, m_errorDisplayTime);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_errorTip != null)
			{
				m_errorTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
