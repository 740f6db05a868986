using System;
using System.Collections;
using System.Collections.Generic;
using MIRINIA.FS5200.TextMessageUtils;
using MIRINIA.FS5200;


namespace MIRINIA.FS5200Communicator
{
    /// <summary>
    /// Encapsulates algorithm of communication with FS5100 device
    /// </summary>
    public partial class FS5200CommandBulder : FSCommandBulider
    {
        /// <summary>
        /// command code of the remote write command
        /// </summary>
        private const int REMOTE_WRITE = Constants.FS5200Constants.CMDREMOTECNTR;

        #region .ctors

        /// <summary>
        /// default ctor
        /// </summary>
        public FS5200CommandBulder()
        {
        }

        #endregion

        #region FS5200Settings

        /// <summary>
        /// Gets all device settings as single object.
        /// </summary>
        /// <value>FS5200Settings</value>
        public FS5200Settings FS5200Settings
        {
            get
            { return MIRINIASettings as FS5200Settings; }
        }

        #endregion

        #region AbstractCommandBuilder Members
        /// <summary>
        /// constructs bytes for common command (1. Common command)
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] CommonCommand()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.ID_NUMBER);
            // Zero data length: this request carries no payload.
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// constructs byte sequence for remote write command (3. Remote write).
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] WriteRemoteCommand()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, REMOTE_WRITE);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// evaluates bytes for get Line Text Message (4.1.1 Read).
        /// </summary>
        /// <returns>line message</returns>
        public override string getTextMessage(ArrayList arr, int line_number)
        {
            if (GetAnswerAndInfoMessage(arr, ComSequence.READ_LINE_MESSAGE) != (int)OpCode.OP_SUCCESS)
                return null;
            else
            {
                byte[] message_bytes = (byte[])arr.ToArray(typeof(byte));
                String message = FS5200TextMessageUtils.getStringFromBytes(message_bytes);
                // Trailing spaces are removed from the fixed-width text.
                message = message.TrimEnd(' ');
                return message;
            }
        }
        /// <summary>
        /// Checks does device execute read remote phone successfully. 
        /// </summary>
        /// <param name="arr">
        /// response from device as list of bytes.
        /// </param>
        /// <returns>Telephone settings of central unit</returns>
        public override Object[] getTelephone(ArrayList arr, int telephone_number)
        {
            if (GetAnswerAndInfoMessage(arr, ComSequence.READ_REMOTE) != (int)OpCode.OP_SUCCESS)
                return null;
            else
            {
                byte[] message_bytes = (byte[])arr.ToArray(typeof(byte));
                String message = "";
                bool P = false;
                // An empty payload is reported as mode false with an empty number, not as null.
                if (message_bytes.Length < 1)
                    return new Object[] { P, message };
                // The first byte is the mode flag; only 'P' counts as true. The remaining bytes
                // are the number, one character per byte.
                if (message_bytes[0] == 'P')
                    P = true;
                else
                    P = false;
                for (int i = 1; i < message_bytes.Length; i++)
                {
                    message += (char)message_bytes[i];
                }
                return new Object[] { P, message };
            }
        }


        /// <summary>
        /// constructs bytes for read text message (4.1. Read text messages)
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadTextMessageCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_LINE_MESSAGE);
            // One data byte, the line number, sent as given (1-based here, unlike phone slots).
            // Values above 255 are cut to 8 bits.
            arr.Add((byte)0); arr.Add((byte)1);
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// constructs bytes for read  telephone command (4.4. Read telephone numbers)
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadTelephoneCommand(int telephoneNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_REMOTE);
            arr.Add((byte)0); arr.Add((byte)1);
            // Phone slots are zero-based on the wire, as in WriteTelephoneCommand.
            arr.Add((byte)(telephoneNumber - 1));
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// constructs bytes for archive reading command
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadArchiveCommand(int index, int numAddressBytes)
        {
            // The length field equals the number of address bytes, 1 or 2.
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_ARCHIVE);
            arr.Add((byte)0);
            arr.Add((byte)numAddressBytes);
            // With two address bytes the index is big-endian. For example 300 is sent as 0x01,
            // 0x2C. With one byte only the low 8 bits are sent.
            if (numAddressBytes > 1)
            {
                byte b = (byte)(index >> 8);
                arr.Add(b);
            }
            arr.Add((byte)index);
            PrepareFooter(arr);
            string s = this.hex2Ascii(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        private string hex2Ascii(ArrayList response)
        {
            string result = string.Empty;
            foreach (byte dataByte in response)
              {
                result += "$";
                result += dataByte.ToString("X2") + " ";
              }
            return result;
        }
        /// <summary>
        /// gets result of read archive operation
        /// </summary>
        /// <returns>T[]: ERROR, DR, LINE, DATA, TIME, STATUS</returns>
        public override List<byte> getReadArchive(ArrayList arr)
        {
            // The returned bytes are the raw payload after the status byte, not split into fields.
            if (GetAnswerAndInfoMessage(arr, ComSequence.READ_ARCHIVE) != (int)OpCode.OP_SUCCESS)
                return null;
            else
                return new List<byte>((byte[])arr.ToArray(typeof(byte)));
        }
        /// <summary>
        /// constructs bytes for "end remote" (4.8. End remote)
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] StopRemoteCommand()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.REMOTE_END);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for central settings (6.3. Central unit settings)
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] WriteCentralCommand()
        {
            ArrayList arr = new ArrayList();
            FS5200Settings fs = MIRINIASettings as FS5200Settings;
            FS5200CentralSettings centr = fs.FS5200CentralSettings;
            PrepareHeader(arr, ComSequence.WRITE_CENTRAL);
            // Four data bytes: recognition time, baud rate, modem flag as 0 or 1, and language.
            // Each is cast to a byte, so values above 255 are cut to their low 8 bits.
            arr.Add((byte)0); arr.Add((byte)4);
            arr.Add((byte)centr.RecognitionTime);
            arr.Add((byte)centr.BaudRate);
            if (!centr.ModemEnabled)
                arr.Add((byte)0);
            else
                arr.Add((byte)1);
            arr.Add((byte)centr.Language);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for archive delete command (3.5. Delete archive).
        /// </summary>
        /// <returns>
        /// byte array
        /// </returns>
        public override byte[] DeleteArchive()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.DELETE_ARCHIVE);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// gets bool: method evaluates bytes is delete executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsDelArchiveExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.DELETE_ARCHIVE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// returns bytes for write text message (4.2. Write text messages)
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] WriteTextMessageCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            FS5200Settings sets = FS5200Settings;
            FS5200LineSettings[] lSets =
                (sets.AllLineSettings as FS5200LineSettings[]);
            // lineNumber is 1-based into AllLineSettings. The byte sent is that entry's own
            // LineNumber.
            byte[] b = FS5200TextMessageUtils.getBytesFromString(lSets[lineNumber - 1].TextMessage);
            PrepareHeader(arr, ComSequence.WRITE_LINE_MESSAGE);
            // The declared length of 21 counts the line byte, so the encoded text must supply the
            // other 20 bytes for the frame to agree with its length.
            arr.Add((byte)0); arr.Add((byte)21);
            arr.Add((byte)lSets[lineNumber - 1].LineNumber);
            arr.AddRange(b);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for command of writing line settings.
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] WriteLineCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            // lineNumber is 1-based into AllLineSettings. A value outside that range throws.
            FS5200LineSettings set = (this.FS5200Settings.AllLineSettings[lineNumber - 1]) as FS5200LineSettings;
            PrepareHeader(arr, ComSequence.WRITE_LINE);
            // Sixteen data bytes: the line number followed by the 15 settings, in the same order
            // that getReadLine reads them back.
            arr.Add((byte)0); arr.Add((byte)16);
            arr.Add((byte)set.LineNumber);
            arr.Add((byte)set.NumberOfChecks);
            if (!set.CheckForRemovedPI)
                arr.Add((byte)0);
            else
                arr.Add((byte)1);
            arr.Add((byte)set.Treshold1);
            arr.Add((byte)set.Treshold2);
            arr.Add((byte)set.TresholdShortCircuit);
            arr.Add((byte)set.TresholdBrokenLine);
            arr.Add((byte)set.LogicalAndWithLine);
            arr.Add((byte)set.TimeStage1to2);
            arr.Add((byte)set.RelayOutputFire1_1);
            arr.Add((byte)set.RelayOutputFire1_2);
            arr.Add((byte)set.RelayOutputFire1_3);
            arr.Add((byte)set.ControlledOutputFire2);
            arr.Add((byte)set.RelayOutputFire2_1);
            arr.Add((byte)set.RelayOutputFire2_2);
            arr.Add((byte)set.RelayOutputFire2_3);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for command of writing telephones (4.5.Write telephone numbers and P/T mode)
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] WriteTelephoneCommand(int telephoneNumber)
        {
            ArrayList arr = new ArrayList();
            FS5200Settings sets = MIRINIASettings as FS5200Settings;
            FS5200CentralSettings set = sets.FS5200CentralSettings;
            bool P = false;
            string number = String.Empty;
            // A telephoneNumber outside 1..4 leaves number empty, so the frame carries only the
            // slot byte.
            switch (telephoneNumber)
            {
                case 1:
                    {
                        number = set.Telephone1;
                        P = set.P1;
                        break;
                    }
                case 2:
                    {
                        number = set.Telephone2;
                        P = set.P2;
                        break;
                    }
                case 3:
                    {
                        number = set.Telephone3;
                        P = set.P3;
                        break;
                    }
                case 4:
                    {
                        number = set.Telephone4;
                        P = set.P4;
                        break;
                    }
            }
            PrepareHeader(arr, ComSequence.WRITE_REMOTE);
            byte[] numberBytes = new byte[number.Length];
            for (int i = 0; i < number.Length; i++)
            {
                // Each character is cast to a single byte. Characters above 0xFF lose their high
                // bits.
                numberBytes[i] = (byte)number[i];
            }
            // The data length is 1 byte for the zero-based phone slot, plus the number's
            // characters, plus 1 P/T mode byte when a number is present. For example "12345" gives
            // 7. An empty number gives 1.
            int length = (1 + number.Length);
            if (number.Length > 0)
                length += 1;
            arr.Add((byte)0); arr.Add((byte)length);
            // Phone slots are zero-based on the wire. For example phone 1 is sent as 0.
            arr.Add((byte)(telephoneNumber - 1));
            if (numberBytes.Length > 0)
            {
                // The mode byte 'P' or 'T' goes before the digits, matching the first byte that
                // getTelephone reads back.
                if (P)
                    arr.Add((byte)'P');
                else
                    arr.Add((byte)'T');
                arr.AddRange(numberBytes);
            }
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for "allow line"
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] AllowLineCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.ALLOW_LINE);
            arr.Add((byte)0); arr.Add((byte)1);
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for "deny line"
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] DenyLineCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.DENY_LINE);
            arr.Add((byte)0); arr.Add((byte)1);
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for "null a line machine"
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] NullLineCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.NULL_LINE);
            arr.Add((byte)0); arr.Add((byte)1);
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for write ID command
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] NewIdCommand()
        {
            FS5200Settings fs = MIRINIASettings as FS5200Settings;
            FS5200CentralSettings centr = fs.FS5200CentralSettings;
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.WRITE_NEW_ID);
            // Two data bytes carry the new ID as produced by getIDBytes.
            arr.Add((byte)0); arr.Add((byte)2);
            arr.AddRange(getIDBytes(centr.NewIDNumber));
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for allow relay on line command
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] AllowControlledOutputCommand(int controlledOutputNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.ALLOW_RELAY_ON_LINE);
            arr.Add((byte)0); arr.Add((byte)1);
            arr.Add((byte)controlledOutputNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for deny relay on a line command
        /// </summary>
        /// <param name="controlledOutputNumber"></param>
        /// <returns></returns>
        public override byte[] DenyControlledOutputCommand(int controlledOutputNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.DENY_RELAY_ON_LINE);
            arr.Add((byte)0); arr.Add((byte)1);
            arr.Add((byte)controlledOutputNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for start alarm generator command
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] StartAlarm()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.START_ALARM);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for stop alarm generator command
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] StopAlarm()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.STOP_ALARM);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for read Fire count  
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadFireCount()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_FIRE_COUNT);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for write current date and time
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public override byte[] SetClock(DateTime date)
        {
            //#0 index          - device index
            //#1 high byte of     length of data block  
            //#2 low byte of      length of data block
            //#3 high byte of    command code
            //#4 low byte of     command code
            //#5 0-SS, 1-60, BCD     - second
            //#6 0-MM, 0-59, BCD     - minute
            //#7 0-HH, 0-59, BCD     - hour
            //#8 0-DW,0-7, BDC(see table 0)    - day of week
            //#9 0-DD,0-31, BCD      - day
            //#10 0-MM,0-12, BCD     - month
            //#11 0-YY,0-99, BCD     - year 
            //#12 0-YY                - centuary
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.WRITE_DATE);
            // Eight data bytes: seconds, minutes, hours, weekday, day, month, year within century,
            // century.
            arr.Add((byte)0); arr.Add((byte)8);
            arr.Add((byte)intToHex(date.Second));
            arr.Add((byte)intToHex(date.Minute));
            arr.Add((byte)intToHex(date.Hour));
            // The panel numbers weekdays Monday = 1 through Sunday = 7, unlike .NET's DayOfWeek
            // where Sunday is 0.
            int w = 0;
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    w = 1;
                    break;
                case DayOfWeek.Tuesday:
                    w = 2;
                    break;
                case DayOfWeek.Wednesday:
                    w = 3;
                    break;
                case DayOfWeek.Thursday:
                    w = 4;
                    break;
                case DayOfWeek.Friday:
                    w = 5;
                    break;
                case DayOfWeek.Saturday:
                    w = 6;
                    break;
                case DayOfWeek.Sunday:
                    w = 7;
                    break;
            }
            arr.Add((byte)intToHex(w));
            arr.Add((byte)intToHex(date.Day));
            arr.Add((byte)intToHex(date.Month));
            // The last two digits of the year and the century go in separate BCD bytes. For
            // example 2024 gives 0x24 and then 0x20.
            arr.Add((byte)(intToHex(date.Year % 100)));
            int cent1 = date.Year % 100;
            int cent = (date.Year - cent1) / 100;
            arr.Add((byte)(intToHex(cent))); 
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for write real clock constant
        /// </summary>
        /// <param name="constant"></param>
        /// <returns></returns>
        public override byte[] SetConstant(int constant)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.WRITE_CONSTANT);
            arr.Add((byte)0); arr.Add((byte)1);
            arr.Add((byte)constant);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for read status of enabled lines
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadEnabledLines()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_AVAILABLE);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// returns bytes for read state of lines in test mode
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadLinesInTest()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_LINE_IN_TEST);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// convert integer value to bits as in FS5100 manual.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private int intToHex(int value)
        {
            // Converts 0..99 to packed BCD, one decimal digit per nibble. For example 45 becomes
            // "45", which becomes 0x45 (69). Callers keep values to two digits; 100 or more would
            // give three nibbles and be cut to a byte.
            string tmp = value.ToString("00");
            char[] chars = tmp.ToCharArray();
            int hex = 0;
            foreach (char c in chars)
            {
                hex += (byte)c - (byte)48;
                hex <<= 4;
            }
            // Undoes the shift after the last digit.
            hex >>= 4;
            return hex;
        }
        /// <summary>
        /// gets bytes for read line settings command
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadLineCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_LINE);
            arr.Add((byte)0); arr.Add((byte)1);
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// gets bytes for read output on END LINE
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadControlledOutputsCommand()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.OUTPUT_ON_END);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// gets bytes for read central unit settings
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadCentralSettingsCommand()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_CENTRAL);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// constructs bytes for read add-ons command (4.6. Read add-ons installed)
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadAddOns()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_ADD_ON);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        /// <summary>
        /// constructs bytes for read clock command
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ReadClock()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, ComSequence.READ_DATE);
            arr.Add((byte)0); arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }


        #region utility methods
        /// <summary>
        /// Checks OpCode in answer and removes the answer bytes leaving only the infomessage.
        /// </summary>
        /// <param name="arr">
        /// Array list of bytes from InfoMessage
        /// </param>
        /// <returns>
        /// 0 -if opcode is for success
        /// 1 -if opcode is for FAIL
        /// 2 -if opcode is for wrong address
        /// -1 if exception thrown
        /// </returns>
        private int GetAnswerAndInfoMessage(ArrayList arr, int Cmd)
        {
            try
            {
                // The order matters. The footer comes off first, then the header, so the two
                // length bytes end up at index 0 before the length is checked.
                if (!CompactMessage(arr))
                    return (int)OpCode.BUSY;
                ParseFooter(arr);
                ParseHeader(arr, Cmd);
                // The data length is big-endian. It must equal the bytes left after the length
                // itself is removed, or the reply is rejected.
                int length = (((byte)arr[0]) << 8);
                length += ((byte)arr[1]);
                arr.RemoveRange(0, 2);
                if (length != arr.Count)
                    throw new Exception("Wrong length in info message ");
                // A status of 0xAA is returned as READ_SUCCESS, not OP_SUCCESS. Callers in this
                // class accept only OP_SUCCESS.
                if (((byte)arr[0]) == (byte)0XAA)
                {
                    arr.RemoveAt(0);
                    return (int)OpCode.READ_SUCCESS;
                }
                else if (((byte)arr[0]) != (byte)0x00)
                {
                    return (int)OpCode.FAIL;
                }
                else
                {
                    // On success the status byte is removed, so callers find the payload starting
                    // at index 0.
                    arr.RemoveAt(0);
                    return (int)OpCode.OP_SUCCESS;
                }
            }
            catch
            {
                // Any exception, including an index out of range on a short reply, is reported as
                // BUSY. The list may then be partly consumed.
                return (int)OpCode.BUSY;
            }
        }
        /// <summary>
        /// strips the array of the given bytes from the header (checks the message structure).
        /// </summary>
        /// <param name="arr">
        /// The byte[] array that originally comes from the device
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// ArgumentOutOfRangeException
        /// </exception>
        /// <exception cref="Exception">
        /// Exception
        /// </exception>
        private void ParseHeader(ArrayList arr, int Cmd)
        {
            // The first byte of a reply must be 0x02; anything else throws, and
            // GetAnswerAndInfoMessage turns that into BUSY.
            if (((byte)arr[0]) != Constants.FS5200Constants.MIRINIA5200_DEV_TYPE)
                throw new ArgumentOutOfRangeException("Device type not match");
            // The two ID bytes are packed BCD, one decimal digit per nibble. For example 0x12,
            // 0x34 gives 1*1000 + 2*100 + 3*10 + 4 = 1234.
            int number = (((byte)arr[1]) >> 4) * 1000 + (((byte)arr[1]) & 0x0F) * 100 +
                (((byte)arr[2]) >> 4) * 10 + (((byte)arr[2]) & 0x0F);
            // The ID from each reply overwrites ID, so later frames from PrepareHeader are
            // addressed with it.
            ID = number;
            // The command code is big-endian and must echo the command that was sent. A reply to a
            // different request throws rather than being decoded as this one.
            int command = (((byte)arr[3]) << 8);
            command += (((byte)arr[4]));
            if (Cmd != command)
                throw new Exception("Command not match!!!!");
            // Strips the five header bytes, leaving the two length bytes first.
            arr.RemoveRange(0, 5);
        }
        /// <summary>
        /// prepares the message by setting its header
        /// </summary>
        /// <param name="arr">
        /// ArrayList
        /// </param>
        /// <param name="Cmd">
        /// int
        /// </param>
        private void PrepareHeader(ArrayList arr, int Cmd)
        {
            // Encodes ID as four-digit packed BCD. For example 1234 becomes "1234", then 0x1234,
            // then bytes 0x12 and 0x34. IDs above 9999 give more digits, and only the low 16 bits
            // are sent.
            int number = this.ID;
            string tmp = number.ToString("0000");
            char[] chars = tmp.ToCharArray();
            number = 0;
            foreach (char c in chars)
            {
                // Subtracting 48 ('0') turns each digit character into its value before it is
                // shifted into its own nibble.
                number += (byte)c - (byte)48;
                number <<= 4;
            }
            // Every request frame starts with these two 0x02 bytes.
            arr.Add((byte)0x02);
            arr.Add(Constants.FS5200Constants.MIRINIA5200_DEV_TYPE);
            // The loop shifts once after the last digit too, so this undoes that extra shift.
            number >>= 4;
            arr.Add((byte)(number >> 8));
            arr.Add((byte)(number & 0xFF));
            // The command code is sent big-endian, high byte first. For example REMOTE_WRITE
            // 0x5A08 goes out as 0x5A then 0x08.
            arr.Add((byte)(Cmd >> 8));
            arr.Add((byte)(Cmd & 0xFF));
        }
        #endregion utility methods
        /// <summary>
        /// evaluates bytes for get Line settings (5.3.Read specified line's settings) 
        /// and returns FS5200LineSettings.LineNumber must be set by hand.
        /// </summary>
        /// <returns>FS5200LineSettings</returns>
        public override AbstractLineSettings getReadLine(ArrayList arr, int line_number)
        {
            if (GetAnswerAndInfoMessage(arr, ComSequence.READ_LINE) != (int)OpCode.OP_SUCCESS)
                return null;
            else
            {
                FS5200LineSettings set = new FS5200LineSettings();
                // The reply has no line number. The settings begin at index 0, so LineNumber comes
                // from the caller.
                set.LineNumber = line_number;
                set.NumberOfChecks = (byte)arr[0];
                // Any non-zero byte means true.
                if (((byte)arr[1]) == 0x00) set.CheckForRemovedPI = false;
                else set.CheckForRemovedPI = true;
                set.Treshold1 = (byte)arr[2];
                set.Treshold2 = (byte)arr[3];
                set.TresholdShortCircuit = (byte)arr[4];
                set.TresholdBrokenLine = (byte)arr[5];
                set.LogicalAndWithLine = (byte)arr[6];
                set.TimeStage1to2 = (byte)arr[7];
                set.RelayOutputFire1_1 = (byte)arr[8];
                set.RelayOutputFire1_2 = (byte)arr[9];
                set.RelayOutputFire1_3 = (byte)arr[10];
                set.ControlledOutputFire2 = (byte)arr[11];
                set.RelayOutputFire2_1 = (byte)arr[12];
                set.RelayOutputFire2_2 = (byte)arr[13];
                set.RelayOutputFire2_3 = (byte)arr[14];
                return set;
            }
        }
        /// <summary>
        /// gets bool: method evaluates bytes is read id executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool getIDNumberExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.ID_NUMBER) == (int)OpCode.OP_SUCCESS)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// gets bool: method evaluates if new id executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool getNewIDNumberExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.WRITE_NEW_ID) == (int)OpCode.OP_SUCCESS)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// gets bool: method evaluates bytes is in write line settings operation.
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsWriteLineExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.WRITE_LINE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Parses results if null line machine operation is executed.
        /// </summary>
        /// <param name="arr">
        /// <returns>
        /// bool
        /// </returns>
        public override bool IsNullLineExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.NULL_LINE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// gets bool: method evaluates if new id executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsNewIDExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.WRITE_NEW_ID) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// gets bool: method evaluates bytes is executed allow line
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsAllowLineExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.ALLOW_LINE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Gets bool: method evaluates bytes is deny line executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsDenyLineExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.DENY_LINE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// gets bool: method evaluates bytes is deny relay executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsDenyControlledOutputExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.DENY_RELAY_ON_LINE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// gets bool: method evaluates bytes is allow relay executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsAllowControlledOutputExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.ALLOW_RELAY_ON_LINE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// gets byte as result
        /// </summary>
        /// <returns>byte</returns>
        public override Object getControlledOutputExecuted(ArrayList arr)
        {
            try
            {
                int res = GetAnswerAndInfoMessage(arr, ComSequence.OUTPUT_ON_END);
                // The first payload byte is returned boxed. Every other outcome gives null.
                if (res == (int)OpCode.OP_SUCCESS) return (byte)arr[0];
            }
            catch
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// Checks number of add-ons installed on device.
        /// </summary>
        /// <param name="arr">
        /// response from device as list of bytes.
        //        7 1 Bit 0 (mask 0x01) 1=2-kanal board installed
        //Bits 1-7 (mask 0xFE) not used
        //8 1 Bit 0 (mask 0x01) 1=8-kanal board installed
        //Bits 1-2 (mask 0x06) Expansion relay K29-K34
        //1=Relay 30 installed
        //2=Relay 30 and Relay 32 installed
        //4= Relay 30 and Relay 32 and Relay 34 installed
        //Bit 3 (mask 0x08) Expansion relay K35-K36
        //0=not installed
        //1= installed
        //Bits 4-7 (mask 0xF0) not used
        //9 1 Bit 0 (mask 0x01) 1=Memory board installed
        //Bits 1-2 (mask 0x06) Expansion relay K37-K42
        //1=Relay 38 installed
        //2=Relay 38 and Relay 40 installed
        //4= Relay 38 and Relay 40 and Relay 42 installed
        //Bits 5-7 (mask 0xE0) not used
        //        
        /// </param>
        /// <returns>
        /// returns data about add-ons installed: 
        /// item1: number of line boards
        /// item2: number of line memory boards
        /// total numer of relays
        /// </returns>
        public override int[] getAddOnsExecuted(ArrayList arr)
        {
            int[] result = new int[3];
            try
            {
                int res = GetAnswerAndInfoMessage(arr, ComSequence.READ_ADD_ON);
                if (res != (int)OpCode.OP_SUCCESS)
                    return null;
                // The add-on reply must carry exactly one data byte after the status byte is
                // removed.
                if (arr == null || arr.Count != 1)
                    return null;
                byte tmp = (byte)arr[0];
                // Each set bit among the low three adds one line board to the base board. For
                // example 0x03 gives 3 boards.
                byte bs = (byte)(tmp & 0x07);
                int numLineBoards = 1;
                for (int i = 0; i <= 2; i++)
                {
                    if ((bs & 0x01) == 0x01) numLineBoards++;
                    if (i == 1 && (bs & 0x01) == 0x00 && (bs & 0x02) == 0x01) return null;
                    bs = (byte)(bs >> 1);
                }
                // The relay count starts at 2. Bit 3 clear adds 8, and an all-zero upper nibble
                // adds 16. Any total above 18 yields null.
                int numRelays = 2;
                byte tmp1 = (byte)(tmp >> 3);
                tmp1 = (byte)(tmp1 & 0x01);
                if (tmp1 == 0x00)
                {
                    numRelays = numRelays + 8;
                }
                tmp1 = (byte)(tmp >> 4);
                if (tmp1 == 0x00)
                {
                    numRelays = numRelays + 16;
                }
                if (numRelays > 18)
                    return null;
                // Eight lines per board. Up to 16 lines counts as one memory board, more counts as
                // two. For example 3 boards give 24 lines and a result of 2.
                int numLines = (numLineBoards * 8);
                    result[0] = numLines;
                if (numLines <= 16)
                {
                    result[1] = 1;
                }
                else
                {
                    result[1] = 2;
                }
                result[2] = numRelays;
                return result;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// evaluates bytes of the read clock response
        /// </summary>
        /// <returns>Object[]: date and deviation</returns>
        public override Object[] getReadClockExecuted(ArrayList arr)
        {
            
            int res = GetAnswerAndInfoMessage(arr, ComSequence.READ_DATE);
            if (res == (int)OpCode.OP_SUCCESS)
            {
                try
                {
                    // A BCD byte printed as hex reads as its decimal value. For example 0x59
                    // prints as "59", which parses to 59. A byte holding a non-decimal nibble
                    // throws, and the method returns null.
                    int d = int.Parse(((byte)arr[4]).ToString("x2")); //hex 2 bcd
                    int mo = int.Parse(((byte)arr[5]).ToString("x2"));
                    int y = int.Parse(((byte)arr[6]).ToString("x2"));
                    // The reply is ordered seconds, minutes, hours, weekday (index 3, not used
                    // here), day, month, year, deviation mask, century.
                    int ce = int.Parse(((byte)arr[8]).ToString("x2"));
                    int mi = int.Parse(((byte)arr[1]).ToString("x2"));
                    int h = int.Parse(((byte)arr[2]).ToString("x2"));
                    int s = int.Parse(((byte)arr[0]).ToString("x2"));
                    int year = ce * 100 + y;
                    byte mask = ((byte)arr[7]);
                    bool plus = false;
                    // Bit 0x20 of the mask marks a positive deviation carried in the low bits.
                    // Otherwise the whole byte is negated. For example 0x23 gives +3 and 0x05
                    // gives -5.
                    if ((mask & 0x20) > 0) plus = true;
                    int deviation;
                    if (plus)
                        deviation = mask - 0x20;
                    else
                        deviation = -mask;

                    // An impossible date, such as month 0, throws here and the method returns
                    // null.
                    DateTime date = new DateTime(year, mo, d, h, mi, s);
                    return new Object[] { date, deviation };
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// returns FS5200CentralSettings 
        /// </summary>
        /// <returns>AbstractCentralSettings</returns>
        public override AbstractCentralSettings getCentralSettings(ArrayList arr)
        {
            if (GetAnswerAndInfoMessage(arr, ComSequence.READ_CENTRAL) != (int)OpCode.OP_SUCCESS)
                return null;
            else
            {
                FS5200CentralSettings c = new FS5200CentralSettings();
                c.RecognitionTime = (byte)arr[0];
                // Only the low nibble carries the baud rate. The upper bits are dropped.
                c.BaudRate = (((byte)arr[1]) & 0x0F);
                byte firstB = (byte)arr[2];
                // Only bit 0 carries the modem flag.
                if ((firstB & 0x01) > 0) c.ModemEnabled = true;
                else c.ModemEnabled = false;
                // This payload has four bytes; a shorter one throws out of this method, because no
                // catch surrounds it.
                c.Language = (byte)arr[3];
                return c;
            }
        }
        /// <summary>
        /// gets bool: method evaluates bytes is in StartAlarm operation
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsStartAlarmExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.START_ALARM) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// gets bool: method evaluates if stop alarm is run
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsStopAlarmExecuted(ArrayList arr)
        {
            try
            {
                // Success must be proven; any other status, or an exception, gives false.
                if (GetAnswerAndInfoMessage(arr, ComSequence.STOP_ALARM) == (int)OpCode.OP_SUCCESS)
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// evaluates bytes of the read fire count response
        /// </summary>
        /// <returns>fire count or null</returns>
        public override Object getReadFireCountExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.READ_FIRE_COUNT) == (int)OpCode.OP_SUCCESS)
                {
                    // Both bytes are BCD, combined as first * 100 + second. For example 0x12,
                    // 0x34 gives 12 * 100 + 34 = 1234.
                    int firstB = int.Parse(((byte)arr[0]).ToString("x2"));
                    int secondB = int.Parse(((byte)arr[1]).ToString("x2"));
                    return firstB * 100 + secondB;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// gets bool: method evaluates bytes is set clock run
        /// </summary>
        /// <returns>bool</returns>
        public override bool getSetClockExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.WRITE_DATE) == (int)OpCode.OP_SUCCESS)
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// gets bool: method evaluates bytes is set clock constant run
        /// </summary>
        /// <returns>bool</returns>
        public override bool getSetClockConstantExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.WRITE_CONSTANT) == (int)OpCode.OP_SUCCESS)
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// gets bool: evaluates if set central settings is run
        /// </summary>
        /// <param name="arr">ByteArray response from device</param>
        /// <returns>bool</returns>
        public override bool getCentralSettingsExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.WRITE_CENTRAL) == (int)OpCode.OP_SUCCESS)
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// evaluates bytes of the read enabled lines response
        /// </summary>
        /// <returns>byte array of 4 bytes or null</returns>
        public override Object getReadEnabledLinesExecuted(ArrayList arr)
        {
            try
            {
                int result = GetAnswerAndInfoMessage(arr, ComSequence.READ_AVAILABLE);
                // Exactly four data bytes are copied. A shorter reply throws and gives null, and
                // extra bytes are ignored.
                byte[] ret = new byte[4];
                if (result == (int)OpCode.OP_SUCCESS)
                {
                    ret[0] = (byte)arr[0];
                    ret[1] = (byte)arr[1];
                    ret[2] = (byte)arr[2];
                    ret[3] = (byte)arr[3];
                    return ret;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// evaluates bytes of the read lines in test mode response
        /// </summary>
        /// <returns>byte array of 4 bytes or null</returns>
        public override Object getReadLinesInTestExecuted(ArrayList arr)
        {
            try
            {
                int result = GetAnswerAndInfoMessage(arr, ComSequence.READ_LINE_IN_TEST);
                byte[] ret = new byte[4];
                if (result == (int)OpCode.OP_SUCCESS)
                {
                    ret[0] = (byte)arr[0];
                    ret[1] = (byte)arr[1];
                    ret[2] = (byte)arr[2];
                    ret[3] = (byte)arr[3];
                    return ret;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// gets bool: method evaluates bytes is write text executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsWriteTextExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.WRITE_LINE_MESSAGE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// gets bool: method evaluates bytes is write telephone executed
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsWriteTelephoneExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, ComSequence.WRITE_REMOTE) != (int)OpCode.OP_SUCCESS)
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
