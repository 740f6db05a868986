/*
 * Checks central, telephone and per-line settings before they are used, and stops at the first bad
 * value with a single warning box. The two public validators differ only in the settings type they
 * accept; both pass it to the shared validateSettings, which reads it through AbstractSettings.
 * checkRange and showError do the reporting, so the result is false exactly when a message has
 * been shown.
 */
namespace MIRINIA.MIRINIAValidator
{
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// Checks settings against the ranges the panels accept. The first value out of range is
	/// reported to the user with its field name and interval.
	/// </summary>
	public abstract class BaseValidator
	{
		/// <summary>
		/// Matches only strings made of digits, '#', '*', ',' and space, including the empty
		/// string. The repeated commas inside the class have no effect.
		/// </summary>
		private const string TELEPHONE_PATTERN = "^([#,, ,*,,,0-9]*)$";

		/// <summary>
		/// The text appended to a field's name in the error messages, e.g. " [0 - 80]".
		/// </summary>
		public static string getIntervalString(int min, int max)
		{
			return " [" + min + " - " + max + "]";
		}

		protected bool validateSettings(AbstractSettings settings)
		{
			AbstractCentralSettings central = settings.AbstractCentralSettings;
			// The || chain short-circuits, so the checks run in order and only the first failing
			// field gets a message.
			if (!checkRange(central.RecognitionTime, 0, 255, Resources.getString("central.panel.recognition")) ||
				!checkRange(central.NewIDNumber, 0, 9999, Resources.getString("central.panel.id")))
				return false;

			string[] telephones = { central.Telephone1, central.Telephone2, central.Telephone3, central.Telephone4 };
			foreach (string telephone in telephones)
			{
				// A null telephone is skipped and counts as valid; an empty string passes the
				// pattern.
				if (telephone != null && !Regex.IsMatch(telephone, TELEPHONE_PATTERN))
				{
					showError(Res.TelephoneIncorrctValue);
					return false;
				}
			}

			// The loop runs to the smaller of NumberOfLines and the array length: with 8 lines and
			// 4 entries, only entries 0 to 3 are checked.
			for (int i = 0; i < settings.NumberOfLines && i < settings.AllLineSettings.Length; i++)
			{
				AbstractLineSettings line = settings.AllLineSettings[i];
				string prefix = Resources.getString("all.lines.tab.page") + " " + (i + 1) + ": ";
				if (!checkRange(line.NumberOfChecks, 1, 3, prefix + Resources.getString("line.panel.number.of.checks")) ||
					!checkRange(line.TimeStage1to2, 0, 255, prefix + Resources.getString("line.panel.time.1.to.2")) ||
					!checkRange(line.Treshold1, 0, 80, prefix + Resources.getString("line.panel.treshhold.1")) ||
					!checkRange(line.Treshold2, 0, 80, prefix + Resources.getString("line.panel.treshhold.2")) ||
					!checkRange(line.TresholdShortCircuit, 0, 80, prefix + Resources.getString("line.panel.treshhold.short.circuit")) ||
					!checkRange(line.TresholdBrokenLine, 0, 80, prefix + Resources.getString("line.panel.treshhold.broken.line")) ||
					!checkRange(line.LogicalAndWithLine, 0, 255, prefix + Resources.getString("line.panel.logical.and.line")))
					return false;
			}
			return true;
		}

		private bool checkRange(int value, int min, int max, string fieldName)
		{
			if (value >= min && value <= max)
				return true;
			// For example, Treshold1 = 90 fails 0..80 and the message is the field name followed
			// by " [0 - 80]".
			showError(fieldName + getIntervalString(min, max));
			return false;
		}

		private void showError(string message)
		{
			MessageBox.Show(message, Resources.getString("error.input.caption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}

	public class MIRINIA5100Validator : BaseValidator
	{
		public bool validate(FS5100.FS5100Settings settings)
		{
			return validateSettings(settings);
		}
	}

	public class MIRINIA5200Validator : BaseValidator
	{
		public bool validate(FS5200.FS5200Settings settings)
		{
			return validateSettings(settings);
		}
	}
}
