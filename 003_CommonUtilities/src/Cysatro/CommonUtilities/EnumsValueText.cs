/*
 * Pairs an enum value with its display text and exposes them as Value and Text for list-control
 * data binding.
 */
namespace Cysatro.CommonUtilities
{
    public class EnumsValueText
    {
        private object m_value;
        private string m_text;

        public EnumsValueText(object val, string txt)
        {
            m_value = val;
            m_text = txt;
        }

        public string Text
        {
            get { return m_text; }
        }

        public object Value
        {
            get { return m_value; }
        }
    }
}
