/*
 * Checks the FS5100 and FS5200 command builders against hand-built frames. Requests are compared
 * as hex text, and replies made by Frames.Reply are parsed into line, central, clock and
 * fire-count values. Replies with a bad checksum, another command or the other model's device byte
 * must parse to null. The FS5100 builder is also expected to take the panel ID from a reply.
 */
using System;
using System.Collections;
using MIRINIA.FS5100;
using MIRINIA.FS5100Communicator;
using MIRINIA.FS5200;
using MIRINIA.FS5200Communicator;
using MIRINIA.FS5200.TextMessageUtils;
using Xunit;

namespace MIRINIA.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void FS5100FramesAreBuiltAndParsed()
        {
            FS5100CommandBuilder builder = new FS5100CommandBuilder();
            builder.ID = 1234;
            byte[] request = builder.ReadLineCommand(3);
            Assert.Equal(0x02, request[0]);
            Assert.Equal(0x04, request[request.Length - 1]);
            // The text reads 01 device, 1234 ID, 5530 command, 0001 length for the one data byte
            // 03, then the checksum 00D0: 01+12+34+55+30+00+01+03 = 0xD0.
            Assert.Equal("011234553000010300D0", Frames.Text(request));

            // ID is cleared so the assert after the parse can show that the builder picked up 1234
            // from the reply's ID bytes.
            builder.ID = 0;
            // The first data byte 0x82 is expected to give two checks with CheckForRemovedPI off.
            // The later bytes fill the times, the threshold, the logical AND line and the output
            // numbers.
            FS5100LineSettings line = (FS5100LineSettings)builder.getReadLine(
                Frames.Reply(1, 0x5530, 0x82, 10, 20, 30, 40, 50, 4, 0x01, 0x02, 0x03, 0x04), 3);
            Assert.Equal(1234, builder.ID);
            Assert.Equal(3, line.LineNumber);
            Assert.False(line.CheckForRemovedPI);
            Assert.Equal(2, line.NumberOfChecks);
            Assert.Equal(10, line.TimeStage1to2);
            Assert.Equal(50, line.TresholdBrokenLine);
            Assert.Equal(4, line.LogicalAndWithLine);
            Assert.Equal(0x04, line.RelayOutputFire2);

            // The bytes 0x78 and 0x56 are the new ID in BCD, low byte first, giving 5678. The byte
            // 0x83 carries baud 3 with the modem bit 7 set.
            FS5100CentralSettings central = (FS5100CentralSettings)builder.getCentralSettings(
                Frames.Reply(1, 0x5531, 60, 0x78, 0x56, 0x83, 1));
            Assert.Equal(60, central.RecognitionTime);
            Assert.Equal(5678, central.NewIDNumber);
            Assert.Equal(3, central.BaudRate);
            Assert.True(central.ModemEnabled);
            Assert.Equal(1, central.Language);

            // The clock bytes are BCD seconds, minutes, hours, year, month and day, giving
            // 2026-12-14 12:45:30. The last byte 0x23 is expected to yield 3 in clock[1].
            object[] clock = builder.getReadClockExecuted(Frames.Reply(1, 0x5520, 0x30, 0x45, 0x12, 0x26, 0x12, 0x14, 0x23));
            Assert.Equal(new DateTime(2026, 12, 14, 12, 45, 30), (DateTime)clock[0]);
            Assert.Equal(3, (int)clock[1]);

            // Fire count: two BCD bytes, low first.
            Assert.Equal(1234, builder.getReadFireCountExecuted(Frames.Reply(1, 0x5511, 0x34, 0x12)));

            // The modem flag goes out as bit 7 of the baud byte, every time the block is built.
            FS5100Settings settings = FS5100DafaultSettingsGenerator.generateDefaultSettings();
            settings.FS5100CentralSettings.BaudRate = 3;
            settings.FS5100CentralSettings.ModemEnabled = true;
            builder.MIRINIASettings = settings;
            // Hex characters 20 and 21 are body byte 10, the fourth data byte after the device,
            // ID, command and length bytes. Building twice must give the same text and leave
            // BaudRate at 3, so the modem bit is never folded into the stored value.
            string write = Frames.Text(builder.WriteCentralCommand());
            Assert.Equal("83", write.Substring(20, 2));
            Assert.Equal(write, Frames.Text(builder.WriteCentralCommand()));
            Assert.Equal(3, settings.FS5100CentralSettings.BaudRate);
        }

        [Fact]
        public void FS5200FramesAreBuiltAndParsed()
        {
            FS5200CommandBulder builder = new FS5200CommandBulder();
            builder.ID = 1234;
            // Same layout as the FS5100 request, with device 02 and command 5A30; the checksum is
            // 02+12+34+5A+30+00+01+05 = 0xD8.
            Assert.Equal("0212345A3000010500D8", Frames.Text(builder.ReadLineCommand(5)));

            // The FS5200 line block is expected to start with NumberOfChecks, then the
            // CheckForRemovedPI byte, with TimeStage1to2 as the eighth data byte, 200.
            FS5200LineSettings line = (FS5200LineSettings)builder.getReadLine(
                Frames.Reply(2, 0x5A30, 3, 1, 40, 60, 70, 80, 9, 200, 1, 2, 3, 4, 5, 6, 7), 5);
            Assert.Equal(5, line.LineNumber);
            Assert.Equal(3, line.NumberOfChecks);
            Assert.True(line.CheckForRemovedPI);
            Assert.Equal(40, line.Treshold1);
            Assert.Equal(200, line.TimeStage1to2);
            Assert.Equal(4, line.ControlledOutputFire2);
            Assert.Equal(7, line.RelayOutputFire2_3);

            FS5200CentralSettings central = (FS5200CentralSettings)builder.getCentralSettings(
                Frames.Reply(2, 0x5A31, 90, 4, 1, 2));
            Assert.Equal(90, central.RecognitionTime);
            Assert.Equal(4, central.BaudRate);
            Assert.True(central.ModemEnabled);
            Assert.Equal(2, central.Language);

            // The FS5200 clock comes as BCD seconds, minutes and hours, one more byte, then day,
            // month and year. The last two bytes are expected to give -2 in clock[1].
            object[] clock = builder.getReadClockExecuted(Frames.Reply(2, 0x5A20, 0x05, 0x04, 0x03, 0x01, 0x14, 0x12, 0x26, 0x02, 0x20));
            Assert.Equal(new DateTime(2026, 12, 14, 3, 4, 5), (DateTime)clock[0]);
            Assert.Equal(-2, (int)clock[1]);

            // Fire count: two BCD bytes, high first.
            Assert.Equal(1234, builder.getReadFireCountExecuted(Frames.Reply(2, 0x5A11, 0x12, 0x34)));

            // A text message fills the panel's 20 characters; a longer one is cut there.
            Assert.Equal(FS5200TextMessageUtils.getBytesFromString("FLOOR 1 EAST WING ST"),
                FS5200TextMessageUtils.getBytesFromString("FLOOR 1 EAST WING STAIRS"));
        }

        [Fact]
        public void RepliesThatAreNotTheAnswerAreRefused()
        {
            // The checksum of this reply is 0x0261. Overwriting the hex digit just before 0x04
            // turns its last '1' into '0', so the frame no longer checks out and the parse must
            // return null.
            ArrayList reply = Frames.Reply(1, 0x5531, 60, 0x78, 0x56, 0x83, 1);
            reply[reply.Count - 2] = (byte)'0';
            Assert.Null(new FS5100CommandBuilder().getCentralSettings(reply));

            reply = Frames.Reply(2, 0x5A31, 90, 4, 1, 2);
            reply[reply.Count - 2] = (byte)'0';
            Assert.Null(new FS5200CommandBulder().getCentralSettings(reply));

            // A reply that echoes another command, or comes from the other model, is not taken.
            Assert.Null(new FS5100CommandBuilder().getCentralSettings(Frames.Reply(1, 0x5530, 60, 0x78, 0x56, 0x83, 1)));
            // Device byte 1 belongs to the FS5100, so the FS5200 builder refuses it even with its
            // own command 5A31.
            Assert.Null(new FS5200CommandBulder().getCentralSettings(Frames.Reply(1, 0x5A31, 90, 4, 1, 2)));
        }
    }
}
