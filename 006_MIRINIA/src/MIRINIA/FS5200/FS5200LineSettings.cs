/*
 * Extends the common line settings for the FS5200 with two controlled-output bytes, six
 * relay-output bytes (three for Fire1 and three for Fire2) and a text message. All the bytes are
 * stored without checks. The message getter replaces null with an empty string, so readers never
 * receive null.
 */
using System;

namespace MIRINIA.FS5200
{
    public class FS5200LineSettings : AbstractLineSettings
    {
        private byte m_controlledOutputsFire1;
        private byte m_controlledOutputsFire2;
        private byte m_relayOutputsFire1_1;
        private byte m_relayOutputsFire1_2;
        private byte m_relayOutputsFire1_3;
        private byte m_relayOutputsFire2_1;
        private byte m_relayOutputsFire2_2;
        private byte m_relayOutputsFire2_3;
        /// <summary>
        /// May hold null; only the TextMessage getter hides that.
        /// </summary>
        private string m_textMessage;

        public byte ControlledOutputFire1
        {
            set
            {
                m_controlledOutputsFire1 = value;
            }
            get
            {
                return m_controlledOutputsFire1;
            }
        }

        public byte ControlledOutputFire2
        {
            set
            {
                m_controlledOutputsFire2 = value;
            }
            get
            {
                return m_controlledOutputsFire2;
            }
        }

        /// <summary>
        /// FS5100LineSettings has a single RelayOutputFire1, while this class splits it into three
        /// bytes. The two line classes therefore share no relay properties.
        /// </summary>
        public byte RelayOutputFire1_1
        {
            set
            {
                m_relayOutputsFire1_1 = value;
            }
            get
            {
                return m_relayOutputsFire1_1;
            }
        }

        public byte RelayOutputFire1_2
        {
            set
            {
                m_relayOutputsFire1_2 = value;
            }
            get
            {
                return m_relayOutputsFire1_2;
            }
        }

        public byte RelayOutputFire1_3
        {
            set
            {
                m_relayOutputsFire1_3 = value;
            }
            get
            {
                return m_relayOutputsFire1_3;
            }
        }

        public byte RelayOutputFire2_1
        {
            set
            {
                m_relayOutputsFire2_1 = value;
            }
            get
            {
                return m_relayOutputsFire2_1;
            }
        }

        public byte RelayOutputFire2_2
        {
            set
            {
                m_relayOutputsFire2_2 = value;
            }
            get
            {
                return m_relayOutputsFire2_2;
            }
        }

        public byte RelayOutputFire2_3
        {
            set
            {
                m_relayOutputsFire2_3 = value;
            }
            get
            {
                return m_relayOutputsFire2_3;
            }
        }

        /// <summary>
        /// XmlSerializer reads through this getter, so a null message is written as an empty string
        /// and reads back as an empty string, not null.
        /// </summary>
        public string TextMessage
        {
            get
            {
                // For example, after TextMessage = null, TextMessage.Length is 0 instead of
                // throwing.
                if (m_textMessage == null)
                    return String.Empty;
                else
                    return m_textMessage;
            }
            set
            {
                m_textMessage = value;
            }
        }
    }
}
