/*
 * Holds a model's central settings together with its array of per-line settings and its counts of
 * lines, outputs and relays. The model subclasses set the counts in their constructors and add
 * typed views of the same two fields.
 */
namespace MIRINIA
{
    public abstract class AbstractSettings
    {
        private AbstractCentralSettings m_fsCentralSettings;
        /// <summary>
        /// Nothing here keeps this array's length equal to NumberOfLines. The FS5200 generator
        /// makes them agree by sizing the array with MAX_LINES.
        /// </summary>
        private AbstractLineSettings[] m_allLineSettings;
        private int m_numberOfLines;
        private int m_numberOfOutputs;
        private int m_numberOfRelays;

        public AbstractSettings() {}

        public AbstractCentralSettings AbstractCentralSettings
        {
            set
            {
                m_fsCentralSettings = value;
            }
            get
            {
                return m_fsCentralSettings;
            }
        }

        /// <summary>
        /// Callers get the stored array itself, so changes they make to its elements show up in
        /// these settings.
        /// </summary>
        public AbstractLineSettings[] AllLineSettings
        {
            set
            {
                m_allLineSettings = value;
            }
            get
            {
                return m_allLineSettings;
            }
        }

        public int NumberOfLines
        {
            set
            {
                m_numberOfLines = value;
            }
            get
            {
                return m_numberOfLines;
            }
        }

        public int NumberOfOutputs
        {
            set
            {
                m_numberOfOutputs = value;
            }
            get
            {
                return m_numberOfOutputs;
            }
        }

        public int NumberOfRelays
        {
            set
            {
                m_numberOfRelays = value;
            }
            get
            {
                return m_numberOfRelays;
            }
        }
    }
}
