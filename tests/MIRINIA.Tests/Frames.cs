/*
 * Builds panel replies for the protocol tests. Reply lays out the body with a fixed ID of 0x12
 * 0x34, a zero status and a checksum. Hex writes each byte as two uppercase hex characters between
 * 0x02 and 0x04, and Text turns a frame back into that hex string without the two framing bytes.
 */
using System.Collections;
using System.Collections.Generic;

namespace MIRINIA.Tests
{
    /// <summary>
    /// Builds panel reply frames as shared/panel-protocol.md describes them:
    /// 0x02, hex(DEV, ID, CMD, LEN, STATUS, DATA, CRC), 0x04.
    /// </summary>
    internal static class Frames
    {
        public static ArrayList Reply(byte device, int command, params byte[] data)
        {
            // LEN counts the status byte as well as the data, so three data bytes give 00 04.
            List<byte> body = new List<byte> { device, 0x12, 0x34, (byte)(command >> 8), (byte)command,
                (byte)((data.Length + 1) >> 8), (byte)(data.Length + 1), 0x00 };
            body.AddRange(data);
            int crc = 0;
            foreach (byte b in body) crc += b;
            // The checksum is the byte sum mod 65535, sent high byte first.
            crc %= 65535;
            body.Add((byte)(crc >> 8));
            body.Add((byte)crc);
            return Hex(body);
        }

        public static ArrayList Hex(List<byte> body)
        {
            ArrayList frame = new ArrayList { (byte)0x02 };
            foreach (byte b in body)
            {
                frame.Add((byte)"0123456789ABCDEF"[b >> 4]);
                frame.Add((byte)"0123456789ABCDEF"[b & 0xF]);
            }
            frame.Add((byte)0x04);
            return frame;
        }

        public static string Text(byte[] frame)
        {
            return System.Text.Encoding.ASCII.GetString(frame, 1, frame.Length - 2);
        }
    }
}
