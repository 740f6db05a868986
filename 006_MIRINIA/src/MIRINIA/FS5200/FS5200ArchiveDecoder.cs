/*
 * Decodes a raw archive dump into archive items, using fixed 10-byte records. get cuts the bytes
 * into records, and getFromMessage turns each record into one item. Bytes 2 to 7 give the
 * timestamp and byte 0 is the event code that picks the event name. For many codes, byte 1 is
 * passed to a helper that builds the description. The helpers are independent: each reads either
 * bit 7 as an enter-or-exit flag or bits 5 to 7 as a status, plus, where present, a line index in
 * bits 0 to 4 or an output index in bit 0.
 */
using System;
using System.Collections.Generic;


namespace MIRINIA.FS5200
{
    public static class FS5200ArchiveDecoder
    {
        public static List<FSSettings.ArchiveItem> get(List<byte> archiveBytes)
        {
            List<FSSettings.ArchiveItem> resultList = new List<FSSettings.ArchiveItem>();
            // Only null is checked here. An empty list loops zero times and returns an empty
            // result. The byte count is expected to be a multiple of 10, because GetRange throws
            // ArgumentException when a trailing record is incomplete.
            if (archiveBytes == null)
            {
                return resultList;
            }
            for(int i=0;i<archiveBytes.Count;i+=10)
            {
                byte[] messageBuffer = archiveBytes.GetRange(i, 10).ToArray();
                resultList.Add(getFromMessage(messageBuffer));
            }
            return resultList;
        }
        private static FSSettings.ArchiveItem getFromMessage(byte[] bytes)
        {
            FSSettings.ArchiveItem item = new FSSettings.ArchiveItem();
            // The date is set before the event switch, so an unrecognized code (for example 0x02,
            // 0x0D or anything above 0x23) still gives an item with a timestamp but no EventName
            // or Description.
            item.Date = getDate(bytes);
            // Codes 0x08 to 0x0C and 0x11 to 0x1A all describe entering or leaving a fault, based
            // on bit 7 of byte 1. Codes 0x01, 0x04 to 0x07 and 0x1B to 0x20 set only the name.
            switch (bytes[0])
            {
                case 0x01:
                    item.EventName = FSSettings.Resources.h01;
                    break;
                case 0x04:
                    item.EventName = FSSettings.Resources.h04;
                    break;
                case 0x05:
                    item.EventName = FSSettings.Resources.h05;
                    break;
                case 0x06:
                    item.EventName = FSSettings.Resources.h06;
                    break;
                case 0x07:
                    item.EventName = FSSettings.Resources.h07;
                    break;
                case 0x08:
                    item.EventName = FSSettings.Resources.h08;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x09:
                    item.EventName = FSSettings.Resources.h09;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x0A:
                    item.EventName = FSSettings.Resources.h0A;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x0B:
                    item.EventName = FSSettings.Resources.h0B;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x0C:
                    item.EventName = FSSettings.Resources.h0C;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x0F://事件  电路线   
                    item.EventName = FSSettings.Resources.h0F;
                    item.Description = getEventInLineString(bytes[1]);
                    break;
                case 0x10://事件  监视输出
                    item.EventName = FSSettings.Resources.h10;  
                    item.Description = getEventInOutputString(bytes[1]);
                    break;
                case 0x11:
                    item.EventName = FSSettings.Resources.h11;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x12:
                    item.EventName = FSSettings.Resources.h12;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x13:
                    item.EventName = FSSettings.Resources.h13;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x14:
                    item.EventName = FSSettings.Resources.h14;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x15:
                    item.EventName = FSSettings.Resources.h15;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x16:
                    item.EventName = FSSettings.Resources.h16;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x17:
                    item.EventName = FSSettings.Resources.h17;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x18:
                    item.EventName = FSSettings.Resources.h18;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x19:
                    item.EventName = FSSettings.Resources.h19;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x1A:
                    item.EventName = FSSettings.Resources.h1A;
                    item.Description = getFaultConditionStateString(bytes[1]);
                    break;
                case 0x1B:
                    item.EventName = FSSettings.Resources.h1B;
                    break;
                case 0x1C:
                    item.EventName = FSSettings.Resources.h1C;
                    break;
                case 0x1D:
                    item.EventName = FSSettings.Resources.h1D;
                    break;
                case 0x1E:
                    item.EventName = FSSettings.Resources.h1E;
                    break;
                case 0x1F:
                    item.EventName = FSSettings.Resources.h1F;
                    break;
                case 0x20:
                    item.EventName = FSSettings.Resources.h20;
                    break;
                case 0x21:
                    item.EventName = FSSettings.Resources.h21;
                    item.Description = getLineInTestString(bytes[1]);
                    break;
                case 0x22:
                    item.EventName = FSSettings.Resources.h22;
                    item.Description = getLineDisabledString(bytes[1]);
                    break;
                case 0x23:
                    item.EventName = FSSettings.Resources.h23;
                    item.Description = getMonitoredOutputString(bytes[1]);
                    break;
            }
           
            return item;
        }
        /// <summary>
        /// Only bit 0 selects the output, so the label is always output 1 or 2. Bit 7 set means
        /// leaving the disabled state; since b &amp; 0x80 is either 0 or 128, the test &gt; 1 is
        /// true exactly when bit 7 is set. Example: 0x81 gives output 2, leaving disabling.
        /// </summary>
        private static string getMonitoredOutputString(byte b)
        {
            string str = string.Empty;
            byte output = (byte)((b & 0x01));
            int outputNum = output+1;
            str += string.Format(FSSettings.Resources.MonitoredOutput, outputNum.ToString());
            if ((b & 0x80) > 1)
            {
                str += FSSettings.Resources.ExitDisabling;
            }
            else
            {
                str += FSSettings.Resources.EnteringDisabling;
            }

            return str;
        }
        private static string getLineDisabledString(byte b)
        {
            string str = string.Empty;
            byte line = (byte)((b & 0x1F));
            int linenum=line+1;
            str += string.Format(FSSettings.Resources.Line, linenum.ToString());
            if ((b & 0x80) > 1)
            {
                str += FSSettings.Resources.ExitDisabling;
            }
            else
            {
                str += FSSettings.Resources.EnteringDisabling;
            }

            return str;
        }
        /// <summary>
        /// Uses the same layout as getLineDisabledString, but the suffix reports leaving test mode
        /// when bit 7 is set and entering it otherwise. Bits 5 and 6 are ignored.
        /// </summary>
        private static string getLineInTestString(byte b)
        {
            string str = string.Empty;
            byte line = (byte)((b & 0x1F));
            int linenum = line + 1;
            str += string.Format(FSSettings.Resources.Line, linenum.ToString());
            if ((b & 0x80) > 1)
            {
                str += FSSettings.Resources.ExitTestMode;
            }
            else
            {
                str += FSSettings.Resources.EnteringTestMode;
            }

            return str;
        }
        /// <summary>
        /// Bit 0 selects output 1 or 2, and bits 5 to 7 hold the status. Only statuses 0, 5 and 6
        /// add text; any other status leaves just the output label. Example: 0xC1 has status 0xC0
        /// &gt;&gt; 5 = 6 and output 2, so the short-circuit-or-overloading text is appended.
        /// </summary>
        private static string getEventInOutputString(byte b)
        {
            string str = string.Empty;
            byte output = (byte)((b & 0x01));
            int outputNum = output + 1;
            str += string.Format(FSSettings.Resources.MonitoredOutput, outputNum.ToString());
            byte status = (byte)((b & 0xE0) >> 0x05);
            switch (status)
            {
                case 0:
                    str += FSSettings.Resources.ExitFaultCondition;
                    break;
                case 5:
                    str += FSSettings.Resources.EnteringInterruption;
                    break;
                case 6:
                    str += FSSettings.Resources.EnteringShortCircuitOrOverloading;
                    break;
            }
            
            return str;
        }
        /// <summary>
        /// Looks only at bit 7: set means leaving the fault and clear means entering it. All other
        /// bits are ignored.
        /// </summary>
        private static string getFaultConditionStateString(byte b)
        {
            if ((b & 0x80) > 1)
            {
                return FSSettings.Resources.ExitFaultCondition;
            }
            return FSSettings.Resources.EnterFaultCondition;
        }
        private static string getEventInLineString(byte b)
        {
            string str = string.Empty;
            byte line = (byte)((b & 0x1F));
            int linenum=line+1;
            str += string.Format(FSSettings.Resources.Line, linenum.ToString());
            byte status = (byte)((b & 0xE0) >> 0x05);
            switch (status)
            {
                case 0:
                    str += FSSettings.Resources.ExitFromFaultCondition;
                    break;
                case 1:
                    str += FSSettings.Resources.EnteringFireСondition1;
                    break;
                case 2:
                    str += FSSettings.Resources.EnteringFireСondition2;
                    break;
                case 3:
                    str += FSSettings.Resources.EnteringPrefireСondition;
                    break;
                case 4:
                    str += FSSettings.Resources.EnteringRemovedFireDetector;
                    break;
                case 5:  
                    str += FSSettings.Resources.EnteringInterruption;
                    break;
                case 6:
                    str += FSSettings.Resources.EnteringShortCircuitOrOverloading;
                    break;
                case 7:
                    str += FSSettings.Resources.ExitFromFaultCondition;
                    break;
            }
            
            return str;
        }
        /// <summary>
        /// Fields are binary-coded decimal read through a two-hex-digit string, so a byte with a
        /// nibble above 9 makes int.Parse throw FormatException. Bytes 2 to 7 hold year, month,
        /// day, second, minute and hour in that order, and the seconds are kept.
        /// </summary>
        private static DateTime getDate(byte[] arr)
        {
            int year = int.Parse(arr[2].ToString("x2"));

            // Years below 50 map to the 2000s and the rest to the 1900s, so 0x49 gives 2049 and
            // 0x50 gives 1950.
            if (year == 0 || year < 50)
            {
                year += 2000;
            }
            else
            {
                year += 1900;
            }
            int month = int.Parse(arr[3].ToString("x2"));
            int day = int.Parse(arr[4].ToString("x2"));
            int second  = int.Parse(arr[5].ToString("x2"));
            int minute = int.Parse(arr[6].ToString("x2"));
            int hour = int.Parse(arr[7].ToString("x2"));

            // An impossible field value, such as month byte 0x13 parsed as 13, makes the DateTime
            // constructor throw ArgumentOutOfRangeException.
            DateTime dt = new DateTime(year, month, day, hour, minute, second);
            return dt;
        }    
    }
}
