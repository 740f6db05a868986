/*
 * Saves a SerialSettings object as XML and loads it back, creating the file with default values
 * when it does not exist yet. Reading wraps every failure, including a failed write of those
 * defaults, in ErrorInConfigException. The other static helpers turn the app's enums into their
 * numeric values or into the System.IO.Ports enums needed to open a real port.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Cysatro.SerialPortSettings
{
    public class SerialManager
    {
        public static void WriteSettings(string fileName, SerialSettings settings)
        {

            StreamWriter writer = null;
            XmlSerializer serializer = null;
            try
            {
                serializer = new XmlSerializer(typeof(SerialSettings));
                // false overwrites any existing file instead of appending to it.
                writer = new StreamWriter(fileName, false);
                serializer.Serialize(writer, settings);

            }
            catch (Exception e)
            {
                throw e;
            }
            finally {
                // writer stays null when the serializer or file could not be created, so there is
                // nothing to flush then.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }
        
        
        public static SerialSettings ReadSerialSettings(string fileName)
        {
            XmlSerializer serializer = null;
            FileStream stream = null;
            SerialSettings settings = null;

            try
            {
                serializer = new XmlSerializer(typeof(SerialSettings));
                FileInfo fi = new FileInfo(fileName);
                // A missing file is not an error: defaults are saved and returned.
                if (fi.Exists)
                {
                    stream = fi.OpenRead();
                    settings = (SerialSettings)serializer.Deserialize(stream);
                }
                else
                {
                    settings = new SerialSettings();
                    WriteSettings(fileName, settings);
                }
            }
            catch
            {
                // Replaces the original exception, so its type and details do not reach callers.
                throw new ErrorInConfigException("File not found or error in Serial port config file.");
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return settings;
        }

        /// <summary>
        /// Casts to the enum's numeric value, e.g. COM3 gives 3.
        /// </summary>
        public static Int32 PortNameToInt(SerialPort s)
        {
            return (Int32)s;
        }

        /// <summary>
        /// E.g. _9600 gives 9600.
        /// </summary>
        public static Int32 BaudToInt(BaudRate b)
        {
            return (Int32)b;
        }

        public static byte ParityToByte(Parity p)
        {    
            return (byte)p;
        }

        /// <summary>
        /// One gives 0 and Two gives 2.
        /// </summary>
        public static byte StopBitsToByte(StopBits b)
        {
            return (byte)b;
        }

        public static System.IO.Ports.Parity ParityAppToParity(Parity p)
        {
            // Both enums number None, Odd, Even, Mark and Space from 0 to 4.
            return (System.IO.Ports.Parity)p;
        }

        /// <summary>
        /// Every value other than One maps to Two.
        /// </summary>
        public static System.IO.Ports.StopBits StopBitsToStopbits(StopBits b)
        {
            // The app's One is 0, which System.IO.Ports calls None.
            return b == StopBits.One ? System.IO.Ports.StopBits.One : System.IO.Ports.StopBits.Two;
        }
    }
}
