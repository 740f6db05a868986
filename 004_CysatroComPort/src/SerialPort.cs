using System.IO.Ports;

namespace Cysatro.ComPort
{
  /// <summary>
  /// Wraps System.IO.Ports.SerialPort and exposes the same members as ComPort.
  /// </summary>
  public class SerialPort
  {
    private System.IO.Ports.SerialPort serialPort = null;

    /// <summary>
    /// Always sets no parity and two stop bits, whatever Parity and StopBits are passed.
    /// </summary>
    public SerialPort(int PortNum, int Baud, byte Parity, byte StopBits)
    {
     

      serialPort = new System.IO.Ports.SerialPort();
      serialPort.PortName = "COM" + PortNum.ToString();	//Set port name
      serialPort.BaudRate = Baud;	//Set baud rate
      serialPort.Parity = System.IO.Ports.Parity.None;	//Set parity
      serialPort.DataBits = 8;	//Set data bit length
      serialPort.StopBits = System.IO.Ports.StopBits.Two;	//Set stop bit length
    }

    public bool Opened
    {
      get { return serialPort.IsOpen; }
    }

    public void InitCom(int PortNum, int Baud, byte Parity, byte StopBits)
    {
      serialPort.PortName = "COM" + PortNum.ToString();	//Set port name
      serialPort.BaudRate = Baud;	//Set baud rate
      serialPort.Parity = System.IO.Ports.Parity.None;	//Set parity
      serialPort.DataBits = 8;	//Set data bit length
      serialPort.StopBits = System.IO.Ports.StopBits.Two;	//Set stop bit length
    }
    public void Open()
    {
      serialPort.Open();						//Open Port
    }
    public void Close()
    {
      serialPort.Close();
    }


    /// <summary>
    /// Returns the full numBytes-long buffer. Bytes past the count actually read stay zero.
    /// </summary>
    public byte[] Read(int numBytes)
    {
      byte[] bytes = new byte[numBytes];

      serialPort.Read(bytes, 0, numBytes);

      return bytes;
    }
    public void Write(byte[] WriteBytes)
    {
      serialPort.Write(WriteBytes, 0, WriteBytes.Length);
    }

    /// <summary>
    /// The string is encoded by the port's Encoding setting, not byte-per-character as in ComPort.
    /// </summary>
    public void Write(string Command)
    {

      serialPort.Write(Command);
    }
  }
}
