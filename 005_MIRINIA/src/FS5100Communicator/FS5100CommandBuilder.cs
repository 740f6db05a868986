/*
 * Builds request frames for an FS5100 device and turns its reply frames into values. Each request
 * starts with PrepareHeader: a 0x02 byte, the device type, the ID as four BCD digits in two bytes,
 * and a two-byte command code. The builder then adds a two-byte length and the payload, and closes
 * the frame with the inherited PrepareFooter. Each reply parser hands the received ArrayList to
 * GetAnswerAndInfoMessage, which checks and strips the frame so the caller indexes straight into
 * the data. Parsing a reply stores the decoded ID in ID, and PrepareHeader encodes that value into
 * every later request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using MIRINIA.Constants;
using MIRINIA.FS5100;
namespace MIRINIA.FS5100Communicator
{
    /// <summary>
    /// Builders and parsers pair up through the same FS5100Constants command code, for example
    /// ReadLineCommand and getReadLine both use CMDREADLINE, because ParseHeader rejects a reply
    /// whose command code differs from the one the parser passes in.
    /// </summary>
    public class FS5100CommandBuilder : FSCommandBulider
    {
              
        public FS5100CommandBuilder(): base()
        {
        }

       
        /// <summary>
        /// The as-cast yields null when MIRINIASettings holds another settings type. ParseHeader
        /// checks for that, but the write builders dereference the result directly and would throw.
        /// </summary>
        public FS5100Settings FS5100Settings
        {
            get { return MIRINIASettings as FS5100Settings; }
        }

        public override bool IsWriteTextExecuted(ArrayList arr)
        {
            return false;
        }


        public override byte[] WriteTextMessageCommand(int lineNumber)
        {
            return null;
        }

        public override byte[] DeleteArchive()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMD_DEL_ARCHIVE);
            // The two bytes after the header are a 16-bit length, high byte first, counting the
            // payload bytes that follow. 0x00 0x00 means this command carries no data, and the
            // other no-data builders below use the same pair.
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            // ArrayList.ToArray(typeof(byte)) works here because every element was added as a
            // byte. An element of any other boxed type would make the conversion throw.
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override string getTextMessage(ArrayList arr, int line_number)
        {
            return null;
        }
        public override object[] getTelephone(ArrayList arr, int telephone_number)
        {
            // It returns null unless the status was 0.
            int I = GetAnswerAndInfoMessage(arr, FS5100Constants.CMDREADTELEPHONE);

            if (I != 0)
                return null;


            // After the call, arr holds only the data bytes that follow the status byte.
            byte[] arr_byte = (byte[])arr.ToArray(typeof(byte));

            string telephone = string.Empty;
            bool line = false;
            // An empty payload still counts as success and gives a false flag and an empty number.
            if (arr_byte.Length < 1)

                return new object[] { line, telephone };
            // The first byte is a flag: 0x50 gives true, and every other value, including the 0x54
            // that WriteTelephoneCommand writes when the P flag is off, gives false.
            line = (arr_byte[0] == 0x50);
            // Each remaining byte becomes one char with the same code, so the number text comes
            // back byte for byte.
            for (int i = 1; i < arr_byte.Length; i++)
            {
                telephone += (char)arr_byte[i];
            }
            return new object[] { line, telephone };



        }


        public override byte[] ReadTextMessageCommand(int lineNumber)
        {
            return null;
        }

        public override byte[] ReadTelephoneCommand(int telephoneNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDREADTELEPHONE);
            arr.Add((byte)0);
            arr.Add((byte)1); //broj bajtova narednih
            // The caller's 1-based telephone number is sent 0-based, so telephone 1 goes out as
            // 0x00.
            arr.Add((byte)(telephoneNumber - 1));
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }



        public override byte[] CommonCommand()
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDCOMMON);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] WriteRemoteCommand()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDREMOTECNTR);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }


        public override byte[] StopRemoteCommand()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDWRSYSDEF);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] WriteCentralCommand()
        {
            ArrayList arr = new ArrayList();
            // Reads through the FS5100Settings property, so this throws when MIRINIASettings is
            // not an FS5100Settings.
            FS5100CentralSettings FS5100CentralSettings = FS5100Settings.FS5100CentralSettings;
            PrepareHeader(arr, FS5100Constants.CMDWRCENT);
            arr.Add((byte)0x00);  // br bajtova u info
            arr.Add((byte)(0x05));// br bajtova narednih
            arr.Add((byte)FS5100CentralSettings.RecognitionTime);
            // The declared count of 5 covers recognition time, baud and language, which is three
            // bytes, plus whatever getID5100Bytes returns. It therefore matches only when that
            // call yields exactly two byte elements, and those elements must be bytes for ToArray
            // to succeed.
            arr.AddRange(getID5100Bytes(FS5100Settings.FS5100CentralSettings.NewIDNumber));
            // Bit 7 of the baud rate byte carries the modem flag; the stored baud rate stays as it is.
            int baudByte = FS5100CentralSettings.BaudRate;
            // Adding 0x80 acts as setting bit 7 only while BaudRate stays below 0x80. For example,
            // baud 3 with the modem on sends 0x83. getCentralSettings reads back only the low
            // nibble and bit 7.
            if (FS5100CentralSettings.ModemEnabled)
                baudByte += 0x80;
            arr.Add((byte)baudByte);
            arr.Add((byte)(FS5100CentralSettings.Language));
            PrepareFooter(arr);

            return (byte[])arr.ToArray(typeof(byte));

        }

        public override byte[] WriteLineCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            FS5100LineSettings FS5100LineSettings = FS5100Settings.AllLineSettings[lineNumber - 1] as FS5100LineSettings;
            PrepareHeader(arr, FS5100Constants.CMDWRLINE);
            arr.Add((byte)0x00);
            // 0x0C is twelve payload bytes: the line number plus eleven setting bytes, in the same
            // order getReadLine reads them back.
            arr.Add((byte)0x0C);
            arr.Add((byte)FS5100LineSettings.LineNumber);
            byte b1 = 0;
            // Bit 7 is set when CheckForRemovedPI is false, which is the inverse of the flag. For
            // example, 3 checks with the check off gives 0x83. NumberOfChecks must stay below
            // 0x80, or it collides with the flag bit.
            if (!FS5100LineSettings.CheckForRemovedPI)
                b1 = 0x80;
            arr.Add((byte)(FS5100LineSettings.NumberOfChecks | b1));
            arr.Add((byte)FS5100LineSettings.TimeStage1to2);
            arr.Add((byte)FS5100LineSettings.Treshold1);
            arr.Add((byte)FS5100LineSettings.Treshold2);
            arr.Add((byte)FS5100LineSettings.TresholdShortCircuit);
            arr.Add((byte)FS5100LineSettings.TresholdBrokenLine);
            arr.Add((byte)FS5100LineSettings.LogicalAndWithLine);
            // These four values are added without a cast, so they must already be bytes, or the
            // ToArray conversion at the end throws.
            arr.Add(FS5100LineSettings.ControlledOutputFire1);
            arr.Add(FS5100LineSettings.ControlledOutputFire2);
            arr.Add(FS5100LineSettings.RelayOutputFire1);
            arr.Add(FS5100LineSettings.RelayOutputFire2);

            PrepareFooter(arr);

            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] WriteTelephoneCommand(int telephoneNumber)
        {
            ArrayList arr = new ArrayList();
            FS5100Settings FS5100Settings = MIRINIASettings as FS5100Settings;
            FS5100CentralSettings FS5100CentralSettings = FS5100Settings.FS5100CentralSettings;

            bool IsImportantPerTelephone = false;
            string Telephone = string.Empty;
            // A telephoneNumber outside 1 to 4 leaves Telephone empty. The frame then carries only
            // the index byte, which is also the form used to send an empty entry.
            switch (telephoneNumber)
            {
                case 1:
                    Telephone = FS5100CentralSettings.Telephone1;
                    IsImportantPerTelephone = FS5100CentralSettings.P1;
                    break;
                case 2:
                    Telephone = FS5100CentralSettings.Telephone2;
                    IsImportantPerTelephone = FS5100CentralSettings.P2;
                    break;
                case 3:
                    Telephone = FS5100CentralSettings.Telephone3;
                    IsImportantPerTelephone = FS5100CentralSettings.P3;
                    break;
                case 4:
                    Telephone = FS5100CentralSettings.Telephone4;
                    IsImportantPerTelephone = FS5100CentralSettings.P4;
                    break;
            }
            PrepareHeader(arr, FS5100Constants.CMDWRTELEPHONE);

            // Each char is cast to a byte, which keeps only its low 8 bits. getTelephone reverses
            // this one char per byte.
            Byte[] SetValue = new Byte[Telephone.Length];
            for (int i = 0; i < Telephone.Length; i++)
            {
                SetValue[i] = (Byte)Telephone[i];
            }

            // The payload length counts the index byte, plus the flag byte and the digits when a
            // number is present. For example, "123" gives 5, and an empty number gives 1.
            int z = 1 + Telephone.Length;
            if (Telephone.Length > 0)
                z++;
            arr.Add((byte)(0x00));
            arr.Add((byte)(z));// broj bajtova narednih
            arr.Add((byte)(telephoneNumber - 1));
            // The 0x50 or 0x54 flag is written only in front of a non-empty number. getTelephone
            // later reads 0x50 as true.
            if (SetValue.Length > 0)
            {
                if (IsImportantPerTelephone)
                    arr.Add((byte)(0x50));
                else
                    arr.Add((byte)(0x54));
                arr.AddRange(SetValue);
            }
            PrepareFooter(arr);


            return (byte[])arr.ToArray(typeof(byte));

        }

        public override byte[] AllowLineCommand(int lineNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDALLOWLINE);
            arr.Add((byte)0);
            arr.Add((byte)1);
            // The line number is sent unchanged, unlike the telephone index, and only its low 8
            // bits fit in the byte.
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }


        public override byte[] DenyLineCommand(int lineNumber)
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDDENYLINE);
            arr.Add((byte)0);
            arr.Add((byte)1);
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }


        public override byte[] NullLineCommand(int lineNumber)
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDZEROLINE);
            arr.Add((byte)0);
            arr.Add((byte)1);
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }


        public override byte[] NewIdCommand()
        {

            ArrayList arr = new ArrayList();
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] AllowControlledOutputCommand(int controlledOutputNumber)
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDOUTPUTENABLE);
            arr.Add((byte)0);
            arr.Add((byte)1);
            // The output number is sent as given, as one byte, and the same holds for
            // DenyControlledOutputCommand.
            arr.Add((byte)controlledOutputNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] DenyControlledOutputCommand(int controlledOutputNumber)
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDOUTPUTDISABLE);
            arr.Add((byte)0);
            arr.Add((byte)1);
            arr.Add((byte)controlledOutputNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] StartAlarm()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMD_START_ALARM);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] StopAlarm()
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMD_STOP_ALARM);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] ReadFireCount()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMD_READ_FIRECOUNTER);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] SetClock(DateTime date)
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMD_WRITE_CLOCK);
            arr.Add((byte)0x00);
            arr.Add((byte)0x06);
            // Each field is packed as two BCD digits by intToHex, so 45 seconds goes out as 0x45.
            // The order is second, minute, hour, year, month, day, which is the same layout
            // getReadClockExecuted reads.
            arr.Add((byte)intToHex(date.Second));
            arr.Add((byte)intToHex(date.Minute));
            arr.Add((byte)intToHex(date.Hour));
            // Year % 100 keeps the year to two digits so intToHex fits it into one byte.
            arr.Add((byte)intToHex(date.Year % 100));
            arr.Add((byte)intToHex(date.Month));
            arr.Add((byte)intToHex(date.Day));
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        public override byte[] SetConstant(int constant)
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMD_WRITE_CLOCKCONST);
            arr.Add((byte)0);
            arr.Add((byte)1);
            // The constant goes out as a single byte, so only values 0 to 255 arrive intact.
            arr.Add((byte)(constant));
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] ReadEnabledLines()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDREADDISABLEDLINES);
            arr.Add((byte)0);
            arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] ReadLinesInTest()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDREADLINESINTEST);
            arr.Add((byte)0);
            arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        /// <summary>
        /// Converts a decimal value to packed BCD by turning each digit of its two-digit text into
        /// one nibble. For example, 45 becomes "45": digit 4 gives 0x40 after the shift, adding 5
        /// gives 0x45, the shift gives 0x450, and the final right shift restores 0x45. Values of
        /// 100 or more give three digits and more than 8 bits, which the callers' byte casts
        /// truncate.
        /// </summary>
        private int intToHex(int value)
        {
            string str = value.ToString("00");
            char[] arr = str.ToCharArray();
            int retVal = 0;
            for (int i = 0; i < arr.Length; i++)
            {
                retVal += (byte)arr[i] - 48;
                retVal <<= 4;
            }
            retVal >>= 4;
            return retVal;
        }

        public override byte[] ReadLineCommand(int lineNumber)
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDREADLINE);
            arr.Add((byte)0);
            arr.Add((byte)1);
            arr.Add((byte)lineNumber);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }


        public override byte[] ReadArchiveCommand(int index, int numAddressBytes)
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDREADARCH);
            arr.Add((byte)0);
            arr.Add((byte)1);
            // index is sent as one byte, so only its low 8 bits reach the device.
            arr.Add((byte)index);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] ReadControlledOutputsCommand()
        {
            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDREADDISABLEDOUTPS);
            arr.Add((byte)0);
            arr.Add((byte)0);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }

        public override byte[] ReadCentralSettingsCommand()
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMDREADCENTR);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));
        }
        public override byte[] ReadAddOns()
        {
            ArrayList arr = new ArrayList();

            PrepareHeader(arr, FS5100Constants.CMDREADADDONS);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));

        }

        public override byte[] ReadClock()
        {

            ArrayList arr = new ArrayList();
            PrepareHeader(arr, FS5100Constants.CMD_READ_CLOCK);
            arr.Add((byte)0x00);
            arr.Add((byte)0x00);
            PrepareFooter(arr);
            return (byte[])arr.ToArray(typeof(byte));

        }



        #region Povratne informacije
        /// <summary>
        /// Validates a reply and strips it down to its data in place. It returns 0 for status 0x00,
        /// 1 for status 0xAA and -1 for everything else, including any exception. Every caller
        /// treats only 0 as success and then reads arr from index 0 as the first data byte.
        /// </summary>
        private int GetAnswerAndInfoMessage(ArrayList arr, int Cmd)
        {
            try
            {
                // An empty reply fails at once, before any helper touches it.
                if (arr.Count < 1)
                    return -1;

                if (!CompactMessage(arr))
                    return -1;

                // Footer parsing runs before header parsing. ParseHeader expects the device type
                // at index 0, whereas PrepareHeader writes a 0x02 byte before it.
                ParseFooter(arr);
                ParseHeader(arr, Cmd);// renove header from arr

                // The reply length is big-endian and counts the status byte plus the data. For
                // example, 0x00 0x03 must be followed by exactly three bytes: the status and two
                // data bytes.
                int length1 = (byte)arr[0];
                length1 <<= 8;
                length1 += (byte)arr[1];

                arr.RemoveRange(0, 2);

                if (length1 != arr.Count)
                    throw new Exception("Wrong length in info message ");

                // Status 0xAA is consumed and reported as 1, a distinct code that every parser
                // here still treats as failure.
                if ((byte)arr[0] == 0xAA)
                {
                    arr.RemoveAt(0);
                    return 1;
                }

                // Any status other than 0x00 or 0xAA throws, and the catch below turns that into
                // -1.
                if ((byte)arr[0] != 0)
                    throw new Exception("Unknoun status of command execution");

                arr.RemoveAt(0);
                return 0;
            }
            catch
            {

                // By this point arr may already be partly stripped, so callers must not reuse it
                // after a failure.
                return -1;
            }
        }
        /// <summary>
        /// Checks the device type, decodes and stores the ID, checks the command code, and removes
        /// these five header bytes.
        /// </summary>
        private void ParseHeader(ArrayList arr, int Cmd)
        {
            if ((byte)arr[0] != FS5100Constants.MIRINIA5100_DEV_TYPE)
                throw new ArgumentOutOfRangeException("Device type not match");

            //stanica
            int ID_Centrale = ((byte)arr[1] >> 4) * 1000 + ((byte)arr[1] & 0x0F) * 100;
            // Each nibble of bytes 1 and 2 is one decimal digit. For example, 0x12 0x34 gives 1000
            // + 200 + 30 + 4 = 1234.
            ID_Centrale = ID_Centrale + ((byte)arr[2] >> 4) * 10 + ((byte)arr[2] & 0x0F);
            // Storing the decoded value in ID means that whichever device answered becomes the ID
            // that PrepareHeader encodes next.
            ID = ID_Centrale;

            // The decoded value also goes into IDNumber when the settings object is an
            // FS5100Settings.
            if (FS5100Settings != null)
                FS5100Settings.FS5100CentralSettings.IDNumber = ID_Centrale;

            // The command code is rebuilt big-endian and must equal the code the parser expects. A
            // mismatch throws, and GetAnswerAndInfoMessage turns that into -1.
            int com = (byte)arr[3];
            com <<= 8;
            com += (byte)arr[4];

            if (Cmd != com)
                throw new Exception("Command not match!!!!");

            // Removing the five header bytes leaves the two length bytes at the front for
            // GetAnswerAndInfoMessage.
            arr.RemoveRange(0, 5);

        }


        /// <summary>
        /// Appends the six header bytes to an empty arr. Every builder must call it first, before
        /// the length and payload.
        /// </summary>
        private void PrepareHeader(ArrayList arr, int Cmd)
        {
            // A local copy shadows the inherited ID so the BCD packing does not overwrite it.
            int ID = base.ID;
            string str = ID.ToString("0000");
            char[] arrC = str.ToCharArray();
            ID = 0;

            // Packs each decimal digit into a nibble, the same way intToHex does, so 1234 becomes
            // 0x1234 after the shift below.
            for (int i = 0; i < arrC.Length; i++)
            {
                ID += (byte)arrC[i] - 48;
                ID <<= 4;
            }

            arr.Add((byte)2);
            arr.Add(FS5100Constants.MIRINIA5100_DEV_TYPE);
            ID >>= 4;
            // 0x1234 is sent as 0x12 then 0x34. An ID above 9999 has five digits, and the byte
            // cast drops the leading one, so 12345 goes out as 0x23 0x45.
            arr.Add((byte)(ID >> 8));  //id stanice 
            arr.Add((byte)(ID & 0x00FF)); //id stanice 

            // The command code is written high byte first, matching how ParseHeader reads it back.
            arr.Add((byte)(Cmd >> 8));
            arr.Add((byte)(Cmd & 0x00FF));

        }

        /// <summary>
        /// Builds an FS5100LineSettings from the eleven data bytes of a CMDREADLINE reply. The line
        /// number is taken from the argument, since the reply data does not carry it.
        /// </summary>
        public override AbstractLineSettings getReadLine(ArrayList arr, int line_number)
        {
            // The payload must hold at least 11 bytes, or indexing throws.
            int I = GetAnswerAndInfoMessage(arr, FS5100Constants.CMDREADLINE);
            if (I != 0)
                return null;
            FS5100LineSettings FS5100LineSettings = new FS5100LineSettings();
            FS5100LineSettings.LineNumber = line_number;
            // Bit 7 set means CheckForRemovedPI is false, mirroring WriteLineCommand.
            byte _byte1 = (byte)((byte)arr[0] & 0x80);
            if (_byte1 == 0x80)
                FS5100LineSettings.CheckForRemovedPI = false;
            else
                FS5100LineSettings.CheckForRemovedPI = true;
            // The low 7 bits hold the check count. For example, 0x83 gives 3 checks with the
            // removal check off.
            FS5100LineSettings.NumberOfChecks = (byte)arr[0] & 0x7f;
            FS5100LineSettings.TimeStage1to2 = (byte)arr[1];
            FS5100LineSettings.Treshold1 = (byte)arr[2];
            FS5100LineSettings.Treshold2 = (byte)arr[3];
            FS5100LineSettings.TresholdShortCircuit = (byte)arr[4];
            FS5100LineSettings.TresholdBrokenLine = (byte)arr[5];
            FS5100LineSettings.LogicalAndWithLine = (byte)arr[6];
            FS5100LineSettings.ControlledOutputFire1 = (byte)arr[7];
            FS5100LineSettings.ControlledOutputFire2 = (byte)arr[8];
            FS5100LineSettings.RelayOutputFire1 = (byte)arr[9];
            FS5100LineSettings.RelayOutputFire2 = (byte)arr[10];

            return FS5100LineSettings;

        }

        public override List<Byte> getReadArchive(ArrayList arr)
        {
            // The raw payload is returned unparsed.
            int I = GetAnswerAndInfoMessage(arr, FS5100Constants.CMDREADARCH);

            if (I != 0)
                return null;

            // The returned list is a copy of the bytes left after the status byte.
            return new List<byte>((byte[])arr.ToArray(typeof(byte)));
        }

        public override bool getIDNumberExecuted(ArrayList arr)
        {
            try
            {
                // This pairs with CommonCommand. It is true only for status 0, and a 0xAA status
                // or a malformed reply gives false.
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDCOMMON) == 0)
                    return true;
            }
            catch { return false; }
            return false;

        }

        public override bool getNewIDNumberExecuted(ArrayList arr)
        {
            try
            {
                // getNewIDNumberExecuted and IsNewIDExecuted both check a CMDNEWID reply and give
                // the same answer for the same input.
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDNEWID) == 0)
                    return true;
            }
            catch { return false; }
            return false;
        }
        public override bool IsWriteLineExecuted(ArrayList arr)
        {
            try
            {
                // This and the Is...Executed checks below return true only when
                // GetAnswerAndInfoMessage returns 0 for their own command code.
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDWRLINE) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override bool IsNullLineExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDZEROLINE) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override bool IsNewIDExecuted(ArrayList arr)
        {

            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDNEWID) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override bool IsAllowLineExecuted(ArrayList arr)
        {

            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDALLOWLINE) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override bool IsDenyLineExecuted(ArrayList arr)
        {

            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDDENYLINE) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override bool IsDenyControlledOutputExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDOUTPUTDISABLE) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override bool IsAllowControlledOutputExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDOUTPUTENABLE) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override object getControlledOutputExecuted(ArrayList arr)
        {
            try
            {
                // It returns the first payload byte, or null on any failure.
                int I = GetAnswerAndInfoMessage(arr, FS5100Constants.CMDREADDISABLEDOUTPS);
                // Any failure returns null, and only status 0 returns the first data byte.
                if (I == 0)
                    return (byte)arr[0];
            }
            catch { return null; }

            return null;
        }


        public override int[] getAddOnsExecuted(ArrayList arr)
        {
            // The three counts are filled only for a recognised code. Every other path returns
            // null rather than this array.
            int[] controlerInstalled = new int[3];
            try
            {
                // The reply must carry exactly one byte, and only codes 0x00,
                // 0x09 and 0x25 map to the three module counts. Anything else gives null.
                int info = GetAnswerAndInfoMessage(arr, FS5100Constants.CMDREADADDONS);

                if (info != 0 || arr == null || arr.Count != 1)
                    return null;
                byte installed = (byte)(arr[0]);
                // For example, a reply byte of 0x09 yields {5, 2, 5}, and 0x00 yields {2, 2, 2}.
                switch (installed)
                {
                    case 0x00:
                        controlerInstalled[0] = 2;
                        controlerInstalled[1] = 2;
                        controlerInstalled[2] = 2;
                        break;

                    case 0x09:
                        controlerInstalled[0] = 5;
                        controlerInstalled[1] = 2;
                        controlerInstalled[2] = 5;
                        break;

                    case 0x25:
                        controlerInstalled[0] = 8;
                        controlerInstalled[1] = 2;
                        controlerInstalled[2] = 5;
                        break;

                    default:
                        return null;

                }
                return controlerInstalled;

            }
            catch { return null; }
        }
        /// <summary>
        /// Decodes a CMD_READ_CLOCK reply into a two-element array: a DateTime and a signed clock
        /// constant. It needs at least seven data bytes.
        /// </summary>
        public override object[] getReadClockExecuted(ArrayList arr)
        {
            try
            {
                int I = GetAnswerAndInfoMessage(arr, FS5100Constants.CMD_READ_CLOCK);
                if (I == 0)
                {
                    byte _byte1 = (byte)arr[5];
                    // Printing a byte in hex and parsing that text as decimal decodes BCD, so 0x31
                    // gives 31. A nibble from A to F makes int.Parse throw, and the catch returns
                    // null.
                    int day = int.Parse(_byte1.ToString("x2"));

                    byte _byte2 = (byte)arr[4];
                    int month = int.Parse(_byte2.ToString("x2"));

                    byte _byte3 = (byte)arr[3];
                    // The reply carries only two year digits, which are read as 2000 plus that
                    // value.
                    int year = 2000 + int.Parse(_byte3.ToString("x2"));

                    byte _byte4 = (byte)arr[2];
                    int hour = int.Parse(_byte4.ToString("x2"));

                    byte _byte5 = (byte)arr[1];
                    int min = int.Parse(_byte5.ToString("x2"));

                    byte _byte6 = (byte)arr[0];
                    int sec = int.Parse(_byte6.ToString("x2"));
                    byte _b = (byte)arr[6];
                    bool plus = false;
                    // Bit 0x20 of the seventh byte is a sign flag. With the flag set the constant
                    // is the byte minus 0x20, so 0x25 gives 5. Without it the whole byte is
                    // negated, so 0x05 gives -5.
                    if ((_b & 0x20) > 0)
                        plus = true;

                    int kst;

                    if (plus)
                        kst = _b - 0x20;
                    else
                        kst = -_b;

                    // Out-of-range fields, such as month 0, make the DateTime constructor throw,
                    // which the catch turns into null.
                    DateTime dt = new DateTime(year, month, day, hour, min, sec);


                    return new object[] { dt, kst };
                }
            }
            catch { return null; }
            return null;
        }
        /// <summary>
        /// Unlike most parsers here, this one has no try block. A payload shorter than five bytes
        /// throws out of it, while a failed status gives null.
        /// </summary>
        public override AbstractCentralSettings getCentralSettings(ArrayList arr)
        {
            int I = GetAnswerAndInfoMessage(arr, FS5100Constants.CMDREADCENTR);
            if (I != 0)
                return null;

            FS5100CentralSettings FS5100CentralSettings = new FS5100CentralSettings();

            FS5100CentralSettings.RecognitionTime = (byte)arr[0];

            // The ID comes low byte first here: arr[1] = 0x34 and arr[2] = 0x12 give 1234. That is
            // the reverse of the byte order in the header. The result goes into NewIDNumber, while
            // ParseHeader has already set IDNumber.
            int ID_Centrale = ((byte)arr[2] >> 4) * 1000 + ((byte)arr[2] & 0x0F) * 100;
            ID_Centrale = ID_Centrale + ((byte)arr[1] >> 4) * 10 + ((byte)arr[1] & 0x0F);

            FS5100CentralSettings.NewIDNumber = ID_Centrale;


            // Only the low nibble is the baud rate, so bits 4 to 6 of this byte are dropped.
            FS5100CentralSettings.BaudRate = (byte)arr[3] & 0x0f;

            // Bit 7 is the modem flag that WriteCentralCommand sets by adding 0x80.
            byte _b = (byte)((byte)arr[3] >> 7);

            FS5100CentralSettings.ModemEnabled = ((_b & 0x01) > 0);

            FS5100CentralSettings.Language = (byte)arr[4];

            return FS5100CentralSettings;
        }








        public override bool IsWriteTelephoneExecuted(ArrayList arr)
        {
            try
            {
                // This is true only when the reply to WriteTelephoneCommand has status 0.
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDWRTELEPHONE) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override bool IsStartAlarmExecuted(ArrayList arr)
        {
            try
            {
                // This pairs with StartAlarm, and IsStopAlarmExecuted pairs with StopAlarm. Both
                // are true only for status 0.
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMD_START_ALARM) != 0)
                    return false;
            }
            catch { return false; }
            return true;
        }

        public override bool IsDelArchiveExecuted(ArrayList arr)
        {
            try
            {
                // This pairs with DeleteArchive. A 0xAA status counts as not executed.
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMD_DEL_ARCHIVE) != 0)
                    return false;
            }
            catch { return false; }
            return true;

        }

        public override bool IsStopAlarmExecuted(ArrayList arr)
        {


            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMD_STOP_ALARM) == 0)
                    return true;
            }
            catch { return false; }

            return false;
        }

        public override object getReadFireCountExecuted(ArrayList arr)
        {
            int low, high;
            try
            {
                // Two BCD bytes come low first, then high, and are combined as
                // high*100+low. For example, 0x02 0x01 gives 102.
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMD_READ_FIRECOUNTER) == 0)
                {
                    byte _byte1 = (byte)arr[0];
                    // Non-decimal nibbles make int.Parse throw, and fewer than two data bytes make
                    // the indexing throw. Both cases return null.
                    low = int.Parse(_byte1.ToString("x2"));
                    high = int.Parse(((byte)arr[1]).ToString("x2"));
                    return high * 100 + low;
                }
            }
            catch { return null; }

            return null;
        }

        public override bool getSetClockExecuted(ArrayList arr)
        {
            try
            {
                // This pairs with SetClock, the next check with SetConstant and the one after with
                // WriteCentralCommand. Each is true only for status 0.
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMD_WRITE_CLOCK) == 0)
                    return true;
            }
            catch { return false; }

            return false;
        }

        public override bool getSetClockConstantExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMD_WRITE_CLOCKCONST) == 0)
                    return true;
            }
            catch { return false; }

            return false;
        }
        public override bool getCentralSettingsExecuted(ArrayList arr)
        {
            try
            {
                if (GetAnswerAndInfoMessage(arr, FS5100Constants.CMDWRCENT) == 0)
                    return true;
            }
            catch { return false; }

            return false;
        }
        public override object getReadEnabledLinesExecuted(ArrayList arr)
        {
            try
            {
                // It returns the first payload byte.
                int I = GetAnswerAndInfoMessage(arr, FS5100Constants.CMDREADDISABLEDLINES);
                // An empty payload with status 0 makes the indexing throw, which the catch turns
                // into null. The same holds in getReadLinesInTestExecuted.
                if (I == 0)
                    return (byte)arr[0];
            }
            catch { return null; }

            return null;
        }

        public override object getReadLinesInTestExecuted(ArrayList arr)
        {
            try
            {
                // It returns the first payload byte.
                int I = GetAnswerAndInfoMessage(arr, FS5100Constants.CMDREADLINESINTEST);
                if (I == 0)
                    return (byte)arr[0];
            }
            catch { return null; }

            return null;
        }
        #endregion
    }
}
