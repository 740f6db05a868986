using System;
using System.Collections;
using System.Collections.Generic;

namespace MIRINIA
{
    /// <summary>
    /// Base for building command frames for the Central and for checking its replies. Derived
    /// classes build each frame and finish it with PrepareFooter. Replies go through CompactMessage
    /// and ParseFooter before parsing.
    /// </summary>
    public abstract class FSCommandBulider
    {
        #region Fields

        /// <summary>
        /// Holds the ID property value; this class does not read it itself.
        /// </summary>
        private int m_id;
        private AbstractSettings m_miriniaSettings;

        #endregion

        #region Constructor

        public FSCommandBulider()
        {
        }

        #endregion

        #region Properties

        public int ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Settings object for the Central, set by the caller; this class does not read it.
        /// </summary>
        public AbstractSettings MIRINIASettings
        {
            get { return m_miriniaSettings; }
            set { m_miriniaSettings = value; }
        }

        #endregion

        #region Root Commands

        /// <summary>
        /// Stop remote remote control command
        /// Full command is =N001BAJ00000000;
        /// </summary>
        /// <returns>Complete remote stop remote control command</returns>
        public abstract byte[] StopRemoteCommand();

        /// <summary>
        /// Switch the general alarm ON command
        /// Full command is =N001BAP00000000;
        /// </summary>
        /// <returns>Complete start alarm command</returns>
        public abstract byte[] StartAlarm();

        /// <summary>
        /// Switch the general alarm OFF command
        /// Full command is =N001BAQ00000000;
        /// </summary>
        /// <returns>Complete stop alarm command</returns>
        public abstract byte[] StopAlarm();

        /// <summary>
        /// Set the date of the Central, time will be ADVISED after Central reset
        /// </summary>
        /// <param name="date">Date</param>
        /// <returns>Complete set date command</returns>
        public abstract byte[] SetClock(DateTime date);

        /// <summary>
        /// Constant for synchronising the Central date and time
        /// </summary>
        /// <param name="constant">Constant for synchronising the Central date and time</param>
        /// <returns>Complete set constant command</returns>
        public abstract byte[] SetConstant(int constant);

        #endregion

        #region Root Reads

        /// <summary>
        /// Read enabled temperature lines command
        /// Full command is =N001ADJ00000000
        /// </summary>
        /// <returns>Complete read enabled temperature lines command</returns>
        public abstract byte[] ReadEnabledLines();

        /// <summary>
        /// Read lines command in temperature tests
        /// Full command is =N001ADK00000000
        /// </summary>
        /// <returns>Complete read lines command in temperature tests</returns>
        public abstract byte[] ReadLinesInTest();

        /// <summary>
        /// Read fire events count command
        /// Full command is =N001ADL00000000
        /// </summary>
        /// <returns>Complete read fire events count command</returns>
        public abstract byte[] ReadFireCount();

        /// <summary>
        /// Read line settings command
        /// Full command is =N001ADC[2#Line_Number][2#0]00 for old DLC.
        /// and =N001ADC[2#Line_Number][D#0]00 for DLC5100.
        /// </summary>
        /// <param name="lineNumber">The line number to read</param>
        /// <returns>Complete read line settings command</returns>
        public abstract byte[] ReadLineCommand(int lineNumber);
        
        /// <summary>
        /// Read line text message command
        /// Full command is =N001AD?[2#Line_Number][D#0]00;
        /// </summary>
        /// <param name="lineNumber">The line number to read text from</param>
        /// <returns>Complete read line text message command</returns>
        public abstract byte[] ReadTextMessageCommand(int lineNumber);
        
        /// <summary>
        /// Read telephone number setup command
        /// Full command is =N001AD4[2#Telephone_Number][0#00000]00;
        /// </summary>
        /// <param name="telephoneNumber">telephone number to read</param>
        /// <returns>Complete read telephone setup command</returns>
        public abstract byte[] ReadTelephoneCommand(int telephoneNumber);
        
        /// <summary>
        /// Read controlled outputs command
        /// Full command is =N001ADE00000000;
        /// </summary>
        /// <returns>Complete read controlled outputs setup command</returns>
        public abstract byte[] ReadControlledOutputsCommand();
        
        /// <summary>
        /// Read Central settings command
        /// Full command is =N001ADB00000000;
        /// </summary>
        /// <returns>Complete read Central settings command</returns>
        public abstract byte[] ReadCentralSettingsCommand();
        
        /// <summary>
        /// Read add-ons command
        /// Full command is =N001AD*00000000;
        /// </summary>
        /// <returns>Complete read addons command</returns>
        public abstract byte[] ReadAddOns();
        
        /// <summary>
        /// Read Central clock command
        /// Full command is =N001ADA00000000;
        /// </summary>
        /// <returns>Complete read clock command</returns>
        public abstract byte[] ReadClock();
        
        /// <summary>
        /// Read Common command
        /// Full command is =N001AD800000000;
        /// </summary>
        /// <returns>Complete read common command</returns>
        public abstract byte[] CommonCommand();
        
        /// <summary>
        /// Read archive command
        /// Full command is =N001AD?[2#Line_Number][2#0]00;
        /// </summary>
        /// <param name="index">Last reading address, or 0 if no previous call</param>
        /// <param name="addressCount">Number of addresses to read from the last read address</param>
        /// <returns>Complete read archive command</returns>
        public abstract byte[] ReadArchiveCommand(int index, int addressCount);

        /// <summary>
        /// Change the ID number of the DLC
        /// Full command is =N001ADN[4#ID_New]00;
        /// </summary>
        /// <returns>Complete ID change command</returns>
        public abstract byte[] NewIdCommand();

        #endregion

        #region Root Writes

        /// <summary>
        /// allow remote control changes in the DLC
        /// Full command is =N001ABJFF600000;
        /// </summary>
        /// <returns>Complete allow remote control changes command</returns>
        public abstract byte[] WriteRemoteCommand();
        
        /// <summary>
        /// Write Central settings command
        /// Full command is =N001ABBFF600[2#Address_Central][119#0]0;
        /// </summary>
        /// <returns>Complete write central settings command</returns>
        public abstract byte[] WriteCentralCommand();
        
        /// <summary>
        /// Write settings to a specific line command
        /// Full command is =N001ABC[2#Line_Number][2#0]00;
        /// </summary>
        /// <param name="lineNumber">Line number to config</param>
        /// <returns>Complete write line settings command</returns>
        public abstract byte[] WriteLineCommand(int lineNumber);
        
        /// <summary>
        /// Write telephone number to phone number index command
        /// Full command is =N001AB4[2#Telephone_Number][0#00000]00;
        /// </summary>
        /// <param name="telephoneNumber">Telephone number index</param>
        /// <returns>Complete write phone number index command</returns>
        public abstract byte[] WriteTelephoneCommand(int telephoneNumber);
        
        /// <summary>
        /// Delete Central's event archive command
        /// Full command is =N001AB?00000000;
        /// </summary>
        /// <returns>Complete archive delete command</returns>
        public abstract byte[] DeleteArchive();
        
        /// <summary>
        /// Set a specific line to Allow command
        /// Full command is =N001AB1[2#Line_Number]0000;
        /// </summary>
        /// <param name="lineNumber">Line number to set to Allow</param>
        /// <returns>Complete set to allow mode command</returns>
        public abstract byte[] AllowLineCommand(int lineNumber);
        
        /// <summary>
        /// Set a specific line to Deny command
        /// Full command is =N001AB2[2#Line_Number]0000;
        /// </summary>
        /// <param name="lineNumber">Line number to set to Deny</param>
        /// <returns>Complete set to deny mode command</returns>
        public abstract byte[] DenyLineCommand(int lineNumber);
        
        /// <summary>
        /// Set a specific line to null command
        /// Full command is =N001AB3[2#Line_Number]0000;
        /// </summary>
        /// <param name="lineNumber">Line number to set to null</param>
        /// <returns>Complete nullify command</returns>
        public abstract byte[] NullLineCommand(int lineNumber);
        
        /// <summary>
        /// Set a specific controlled output to Allow command
        /// Full command is =N001AB5[2#Controlled_Output]0000;
        /// </summary>
        /// <param name="controlledOutputNumber">Controlled output number to set Allow</param>
        /// <returns>Complete set to allow mode command</returns>
        public abstract byte[] AllowControlledOutputCommand(int controlledOutputNumber);
        
        /// <summary>
        /// Set a specific controlled output to Deny command
        /// Full command is =N001AB6[2#Controlled_Output]0000;
        /// </summary>
        /// <param name="controlledOutputNumber">Controlled output number to set Deny</param>
        /// <returns>Complete set to deny mode command</returns>
        public abstract byte[] DenyControlledOutputCommand(int controlledOutputNumber);

        /// <summary>
        /// Write text message command
        /// Full command is =N001AB[2#Line_Number_To_TextMode][D#0]00;
        /// </summary>
        /// <param name="lineNumber">Line number to write the text message to</param>
        /// <returns>Complete write text message command</returns>
        public abstract byte[] WriteTextMessageCommand(int lineNumber);

        #endregion

        #region ParseResponse

        /// <summary>
        /// Get the read line number
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <param name="line_number">Line number to get</param>
        /// <returns>Line setup object</returns>
        public abstract AbstractLineSettings getReadLine(ArrayList arr, int line_number);
        /// <summary>
        /// Returns the text message of the given line from a reply buffer.
        /// </summary>
        public abstract string getTextMessage(ArrayList arr, int line_number);
        /// <summary>
        /// Returns the telephone entry at the given index from a reply buffer.
        /// </summary>
        public abstract Object[] getTelephone(ArrayList arr, int telephone_number);

        /// <summary>
        /// Check if read Central ID is OK
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Received response if ID is OK</returns>
        public abstract bool getIDNumberExecuted(ArrayList arr);
        
        /// <summary>
        /// Check if write line command is successful
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Received response if write line is OK</returns>
        public abstract bool IsWriteLineExecuted(ArrayList arr);
        
        /// <summary>
        /// Check if nullify line command is successful
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Received response if line nullify OK</returns>
        public abstract bool IsNullLineExecuted(ArrayList arr);
        
        /// <summary>
        /// Check if allow line command is successful
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Received response if allow line OK</returns>
        public abstract bool IsAllowLineExecuted(ArrayList arr);
        
        /// <summary>
        /// Check if deny line command is successful
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Received response if deny line OK</returns>
        public abstract bool IsDenyLineExecuted(ArrayList arr);

        /// <summary>
        /// Check if ID change command is successful
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Received response if ID change OK</returns>
        public abstract bool getNewIDNumberExecuted(ArrayList arr);

        /// <summary>
        /// Check if deny output command is successful
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Received response if deny output OK</returns>
        public abstract bool IsDenyControlledOutputExecuted(ArrayList arr);
        
        /// <summary>
        /// Check if allow output OK response received
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Received response if allow output OK</returns>
        public abstract bool IsAllowControlledOutputExecuted(ArrayList arr);
        /// <summary>
        /// Checks a reply buffer for a successful ID change.
        /// </summary>
        public abstract bool IsNewIDExecuted(ArrayList arr);

        /// <summary>
        /// Get controlled output state
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Controlled output state, null if not read output command</returns>
        public abstract Object getControlledOutputExecuted(ArrayList arr);

        /// <summary>
        /// Get the Central clock value
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Central clock</returns>
        public abstract Object[] getReadClockExecuted(ArrayList arr);
        
        /// <summary>
        /// Check if Central Start Alarm was successful
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Start Alarm response</returns>
        public abstract bool IsStartAlarmExecuted(ArrayList arr);

        /// <summary>
        /// Check if Central Stop Alarm was successful
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Stop Alarm response</returns>
        public abstract bool IsStopAlarmExecuted(ArrayList arr);
        
        /// <summary>
        /// Get the fire events count
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Fire events count</returns>
        public abstract Object getReadFireCountExecuted(ArrayList arr);
        /// <summary>
        /// Checks a reply buffer for a successful set-clock command.
        /// </summary>
        public abstract bool getSetClockExecuted(ArrayList arr);
        /// <summary>
        /// Checks a reply buffer for a successful set-constant command.
        /// </summary>
        public abstract bool getSetClockConstantExecuted(ArrayList arr);
        /// <summary>
        /// Checks a reply buffer for a successful write of the Central settings.
        /// </summary>
        public abstract bool getCentralSettingsExecuted(ArrayList arr);
        /// <summary>
        /// Checks a reply buffer for a successful telephone write.
        /// </summary>
        public abstract bool IsWriteTelephoneExecuted(ArrayList arr);
        
        /// <summary>
        /// Get the status of enabled temperture lines
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Array of enabled temperature lines</returns>
        public abstract Object getReadEnabledLinesExecuted(ArrayList arr);
        
        /// <summary>
        /// Check which lines in Central are in test
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Lines being tested</returns>
        public abstract Object getReadLinesInTestExecuted(ArrayList arr);
        
        /// <summary>
        /// Get attached add-ons to the central
        /// </summary>
        /// <param name="arr">Buffer command array</param>
        /// <returns>Attached add-ons to the central</returns>
        public abstract Int32[] getAddOnsExecuted(ArrayList arr);
        /// <summary>
        /// Parses the Central settings from a reply buffer.
        /// </summary>
        public abstract AbstractCentralSettings getCentralSettings(ArrayList arr);
        /// <summary>
        /// Checks a reply buffer for a successful text message write.
        /// </summary>
        public abstract bool IsWriteTextExecuted(ArrayList arr);
        /// <summary>
        /// Checks a reply buffer for a successful archive delete.
        /// </summary>
        public abstract bool IsDelArchiveExecuted(ArrayList arr);
        /// <summary>
        /// Returns the archive bytes carried in a reply buffer.
        /// </summary>
        public abstract List<byte> getReadArchive(ArrayList arr);

        #endregion

        #region COM Commands

        /// <summary>
        /// Order matters here. The checksum is summed over the frame as it stands before the 0x04
        /// end byte is added. Only after that is the frame expanded into hex characters.
        /// </summary>
        protected void PrepareFooter(ArrayList arr)
        {
            CalcCRC(arr, false);
            arr.Add((byte)0x04);
            ExtendMessage(arr);
        }

        /// <summary>
        /// Expects a reply already reduced by CompactMessage, so the last two bytes are the
        /// checksum. On success those two bytes are removed. On mismatch it throws.
        /// </summary>
        protected void ParseFooter(ArrayList arr)
        {
            CalcCRC(arr, true);
        }

        /// <summary>
        /// Turns a received frame into raw bytes in place. Everything up to and including the first
        /// 0x02 is dropped. Everything from the first 0x04 after it onward is dropped. Then each
        /// pair of ASCII hex characters is merged into one byte. Returns false on an empty list or
        /// when either marker is missing. Throws on any character outside '0'-'9' and 'A'-'F'.
        /// </summary>
        protected bool CompactMessage(ArrayList toCompact)
        {
            if (toCompact.Count < 1)
            {
                return false;
            }
            int stx;
            int etx;

            if ((stx = toCompact.IndexOf((byte)0x02)) < 0)
            {
                return false;
            }
            if ((etx = toCompact.IndexOf((byte)0x04, stx)) < 0)
            {
                return false;
            }

            // Removing the front shifts every index, so the 0x04 position found above is stale and
            // is looked up again.
            toCompact.RemoveRange(0, stx + 1);

            etx = toCompact.IndexOf((byte)0x04);

            toCompact.RemoveRange(etx, toCompact.Count - etx);

            // Each pass merges element i and element i+1 into element i, then removes i+1. The
            // count shrinks by one each time, so i lands on the next unmerged pair. For example,
            // "3F" becomes 0x3F.
            for (int i = 0; i <= toCompact.Count - 1; i++)
            {
                // Only uppercase hex is accepted. '0'-'9' map to 0-9 by subtracting 0x30.
                if ((byte)toCompact[i] >= 0x0030 & (byte)toCompact[i] <= 0x0039)
                {
                    toCompact[i] = (byte)(((byte)toCompact[i] - 0x0030) << 4);
                }
                else if ((byte)toCompact[i] >= 0x0041 & (byte)toCompact[i] <= 0x0046)
                {
                    // Subtracting 0x37 maps 'A' (0x41) through 'F' (0x46) to 10-15.
                    toCompact[i] = (byte)(((byte)toCompact[i] - 0x0037) << 4);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Bytes not coded correctly");
                }

                if ((byte)toCompact[i + 1] >= 0x0030 & (byte)toCompact[i + 1] <= 0x0039)
                {
                    toCompact[i] = (byte)((byte)toCompact[i] + (byte)toCompact[i + 1] - 0x0030);
                }
                else if ((byte)toCompact[i + 1] >= 0x0041 & (byte)toCompact[i + 1] <= 0x0046)
                {
                    toCompact[i] = (byte)((byte)toCompact[i] + (byte)toCompact[i + 1] - 0x0037);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Bytes not coded correctly");
                }

                toCompact.RemoveAt(i + 1);
            }
            return true;
        }

        /// <summary>
        /// Encodes a device number as two BCD bytes, high byte first. For example, 1234 becomes
        /// "1234", then 0x1234, then bytes 0x12, 0x34. Numbers below 1000 are zero-padded, so 7
        /// gives 0x00, 0x07.
        /// </summary>
        protected byte[] getIDBytes(int deviceNumber)
        {
            string numberString = deviceNumber.ToString("0000");

            char[] chars = numberString.ToCharArray();
            deviceNumber = 0;

            // Each decimal digit takes one nibble. The shift after the last digit goes one nibble
            // too far and is undone below.
            foreach (char c in chars)
            {
                deviceNumber += (byte)c - 0x30;
                deviceNumber <<= 4;
            }
            deviceNumber >>= 4;

            ArrayList bOut = new ArrayList();
            // Only the low 16 bits are kept. A five-digit number such as 12345 builds 0x12345 and
            // yields 0x23, 0x45.
            bOut.Add((byte)(deviceNumber >> 8));
            bOut.Add((byte)(deviceNumber & 0xFF));
            return (byte[])bOut.ToArray(typeof(byte));
        }

        /// <summary>
        /// Same BCD encoding as getIDBytes, but low byte first. For example, 1234 gives 0x34, 0x12.
        /// </summary>
        protected byte[] getID5100Bytes(int deviceNumber)
        {
            string numberString = deviceNumber.ToString("0000");

            char[] chars = numberString.ToCharArray();
            deviceNumber = 0;

            foreach (char c in chars)
            {
                deviceNumber += (byte)c - 0x30;
                deviceNumber <<= 4;
            }
            deviceNumber >>= 4;

            ArrayList bOut = new ArrayList();
            bOut.Add((byte)(deviceNumber & 0xFF));
            bOut.Add((byte)(deviceNumber >> 8));
            return (byte[])bOut.ToArray(typeof(byte));
        }

        /// <summary>
        /// With compare false, this appends a two-byte sum, high byte first. With compare true, it
        /// checks the last two bytes against the sum and strips them. A mismatch throws.
        /// </summary>
        private void CalcCRC(ArrayList arr, bool compare)
        {
            int crc = 0;

            foreach (byte b in arr)
            {
                crc += b;
            }

            if (compare)
            {
                // The received checksum is read big-endian from the last two bytes.
                int comparedCRC = (byte)arr[arr.Count - 2] << 8;
                comparedCRC += (byte)arr[arr.Count - 1];

                // The two checksum bytes were counted in the loop above. Taking them off leaves
                // the sum of all bytes before them.
                crc -= (byte)arr[arr.Count - 1];
                crc -= (byte)arr[arr.Count - 2];
                crc %= 65535;

                if (crc != comparedCRC)
                {
                    throw new Exception("CRC Failed!!");
                }
                else
                {
                    // The checksum bytes are removed only when the comparison passes. On failure
                    // the list is left unchanged.
                    arr.RemoveRange(arr.Count - 2, 2);
                }
            }
            else
            {
                // The sum of every byte has 2 taken off before it is reduced mod 65535. For the
                // bytes 0x02, 0x10, 0x20 the sum is 0x32, minus 2 gives 0x30, and 0x00 then 0x30
                // are appended.
                crc -= 2;
                crc %= 65535;
                arr.Add((byte)(crc >> 8));
                arr.Add((byte)(crc & 0xFF));
            }
        }

        /// <summary>
        /// Each byte from index 1 up to the second-to-last is split into two CODEC characters, high
        /// nibble first. Index 0 and the final byte are left as they are.
        /// </summary>
        private void ExtendMessage(ArrayList toExtend)
        {
            // The bound is re-read as the list grows. Stepping by 2 skips the character just
            // inserted, so each original byte is expanded exactly once. The last byte (0x04 when
            // called from PrepareFooter) is never expanded.
            for (int i = 1; i <= toExtend.Count - 2; i += 2)
            {
                byte a, b;
                a = Constants.FSconstants.CODEC[(byte)toExtend[i] >> 4];
                b = Constants.FSconstants.CODEC[(byte)toExtend[i] & 0xF];
                toExtend[i] = a;
                toExtend.Insert(i + 1, b);
            }
        }

        #endregion
    }
}
