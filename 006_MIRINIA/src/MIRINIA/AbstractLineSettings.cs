/*
 * Per-line detection settings common to both models, stored as plain int and bool properties.
 * Nothing checks their ranges or how the thresholds relate to each other. The XmlInclude attribute
 * lets the line-settings array be serialized when it holds either model's line class.
 */
namespace MIRINIA
{
    /// <summary>
    /// Each element of AbstractSettings.AllLineSettings is written with its runtime type, which
    /// works only for the classes listed here.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(FS5100.FS5100LineSettings)), System.Xml.Serialization.XmlInclude(typeof(FS5200.FS5200LineSettings))]
    public abstract class AbstractLineSettings
    {
        private int m_lineNumber;
        private bool m_lineDisabled;
        private int m_numberOfChecks;
        private bool m_checkForRemovedPI;
        private int m_timeStage1to2;
        private int m_treshold1;
        private int m_treshold2;
        private int m_tresholdShortCircuit;
        private int m_tresholdBrokenLine;
        private int m_logicalAndWithLine;

        /// <summary>
        /// Derived classes call this constructor, so every field starts at zero or false.
        /// </summary>
        public AbstractLineSettings() { }

        /// <summary>
        /// The FS5200 default generator sets this to the line's 1-based position; nothing here ties
        /// it to the array index.
        /// </summary>
        public int LineNumber
        {
            set
            {
                m_lineNumber = value;
            }
            get
            {
                return m_lineNumber;
            }
        }

        public bool LineDisabled
        {
            set
            {
                m_lineDisabled = value;
            }
            get
            {
                return m_lineDisabled;
            }
        }

        public int NumberOfChecks
        {
            set
            {
                m_numberOfChecks = value;
            }
            get
            {
                return m_numberOfChecks;
            }
        }
        public bool CheckForRemovedPI
        {
            set
            {
                m_checkForRemovedPI = value;
            }
            get
            {
                return m_checkForRemovedPI;
            }
        }

        public int TimeStage1to2
        {
            set
            {
                m_timeStage1to2 = value;
            }
            get
            {
                return m_timeStage1to2;
            }
        }

        /// <summary>
        /// Treshold1, Treshold2, TresholdShortCircuit and TresholdBrokenLine are independent ints,
        /// and this class enforces no ordering between them.
        /// </summary>
        public int Treshold1
        {
            set
            {
                m_treshold1 = value;
            }
            get
            {
                return m_treshold1;
            }
        }

        public int Treshold2
        {
            set
            {
                m_treshold2 = value;
            }
            get
            {
                return m_treshold2;
            }
        }

        public int TresholdShortCircuit
        {
            set
            {
                m_tresholdShortCircuit = value;
            }
            get
            {
                return m_tresholdShortCircuit;
            }
        }

        public int TresholdBrokenLine
        {
            set
            {
                m_tresholdBrokenLine = value;
            }
            get
            {
                return m_tresholdBrokenLine;
            }
        }

        /// <summary>
        /// Stored as an int with no check that it names an existing line; the FS5200 defaults set
        /// it to 0.
        /// </summary>
        public int LogicalAndWithLine
        {
            set
            {
                m_logicalAndWithLine = value;
            }
            get
            {
                return m_logicalAndWithLine;
            }
        }
    }
}
