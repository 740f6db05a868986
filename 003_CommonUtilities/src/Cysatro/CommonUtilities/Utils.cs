using System.Collections;
using System.Windows.Forms;
using System;

namespace Cysatro.CommonUtilities
{
    /// <summary>
    /// Helpers that bind Windows Forms list controls to enums or data sources.
    /// </summary>
    public class Utils
    {
        public static string GetEnumReplacedText(Type enumType, int val)
        {
            // Enum.GetName returns null for a value with no named member, so the Replace below
            // throws.
            string text = Enum.GetName(enumType, val);
            // Underscores are dropped rather than turned into spaces, e.g. "Not_Set" shows as
            // "NotSet".
            text = text.Replace("_", "");
            return text;
        }

        public static void FillComboBox(ComboBox comboBox, ComboBoxStyle style, string valueMember, string displayMember, Object dataSource)
        {
            comboBox.DropDownStyle = style;
            comboBox.ValueMember = valueMember;
            comboBox.DisplayMember = displayMember;
            // DataSource is set last so the member names are already in place when binding
            // happens.
            comboBox.DataSource = dataSource;
        }
        public static void FillComboBox(ComboBox comboBox,  string valueMember, string displayMember, Object dataSource)
        {
            comboBox.ValueMember = valueMember;
            comboBox.DisplayMember = displayMember;
            comboBox.DataSource = dataSource;
        }

 

        //Method fills the combo by a specified enum (fills the Text and Value attributes of the combo)
        public static void FillComboFromEnum(System.Windows.Forms.ComboBox combo, System.Type enumType)
        {
            //Create ArrayList for Values and Texts
            ArrayList lstDisplayValue = new ArrayList();

            // Casting each value to int throws for enums whose underlying type is not int.
            foreach (int value in System.Enum.GetValues(enumType))
            {
                //Get the string name associated with the specified logical value
                string text = GetEnumReplacedText(enumType, value);
                // Each item stores the int value, so SelectedValue yields an int, not the enum.
                lstDisplayValue.Add(new EnumsValueText(value, text));
            }

            //Bind the Array to the Display of the List
            combo.ValueMember = "Value";
            combo.DisplayMember = "Text";
            // Binding after ValueMember and DisplayMember avoids an extra rebind.
            combo.DataSource = lstDisplayValue;
        }

        public static void FillComboFromEnum(System.Windows.Forms.ComboBox combo,System.Windows.Forms.ComboBoxStyle style, System.Type enumType)
        {
            //Create ArrayList for Values and Texts
            ArrayList lstDisplayValue = new ArrayList();

            foreach (int value in System.Enum.GetValues(enumType))
            {
                //Get the string name associated with the specified logical value
                string text = GetEnumReplacedText(enumType, value);
                lstDisplayValue.Add(new EnumsValueText(value, text));
            }

            //Bind the Array to the Display of the List
            combo.DropDownStyle = style;
            combo.ValueMember = "Value";
            combo.DisplayMember = "Text";
            combo.DataSource = lstDisplayValue;
        }

        //Method fills the list box by a specified enum (fills the Text and Value attributes of the List)
        public static void FillListboxFromEnum(System.Windows.Forms.ListBox lb, System.Type enumType)
        {
            //Create ArrayList for Values and Texts
            ArrayList lstDisplayValue = new ArrayList();

            foreach (int value in System.Enum.GetValues(enumType))
            {
                //Get the string name associated with the specified logical value
                string text = GetEnumReplacedText(enumType, value);
                lstDisplayValue.Add(new EnumsValueText(value, text));
            }
            // Here DataSource is set first, so the list rebinds when the member names change
            // afterwards.
            lb.DataSource = lstDisplayValue;
            lb.DisplayMember = "Text";
            lb.ValueMember = "Value";
        }

        //Method returns the int value of text
        public static int GetIntValueFromText(string text)
        {
            int value;
            // Unparsable or null text yields -1, which cannot be told apart from a real -1.
            if (!int.TryParse(text,out value))
                value = -1;
            return value;
        }

    }
}
