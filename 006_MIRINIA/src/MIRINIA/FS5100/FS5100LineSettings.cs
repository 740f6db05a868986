/*
 * Extends the common line settings with four raw bytes stored unchecked: a controlled-output value
 * and a relay-output value for each of Fire1 and Fire2.
 */
namespace MIRINIA.FS5100
{
    public class FS5100LineSettings : AbstractLineSettings
    {
        private byte m_controlledOutputsFire1;
        private byte m_controlledOutputsFire2;
        private byte m_relayOutputsFire1;
        private byte m_relayOutputsFire2;

        /// <summary>
        /// The property names use the singular Output while the backing fields use Outputs.
        /// XmlSerializer takes its element names from the properties.
        /// </summary>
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
        /// Left at 0 unless it is set.
        /// </summary>
        public byte RelayOutputFire1
        {
            set
            {
                m_relayOutputsFire1 = value;
            }
            get
            {
                return m_relayOutputsFire1;
            }
        }

        public byte RelayOutputFire2
        {
            set
            {
                m_relayOutputsFire2 = value;
            }
            get
            {
                return m_relayOutputsFire2;
            }
        }
    }
}
