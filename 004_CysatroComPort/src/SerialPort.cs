using System.IO.Ports;

namespace Cysatro.ComPort
{
  /// <summary>
  /// Wraps System.IO.Ports.SerialPort and exposes the same members as ComPort.
  /// </summary>
  public class SerialPort
  {
    private System.IO.Ports.SerialPort serialPort1 = null;

    /// <summary>
    /// Always sets no parity and two stop bits, whatever Parity and StopBits are passed.
    /// </summary>
    public SerialPort(int PortNum, int Baud, byte Parity, byte StopBits)
    {
     

      serialPort1 = new System.IO.Ports.SerialPort();
      serialPort1.PortName = "COM" + PortNum.ToString();	//Set port name
      serialPort1.BaudRate = Baud;	//Set baud rate
      serialPort1.Parity = System.IO.Ports.Parity.None;	//Set parity
      serialPort1.DataBits = 8;	//Set data bit length
      serialPort1.StopBits = System.IO.Ports.StopBits.Two;	//Set stop bit length
    }

    public bool Opened
    {
      get { return serialPort1.IsOpen; }
    }

    public void InitCom(int PortNum, int Baud, byte Parity, byte StopBits)
    {
      serialPort1.PortName = "COM" + PortNum.ToString();	//Set port name
      serialPort1.BaudRate = Baud;	//Set baud rate
      serialPort1.Parity = System.IO.Ports.Parity.None;	//Set parity
      serialPort1.DataBits = 8;	//Set data bit length
      serialPort1.StopBits = System.IO.Ports.StopBits.Two;	//Set stop bit length
    }
    public void Open()
    {
      serialPort1.Open();						//Open Port
    }
    public void Close()
    {
      serialPort1.Close();
    }


    /// <summary>
    /// Returns the full numBytes-long buffer. Bytes past the count actually read stay zero.
    /// </summary>
    public byte[] Read(int numBytes)
    {
      byte[] bytes = new byte[numBytes];

      serialPort1.Read(bytes, 0, numBytes);

      return bytes;
    }
    public void Write(byte[] WriteBytes)
    {
      serialPort1.Write(WriteBytes, 0, WriteBytes.Length);
    }

    /// <summary>
    /// The string is encoded by the port's Encoding setting, not byte-per-character as in ComPort.
    /// </summary>
    public void Write(string Command)
    {

      serialPort1.Write(Command);
    }
  }
}
