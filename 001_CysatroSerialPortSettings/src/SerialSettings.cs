/*
 * Defines the values a serial link can take and a settings object holding one of each.
 * XmlSerializer fills it through the public parameterless constructor and the four read/write
 * properties, so those must stay public for files to load.
 */
using System.Xml.Serialization;

namespace Cysatro.SerialPortSettings
{
    public enum SerialPort { COM1 = 1, COM2 = 2, COM3 = 3, COM4 = 4, COM5 = 5, COM6 = 6, COM7 = 7, COM8 = 8, COM9 = 9, COM10 = 10 };
    /// <summary>
    /// Names start with an underscore because identifiers cannot begin with a digit; each value is
    /// the rate itself, and XmlSerializer writes the name, such as _9600.
    /// </summary>
    public enum BaudRate { _1200 = 1200, _2400 = 2400, _4800 = 4800, _9600 = 9600, _19200 = 19200, _38400 = 38400 };
    public enum Parity { None = 0, Odd = 1, Even = 2, Mark = 3, Space = 4 };
    public enum StopBits { One = 0, Two = 2 };

    public class SerialSettings
    {
        private SerialPort serialPortName;
        private BaudRate baud;
        private Parity parity;
        private StopBits bits;

		// Constructors
		public SerialSettings(){
			// These defaults are also what gets written when the settings file is absent.
			serialPortName = SerialPort.COM1;
			baud = BaudRate._9600;
			parity = Parity.None;
			bits = StopBits.Two;
		}

		public SerialSettings(SerialPort serialPortName, BaudRate baud, Parity parity, StopBits bits){
			this.serialPortName = serialPortName;
			this.baud = baud;
			this.parity = parity;
			this.bits = bits;
		}
		
        public SerialPort SerialPortName
        {
            get{return serialPortName;}
            set{serialPortName = value;}

        }

        public BaudRate Baud
        {
            get { return baud; }
            set { baud = value; }
        }

        public Parity Parity
        {
            get { return parity; }
            set { parity = value; }
        }

        public StopBits Bits
        {
            get { return bits; }

            set { bits = value;}
        }
    }
}
