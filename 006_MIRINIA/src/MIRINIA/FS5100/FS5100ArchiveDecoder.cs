/*
 * Decodes a raw archive dump into a list of archive items, one item per fixed-size record. get
 * cuts the byte list into 12-byte records and passes each one to getFromMessage. getFromMessage
 * reads the low three bits of the first byte to pick one of four decoders, then stamps the result
 * with a timestamp taken from bytes 1 to 5. The decoders share no state: each builds a new item
 * from the single event byte and fills EventName and Description from localized resource strings.
 * Items are returned in the same order as the records in the dump.
 */
using System;
using System.Collections.Generic;


namespace MIRINIA.FS5100
{
    public static class FS5100ArchiveDecoder
    {
        public static List<FSSettings.ArchiveItem> get(List<byte> archiveBytes)
        {
            List<FSSettings.ArchiveItem> resultList = new List<FSSettings.ArchiveItem>();
            // Fewer than 12 bytes cannot hold a record, so null input and short input both return
            // an empty list instead of throwing.
            if (archiveBytes == null || archiveBytes.Count < 12)
            {
                return resultList;
            }
            // The byte count is expected to be a multiple of 12, because GetRange throws
            // ArgumentException when a trailing record is incomplete.
            for(int i=0;i<archiveBytes.Count;i+=12)
            {
                byte[] messageBuffer = archiveBytes.GetRange(i, 12).ToArray();
                resultList.Add(getFromMessage(messageBuffer));
                // Offset 984 is the 83rd record (984 / 12 = 82, counting from zero) and covers
                // bytes 984 to 995. After that record is decoded normally, its last six bytes (990
                // to 995) are decoded again as an extra item, so this record produces two list
                // entries. getFromMessage and getDate read only indexes 0 to 5, so six bytes are
                // enough.
                if (i == 984)
                {
                    byte[] supplementBuffer = archiveBytes.GetRange(990, 6).ToArray();
                    resultList.Add(getFromMessage(supplementBuffer));
                }
            }
            return resultList;
        }
        private static FSSettings.ArchiveItem getFromMessage(byte[] bytes)
        {
            FSSettings.ArchiveItem item = new FSSettings.ArchiveItem();
            // Only the low three bits choose the decoder. Any even value (bit 0 clear) is a line
            // or monitored-output event. The odd values 1, 3 and 5 select a line-test, fault or
            // system event. Value 7 matches no case and keeps the empty item created above.
            // Example: 0xAB & 0x07 = 3, so getFaultMessage decodes it.
            byte messageType = (byte)(bytes[0] & 0x07);
            if ((messageType & 0x01) == 0)
            {
                item = getLineAndIOMessage(bytes[0]);
            }
            else
            {
                switch (messageType)
                {
                    case 0x01:
                        item = getLineInTestMessage(bytes[0]);
                        break;
                    case 0x05:
                        item = getSystemMessage(bytes[0]);
                        break;
                    case 0x03:
                        item = getFaultMessage(bytes[0]);
                        break;
                    default:
                        break;
                }
            }
            if (item != null)
            {
                // Every branch returns a new item, so the date from bytes 1 to 5 is set on each
                // record, including the unmatched type 7.
                item.Date = getDate(bytes);
            }
            return item;
        }
        /// <summary>
        /// Bits 3 to 5 hold the system event code. Only codes 0, 1 and 2 are named, so codes 3 to 7
        /// return an item with no EventName. Example: 0x0D has type 5, and (0x0D &amp; 0x38)
        /// &gt;&gt; 3 = 1.
        /// </summary>
        public static FSSettings.ArchiveItem getSystemMessage(byte b)
        {
            FSSettings.ArchiveItem item = new FSSettings.ArchiveItem();
            byte code = (byte)((b & 0x38) >> 0x03);
             switch (code)
             {
                 case 0:
                     item.EventName = FSSettings.Resources.h1D;
                     break;
                 case 1:
                     item.EventName = FSSettings.Resources.h1E;
                     break;
                 case 2:
                     item.EventName = FSSettings.Resources.h20;
                     break;
             }
           
            return item;
        }
        /// <summary>
        /// Bit 3 decides between entering and leaving the fault, and the high nibble names the
        /// fault. Example: 0xAB has bit 3 set, so it means entering, and its code is 0xA = 10.
        /// Codes 0 to 2, 6, 7, 12 and 13 leave EventName unset.
        /// </summary>
        public static FSSettings.ArchiveItem getFaultMessage(byte b)
        {
            FSSettings.ArchiveItem item = new FSSettings.ArchiveItem();
            bool enterFault = (b & 0x08) > 0;
            if (enterFault)
            {
                item.Description = FSSettings.Resources.EnterFaultCondition;
            }
            else
            {
                item.Description = FSSettings.Resources.ExitFaultCondition;
            }
            byte code = (byte)((b & 0xF0) >> 0x04);
            switch (code)
            {
                case 3:
                    item.EventName = FSSettings.Resources._5100_h03;
                    break;
                case 4:
                    item.EventName = FSSettings.Resources._5100_h04;
                    break;
                case 5:
                    item.EventName = FSSettings.Resources._5100_h05;
                    break;
                case 8:
                    item.EventName = FSSettings.Resources._5100_h08;
                    break;
                case 9:
                    item.EventName = FSSettings.Resources._5100_h09;
                    break;
                case 10:
                    item.EventName = FSSettings.Resources._5100_hA;
                    break;
                case 11:
                    item.EventName = FSSettings.Resources._5100_hB;
                    break;
                case 14:
                    item.EventName = FSSettings.Resources._5100_hE;
                    // Code 14 clears the enter or exit text set above, so this event is reported
                    // by its name alone.
                    item.Description = string.Empty;
                    break;
                case 15:
                    item.EventName = FSSettings.Resources._5100_hF;
                    break;
            }
           
            return item;
        }
        /// <summary>
        /// Bits 4..6 give a zero-based line index shown as 1..8, as in getLineAndIOMessage.
        /// </summary>
        public static FSSettings.ArchiveItem getLineInTestMessage(byte b)
        {
            FSSettings.ArchiveItem item = new FSSettings.ArchiveItem();
            bool enterTest = (b & 0x08) > 0;
            byte line = (byte)(b & 0x70);
            int linenum = (line >> 4) + 1;
            item.EventName = FSSettings.Resources.h0F;
            item.Description = string.Format(FSSettings.Resources.Line, linenum.ToString());
            if (enterTest)
            {
                item.Description += FSSettings.Resources.EnteringTestMode;
            }
            else
            {
                item.Description += FSSettings.Resources.ExitTestMode;
            }
            return item;
        }
        public static FSSettings.ArchiveItem getLineAndIOMessage(byte b)
        {
            FSSettings.ArchiveItem item = new FSSettings.ArchiveItem();
            // Bit 7 clear means a line event and bit 7 set means a monitored output; both use the
            // same number and status fields. This decoder is reached only when bit 0 is clear.
            bool line = (b & 0x80) == 0;
            byte num = (byte)(b & 0x70);//line or io number   0 - 7
            int linenum = (num >> 0x04) + 1;//1--8
            byte status = (byte)((b & 0x0E) >> 0x01);//status
            if (line)
            {
                item.EventName = FSSettings.Resources.h0F;
                item.Description = string.Format(FSSettings.Resources.Line, linenum.ToString());
            }
            else
            {
                item.EventName = FSSettings.Resources.h10;
                item.Description = string.Format(FSSettings.Resources.MonitoredOutput, linenum.ToString());
            }
            // For statuses 1, 3, 4 and 6, lines and outputs get the same appended text. Statuses
            // 0, 2 and 5 use separate wording for outputs. Status 7 appends nothing. Example: 0xA4
            // is an output (bit 7 set) with number (0x20 >> 4) + 1 = 3 and status 0x04 >> 1 = 2,
            // so the output-specific text is appended.
            switch (status)
            {
                case 0:
                    if (line)
                    {
                        item.Description += FSSettings.Resources._5100_00h;
                    }
                    else
                    {
                        item.Description += FSSettings.Resources._5100_00h1IO;
                    }
                    break;
                case 1:
                    if (line)
                    {
                        item.Description += FSSettings.Resources._5100_01h;
                    }
                    else
                    {
                        item.Description += FSSettings.Resources._5100_01h;
                    }
                    break;
                case 2:
                    if (line)
                    {
                        item.Description += FSSettings.Resources._5100_02h;
                    }
                    else
                    {
                        item.Description += FSSettings.Resources._5100_02hIO;
                    }
                    break;
                case 3:
                    if (line)
                    {
                        item.Description += FSSettings.Resources._5100_03h;
                    }
                    else
                    {
                        item.Description += FSSettings.Resources._5100_03h;
                    }
                    break;
                case 4:
                    if (line)
                    {
                        item.Description += FSSettings.Resources._5100_84h;
                    }
                    else
                    {
                        item.Description += FSSettings.Resources._5100_84h;
                    }
                    break;
                case 5:
                    if (line)
                    {
                        item.Description += FSSettings.Resources._5100_85h;
                    }
                    else
                    {
                        item.Description += FSSettings.Resources._5100_85hIO;
                    }
                    break;
                case 6:
                    if (line)
                    {
                        item.Description += FSSettings.Resources._5100_86h;
                    }
                    else
                    {
                        item.Description += FSSettings.Resources._5100_86h;
                    }
                    break;
            }
            return item;
        }
        private static DateTime getDate(byte[] arr)
        {
            // Date fields are binary-coded decimal. Each byte is printed as two hex digits and
            // parsed as a decimal number, so 0x07 becomes 7 and 0x23 becomes 23. A nibble above 9
            // produces a hex letter, and int.Parse then throws FormatException.
            int year = int.Parse(arr[3].ToString("x2"));

            // Two-digit years below 50 are placed in the 2000s and the rest in the 1900s, so 0x07
            // gives 2007 and 0x98 gives 1998.
            if (year == 0 || year < 50)
            {
                year += 2000;
            }
            else
            {
                year += 1900;
            }

            int month = int.Parse(arr[4].ToString("x2"));
            int day = int.Parse(arr[5].ToString("x2"));
            // These records carry no seconds, so the time is only accurate to the minute. Byte 1
            // is the minute and byte 2 the hour; bytes 3 to 5 are year, month and day.
            int second = 0;
            int minute = int.Parse(arr[1].ToString("x2"));
            int hour = int.Parse(arr[2].ToString("x2"));

            // Example: minute byte 0x59, hour byte 0x13 and year byte 0x07 give 13:59:00 in 2007.
            // An impossible field value, such as month 0, makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            DateTime dt = new DateTime(year, month, day, hour, minute, second);
            return dt;
        }    
    }
}
