/*
 * Holds the device-wide settings that both controller models share, as plain read/write properties
 * with no validation and no logic linking one field to another. The XmlInclude attribute lets an
 * XmlSerializer that meets a property typed as this abstract class write and read either derived
 * class. The constructor creates only the archive list. The telephone strings start as null, and
 * every numeric and flag field starts at zero or false, until a caller or a deserializer sets it.
 */
using System.Collections.Generic;

namespace MIRINIA
{
    /// <summary>
    /// XmlSerializer handles a subclass of a declared abstract type only if the subclass is listed
    /// here. A third derived class would need its own XmlInclude entry, or serializing it through
    /// AbstractSettings would throw.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(FS5100.FS5100CentralSettings)), System.Xml.Serialization.XmlInclude(typeof(FS5200.FS5200CentralSettings))]
    public abstract class AbstractCentralSettings
    {
        private int m_recognitionTime;
        private int m_newIDNumber;
        private int m_baudRate;
        private byte m_language;
        private bool m_modemEnabled;
        private byte m_enabledControlledOutputs;
        private int m_idNumber;
        private bool m_p1;
        private string m_tel1;
        private bool m_p2;
        private string m_tel2;
        private bool m_p3;
        private string m_tel3;
        private bool m_p4;
        private string m_tel4;
        /// <summary>
        /// Raw archive bytes, which this class stores but does not parse.
        /// </summary>
        private List<byte> archive;

        public AbstractCentralSettings()
        {
            // Created here so that an instance built through the parameterless constructor, as
            // XmlSerializer builds it, starts with an empty list.
            archive = new List<byte>();
        }

        /// <summary>
        /// Stored separately from IDNumber; nothing in this class copies one into the other.
        /// </summary>
        public int NewIDNumber
        {
            set
            {
                m_newIDNumber = value;
            }
            get
            {
                return m_newIDNumber;
            }
        }

        public int BaudRate
        {
            set
            {
                m_baudRate = value;
            }
            get
            {
                return m_baudRate;
            }
        }

        public byte Language
        {
            set
            {
                m_language = value;
            }
            get
            {
                return m_language;
            }
        }

        public bool ModemEnabled
        {
            set
            {
                m_modemEnabled = value;
            }
            get
            {
                return m_modemEnabled;
            }
        }

        public int IDNumber
        {
            set
            {
                m_idNumber = value;
            }
            get
            {
                return m_idNumber;
            }
        }

        /// <summary>
        /// Any int is accepted; the range is left to the code that reads it.
        /// </summary>
        public int RecognitionTime
        {
            set
            {
                m_recognitionTime = value;
            }
            get
            {
                return m_recognitionTime;
            }
        }

        /// <summary>
        /// Kept as one raw byte with no bit masking or range check, so all 256 values pass through
        /// unchanged.
        /// </summary>
        public byte EnabledControlledOutputsByte
        {
            set
            {
                m_enabledControlledOutputs = value;
            }
            get
            {
                return m_enabledControlledOutputs;
            }
        }

        public bool P1
        {
            set
            {
                m_p1 = value;
            }
            get
            {
                return m_p1;
            }
        }

        /// <summary>
        /// Starts as null, not empty, until it is set, so readers must allow for null.
        /// </summary>
        public string Telephone1
        {
            set
            {
                m_tel1 = value;
            }
            get
            {
                return m_tel1;
            }
        }

        public bool P2
        {
            set
            {
                m_p2 = value;
            }
            get
            {
                return m_p2;
            }
        }

        public string Telephone2
        {
            set
            {
                m_tel2 = value;
            }

            get
            {
                return m_tel2;
            }
        }

        public bool P3
        {
            set
            {
                m_p3 = value;
            }
            get
            {
                return m_p3;
            }
        }

        public string Telephone3
        {
            set
            {
                m_tel3 = value;
            }
            get
            {
                return m_tel3;
            }
        }

        public bool P4
        {
            set
            {
                m_p4 = value;
            }
            get
            {
                return m_p4;
            }
        }

        public string Telephone4
        {
            set
            {
                m_tel4 = value;
            }
            get
            {
                return m_tel4;
            }
        }

        /// <summary>
        /// The setter replaces the whole list, so assigning null makes the getter return null even
        /// though the constructor created an empty list.
        /// </summary>
        public List<byte> Archive 
        {
            set
            {
                archive = value;
            }
            get
            {
                return archive;
            }
        }
    }
}
