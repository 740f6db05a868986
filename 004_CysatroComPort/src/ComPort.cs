/*
 * Drives a Windows serial port through kernel32 calls, holding the raw handle as an int. The
 * constructor or InitCom only stores settings, and Open applies them. Open closes any earlier
 * handle and opens "COM" plus the port number exclusively. It then sets the read timeout, writes
 * baud rate, parity, byte size and stop bits into the DCB, and raises DTR and RTS. Read and Write
 * lock on the instance and throw unless a handle is held. Close, Dispose and the finalizer all
 * release the handle and reset it, so repeated calls do nothing further.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Ports;

namespace Cysatro.ComPort
{
  public class ComPort:IDisposable
  {
    private const uint GENERIC_READ = 0x80000000;
    private const uint GENERIC_WRITE = 0x40000000;
    private const int OPEN_EXISTING = 3;
    private const int INVALID_HANDLE_VALUE = (-1);

    private int portNum;
    private int baudRate;
    private byte byteSize;
    /// <summary>
    /// Public, so it can be changed directly, but like the other settings it only takes effect at
    /// the next Open.
    /// </summary>
    public byte parity;
    private byte stopBits;
    private int readTimeout;
    /// <summary>
    /// Every method treats this value as meaning no port is open.
    /// </summary>
    private int hComm = INVALID_HANDLE_VALUE;
    private bool opened;

    public ComPort(int PortNum, int Baud, byte Parity, byte StopBits)
    {

      portNum = PortNum;
      baudRate = Baud;
      byteSize = 8;
      parity = Parity;
      stopBits = StopBits;
      readTimeout = 2;

    }
    [StructLayout(LayoutKind.Sequential)]
    public struct DCB
    {
      public int DCBlength;
      public int BaudRate;
      public uint flags;
      public UInt16 wReserved;
      public UInt16 XonLim;
      public UInt16 XoffLim;
      public byte ByteSize;
      public byte Parity;
      public byte StopBits;
      public char XonChar;
      public char XoffChar;
      public char ErrorChar;
      public char EofChar;
      public char EvtChar;
      public UInt16 wReserved1;
      public int fRtsControl;
      public int fDtrControl;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct OVERLAPPED
    {
      public int Internal;
      public int InternalHigh;
      public int Offset;
      public int OffsetHigh;
      public int hEvent;
    }


    [StructLayout(LayoutKind.Sequential)]
    private struct COMMTIMEOUTS
    {
      public int ReadIntervalTimeout;
      public int ReadTotalTimeoutMultiplier;
      public int ReadTotalTimeoutConstant;
      public int WriteTotalTimeoutMultiplier;
      public int WriteTotalTimeoutConstant;
    }

    [DllImport("kernel32.dll")]
    private static extern int CreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);

    [DllImport("kernel32.dll")]
    private static extern bool GetCommState(int hFile, ref DCB lpDCB);

    [DllImport("kernel32.dll")]
    private static extern bool BuildCommDCB(string lpDef, ref DCB lpDCB);

    [DllImport("kernel32.dll")]
    private static extern bool SetCommState(int hFile, ref DCB lpDCB);

    [DllImport("kernel32.dll")]
    private static extern bool GetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);

    [DllImport("kernel32.dll")]
    private static extern bool SetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);

    [DllImport("kernel32.dll")]
    private static extern bool EscapeCommFunction(int hFile, int dwFunc);

    [DllImport("kernel32.dll")]
    private static extern bool ReadFile(int hFile, Byte[] lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead, ref OVERLAPPED lpOverlapped);

    [DllImport("kernel32.dll")]
    private static extern bool WriteFile(int hFile, Byte[] lpBuffer, int nNumberOfBytesToWrite, ref int lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped);

    [DllImport("kernel32.dll")]
    private static extern bool CloseHandle(int hObject);

    [DllImport("kernel32.dll")]
    private static extern uint GetLastError();
    /// <summary>
    /// Releases the handle when the object is collected without Dispose having run.
    /// </summary>
    ~ComPort()
    {
      if (hComm != INVALID_HANDLE_VALUE)
      {
        CloseHandle(hComm);
        hComm = INVALID_HANDLE_VALUE;
        opened = false;
      }
    }

    public void Dispose()
    {
      if (hComm != INVALID_HANDLE_VALUE)
      {
        CloseHandle(hComm);
        hComm = INVALID_HANDLE_VALUE;
        opened = false;
      }
      // The handle is already released, so the finalizer has nothing left to do.
      GC.SuppressFinalize(this);
    }
    public bool Opened
    {
      get { return opened; }
    }

    /// <summary>
    /// Only stores values, and byteSize and readTimeout go back to 8 and 2. Nothing reaches the
    /// port until Open is called again.
    /// </summary>
    public void InitCom(int PortNum, int Baud, byte Parity, byte StopBits)
    {

      portNum = PortNum;
      baudRate = Baud;
      byteSize = 8;
      parity = Parity;
      stopBits = StopBits;
      readTimeout = 2;

    }

    public void Open()
    {
      DCB dcb = new DCB();
      COMMTIMEOUTS ctoCommPort = new COMMTIMEOUTS();
      // A handle still held from an earlier Open is closed first, since the exclusive open below
      // would fail on it and overwrite it.
      Close();
      // Share mode 0 requests exclusive access, and OPEN_EXISTING requires the device to exist;
      // portNum 3 gives "COM3".
      hComm = CreateFile("COM" + portNum, GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);
      if (hComm == INVALID_HANDLE_VALUE)
      {
        throw new System.ApplicationException("Comm Port Can Not Be Opened");
      }
      // The current timeouts are read first so fields not set below, such as ReadIntervalTimeout,
      // keep their existing values.
      GetCommTimeouts(hComm, ref ctoCommPort);
      // With the multiplier at 0, a read waits at most readTimeout milliseconds in total (2 by
      // default), however many bytes are asked for. The zero write values disable write timeouts.
      ctoCommPort.ReadTotalTimeoutConstant = readTimeout;
      ctoCommPort.ReadTotalTimeoutMultiplier = 0;
      ctoCommPort.WriteTotalTimeoutMultiplier = 0;
      ctoCommPort.WriteTotalTimeoutConstant = 0;
      SetCommTimeouts(hComm, ref ctoCommPort);
      GetCommState(hComm, ref dcb);
      dcb.BaudRate = baudRate;
      // Clearing flags drops every bit field returned by GetCommState, including flow control,
      // before only binary and parity are set again.
      dcb.flags = 0;
      dcb.flags |= 1; /* set fBinary to True */
      // Any nonzero parity code turns on parity checking, and 0 leaves it off.
      if (parity > 0)
      {
        dcb.flags |= 2; /* set fParity to True */
      }
      dcb.Parity = parity;
      dcb.ByteSize = byteSize;
      dcb.StopBits = stopBits;
      if (!SetCommState(hComm, ref dcb))
      {
        throw new System.ApplicationException("Comm Port Can Not Be Opened");
      }
      EscapeCommFunction(hComm, 5); /* set DTR */
      EscapeCommFunction(hComm, 3); /* set RTS */

      // Set last, so it becomes true only after every step above has succeeded.
      opened = true;
    }

    public void Close()
    {
      if (hComm != INVALID_HANDLE_VALUE)
      {
        CloseHandle(hComm);
        hComm = INVALID_HANDLE_VALUE;
        opened = false;
      }
    }


    /// <summary>
    /// Reads into a buffer of NumBytes, then copies only the count ReadFile reports. If 4 of 10
    /// requested bytes arrive before the timeout, a 4-byte array is returned, and an empty one if
    /// none arrive.
    /// </summary>
    public byte[] Read(int NumBytes)
    {
      lock (this)
      {
        byte[] bytes = new byte[NumBytes];
        byte[] readBytes;
        if (hComm != INVALID_HANDLE_VALUE)
        {
          OVERLAPPED ovlCommPort = new OVERLAPPED();
          int AmountBytesRead = 0;

          ReadFile(hComm, bytes, NumBytes, ref AmountBytesRead, ref ovlCommPort);
          readBytes = new byte[AmountBytesRead];
          Array.Copy(bytes, readBytes, AmountBytesRead);
        }
        else
        {
          throw new System.ApplicationException("Comm Port Not Opened");
        }
        return readBytes;
      }
    }
    public void Write(byte[] WriteBytes)
    {
      if (hComm != INVALID_HANDLE_VALUE)
      {
        // Locking on the instance keeps writes and reads on the same port from running at the same
        // time.
        lock (this)
        {
          OVERLAPPED ovlCommPort = new OVERLAPPED();
          int iBytesWritten = 0;
          WriteFile(hComm, WriteBytes, WriteBytes.Length, ref iBytesWritten, ref ovlCommPort);
        }
      }
      else
      {
        throw new System.ApplicationException("Comm Port Not Open");
      }
    }

    public void Write(string Command)
    {
      // Each char becomes one byte, so 'A' gives 65. Convert.ToByte throws for chars above 255,
      // and this happens before the open check.
      byte[] WriteBytes = new byte[Command.Length];
      char[] charBuf = Command.ToCharArray();
      for (int i = 0; i <= charBuf.Length - 1; i++)
      {
        WriteBytes[i] = Convert.ToByte(charBuf[i]);
      }
      if (hComm != INVALID_HANDLE_VALUE)
      {
        lock (this)
        {
          OVERLAPPED ovlCommPort = new OVERLAPPED();
          int iBytesWritten = 0;
          WriteFile(hComm, WriteBytes, WriteBytes.Length, ref iBytesWritten, ref ovlCommPort);
        }
      }
      else
      {
        throw new System.ApplicationException("Comm Port Not Open");
      }
    }
  }
}
