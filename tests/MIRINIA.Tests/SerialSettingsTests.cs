/*
 * Checks SerialManager's settings file and its enum conversions. Reading a missing file writes one
 * with defaults, and a written file reads back every field. Each stop-bits and parity value maps
 * to its System.IO.Ports counterpart.
 */
using System.IO;
using Cysatro.SerialPortSettings;
using Xunit;

namespace MIRINIA.Tests
{
    public class SerialSettingsTests
    {
        [Fact]
        public void MissingFileIsWrittenWithDefaultsAndAWrittenFileReadsBack()
        {
            // A random name in the temp folder makes sure the file does not exist yet, so the
            // first read takes the missing-file path.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                SerialSettings defaults = SerialManager.ReadSerialSettings(file);
                Assert.True(File.Exists(file));
                Assert.Equal(SerialPort.COM1, defaults.SerialPortName);
                Assert.Equal(BaudRate._9600, defaults.Baud);
                Assert.Equal(StopBits.Two, defaults.Bits);

                // Every field differs from the defaults, so the read-back proves that each one was
                // both written and read.
                SerialManager.WriteSettings(file, new SerialSettings(SerialPort.COM4, BaudRate._19200, Parity.Even, StopBits.One));
                SerialSettings read = SerialManager.ReadSerialSettings(file);
                Assert.Equal(SerialPort.COM4, read.SerialPortName);
                Assert.Equal(BaudRate._19200, read.Baud);
                Assert.Equal(Parity.Even, read.Parity);
                Assert.Equal(StopBits.One, read.Bits);
            }
            finally
            {
                // The first read creates the file, so it is deleted here even when an assert
                // fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void ConversionsMapEveryValueToSystemIOPorts()
        {
            Assert.Equal(System.IO.Ports.StopBits.One, SerialManager.StopBitsToStopbits(StopBits.One));
            Assert.Equal(System.IO.Ports.StopBits.Two, SerialManager.StopBitsToStopbits(StopBits.Two));
            Assert.Equal(System.IO.Ports.Parity.None, SerialManager.ParityAppToParity(Parity.None));
            Assert.Equal(System.IO.Ports.Parity.Odd, SerialManager.ParityAppToParity(Parity.Odd));
            Assert.Equal(System.IO.Ports.Parity.Even, SerialManager.ParityAppToParity(Parity.Even));
            Assert.Equal(System.IO.Ports.Parity.Mark, SerialManager.ParityAppToParity(Parity.Mark));
            Assert.Equal(System.IO.Ports.Parity.Space, SerialManager.ParityAppToParity(Parity.Space));
        }
    }
}
