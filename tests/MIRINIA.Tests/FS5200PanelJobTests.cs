/*
 * Drives the FS5200 communicator and the FS5200Panel form against a PanelStandIn that logs every
 * frame it receives, and checks what comes back. FS5200PanelJobTests builds a communicator link
 * sized for the School station and replays each menu job as a sequence of communicator calls. It
 * then takes the resulting event args off the link in the order the panel's handlers would see
 * them. FS5200PanelTests hosts a real panel in a form and clicks its tool strip items by field
 * name, pumping the message loop until the UI state changes. Both classes confirm writes by
 * waiting for exact log lines from PanelStandIn, in addition to the status events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cysatro.SerialPortSettings;
using MIRINIA.Commands;
using MIRINIA.FS5100Communicator;
using MIRINIA.FS5200;
using MIRINIA.FS5200Communicator;
using Xunit;

namespace MIRINIA.Tests
{
    /// <summary>
    /// The jobs of the FS5200 panel, run as FS5200Panel runs them: its FS5100Comm joined with an
    /// FS5200CommandBulder, talking to the stand-in. Each test asserts what the panel's handlers
    /// receive. School (8 lines, 1 output, 2 relays) is add-on byte 0x18, Hospital (24, 2, 10) 0x13.
    /// </summary>
    public class FS5200PanelJobTests
    {
        /// <summary>
        /// Add-on byte reported by PanelStandIn for the School station, whose counts SchoolLink
        /// copies into the link.
        /// </summary>
        private const int School = 0x18;
        /// <summary>
        /// Station ID given to PanelStandIn; no test here depends on its value.
        /// </summary>
        private const int Id = 2468;

        /// <summary>
        /// Pins the numeric agreement between the three code enums the communicator reports and the
        /// FS5200Command names the panel switches on.
        /// </summary>
        [Fact]
        public void EveryReportedCodeHasItsFS5200CommandName()
        {
            // Keyed by Enum so values of all three code enums fit in one map; a code listed twice
            // would throw while the initializer runs.
            var names = new Dictionary<Enum, FS5200Command>
            {
                { FS5200CCommandCodes.COMMAND, FS5200Command.WRITE_COMMON_COMMAND },
                { FS5200CCommandCodes.SET_ID, FS5200Command.READ_ID_NUMBER },
                { FS5200CCommandCodes.STOP_REMOTE_CONTROL, FS5200Command.WRITE_DEFAULT_SETTINGS },
                { FS5200ReadCommandCodes.READ_ADDONS, FS5200Command.READ_ADDONS },
                { FS5200ReadCommandCodes.READARCHIVE, FS5200Command.READ_ARCHIVE },
                { FS5200ReadCommandCodes.READ_FIRE_COUNT, FS5200Command.READ_FIRE_COUNT },
                { FS5200ReadCommandCodes.READ_CLOCK, FS5200Command.READ_CLOCK },
                { FS5200ReadCommandCodes.READ_LINE, FS5200Command.READ_LINE },
                { FS5200ReadCommandCodes.READ_CENTRAL_SETTINGS, FS5200Command.READ_CENTRAL_SETTINGS },
                { FS5200ReadCommandCodes.READ_LINES_IN_TEST, FS5200Command.READ_TESTLINES },
                { FS5200ReadCommandCodes.READ_DISABLED_LINES, FS5200Command.READ_DISABLED_LINES },
                { FS5200ReadCommandCodes.READ_CONTROLLED_OUTPUTS, FS5200Command.READ_ALL_CO },
                { FS5200ReadCommandCodes.READ_TEXT, FS5200Command.READ_TEXT },
                { FS5200ReadCommandCodes.READ_TELEPHONE, FS5200Command.READ_TEL },
                { FS5200WriteCommandCodes.NULL_LINE, FS5200Command.NULL_LINE },
                { FS5200WriteCommandCodes.STOP_ALARM_COMMAND, FS5200Command.STOP_ALARM },
                { FS5200WriteCommandCodes.START_ALARM_COMMAND, FS5200Command.START_ALARM },
                { FS5200WriteCommandCodes.ALLOW_LINE, FS5200Command.ALLOW_LINE },
                { FS5200WriteCommandCodes.DENY_LINE, FS5200Command.DENY_LINE },
                { FS5200WriteCommandCodes.ALLOW_CONTROLLED_OUTPUT, FS5200Command.ALLOW_OUTPUT },
                { FS5200WriteCommandCodes.DENY_CONTROLLED_OUTPUT, FS5200Command.DENY_OUTPUT },
                { FS5200WriteCommandCodes.WRITE_LINE, FS5200Command.SEND_LINE },
                { FS5200WriteCommandCodes.CENTRAL_SETTINGS, FS5200Command.SEND_CENTRAL_SETTINGS },
                { FS5200WriteCommandCodes.WRITE_TEXT, FS5200Command.SEND_TEXT_MESSAGE },
                { FS5200WriteCommandCodes.DELETEARCHIVE, FS5200Command.DELETE_ARCHIVE },
                { FS5200WriteCommandCodes.WRITE_CLOCK, FS5200Command.WRITE_CLOCK },
                { FS5200WriteCommandCodes.SET_CONSTANT, FS5200Command.WRITE_CLOCK_CONST },
                { FS5200WriteCommandCodes.WRITE_TELEPHONE, FS5200Command.SEND_TEL },
            };
            // Total count of reported codes; comparing it to the map size fails when an enum gains
            // a member that has no entry here.
            int reported = Enum.GetValues(typeof(FS5200CCommandCodes)).Length + Enum.GetValues(typeof(FS5200ReadCommandCodes)).Length
                + Enum.GetValues(typeof(FS5200WriteCommandCodes)).Length;
            // Each pair must match numerically. For example, STOP_REMOTE_CONTROL has to equal
            // WRITE_DEFAULT_SETTINGS, which is why the next test reads the stop status under that
            // name.
            Assert.Equal(reported, names.Count);
            foreach (var pair in names)
                Assert.True(Convert.ToInt32(pair.Key) == (int)pair.Value, pair.Key + " is not " + pair.Value);
        }

        /// <summary>
        /// Remote control round trip: the changed event and the isInRemoteControl flag must agree,
        /// and the unit's log must show both the start and the end.
        /// </summary>
        [Fact]
        public void RemoteControlGoesOnAndOff()
        {
            using (var panel = new PanelStandIn("FS5200", Id, addons: School))
            using (var link = SchoolLink(panel))
            {
                // Subscribed before the start call so the first change event cannot be raised
                // before a handler exists.
                link.Comm.OnRemoteControlChanged += (s, a) => link.Add(a);
                link.Comm.StartRemoteSettings();
                Assert.True(link.Take<FS5100Comm.RemoteControlChangedEventArgs>().InRemoteControl);
                Assert.True(link.Comm.isInRemoteControl);
                // The flag alone is set on the client side, so the log line proves the start frame
                // actually reached the unit.
                WaitForLog(panel, "5A08 REMOTE START");

                link.Comm.StopRemoteControl();
                Assert.False(link.Take<FS5100Comm.RemoteControlChangedEventArgs>().InRemoteControl);
                // Stopping reports its status under WRITE_DEFAULT_SETTINGS, the name the first
                // test maps to STOP_REMOTE_CONTROL.
                Assert.Equal(CommandStatus.Executed, link.Status((int)FS5200Command.WRITE_DEFAULT_SETTINGS));
                Assert.False(link.Comm.isInRemoteControl);
                WaitForLog(panel, "5AFF REMOTE END");
            }
        }

        /// <summary>readCentralSettingsToolStripMenuItem_Click queues five reads at once.</summary>
        [Fact]
        public void ReadCentralSettingsFillsCentralOutputsTelephonesClockAndCounter()
        {
            // Each test creates its own PanelStandIn and link inside using blocks, so the port and
            // the unit are released even when an assert throws.
            using (var panel = new PanelStandIn("FS5200", Id, addons: School))
            using (var link = SchoolLink(panel))
            {
                FS5100Comm comm = link.Comm;
                // The five reads are queued back to back without waiting, as the menu handler
                // does, so every answer must still come back to its own event type.
                comm.ReadCentralSettings();
                comm.ReadAllControlledOutputs();
                comm.ReadAllTelephones();
                comm.ReadClock();
                comm.ReadFireCount();

                var central = (FS5200CentralSettings)link.Take<FS5100Comm.CentralEventArgs>().CentralData;
                // Expected default central values from PanelStandIn, compared as one array so a
                // failure shows all four fields together.
                Assert.Equal(new object[] { 80, 3, false, (byte)1 }, new object[] { central.RecognitionTime, central.BaudRate, central.ModemEnabled, central.Language });
                Assert.Equal(0, link.Take<FS5100Comm.ControlledOutputsEventArgs>().ControlledOutputData);
                // The four telephone events are taken and sorted before comparing, so only the set
                // of slots 1 to 4 is checked, not their arrival order.
                Assert.Equal(new[] { 1, 2, 3, 4 }, Enumerable.Range(0, 4).Select(i => link.Take<FS5100Comm.TelephoneEventArgs>().TelephoneNumber).OrderBy(n => n));
                // A default time constant of 0 is expected here;
                // TheClockAndItsEncodedConstantReadBack covers non-zero values.
                Assert.Equal(0, link.Take<FS5100Comm.DateTimeEventArgs>().TimeConstant);
                Assert.Equal(3, link.Take<FS5100Comm.CounterEventArgs>().Counter);
            }
        }

        /// <summary>
        /// Write all lines (and the all-texts write it ends with), then read all lines as
        /// readAllLinesToolStripMenuItem_Click does: every line and text comes back under its
        /// number, the two masks once each.
        /// </summary>
        [Fact]
        public void AllLinesAndTextsAreWrittenAndReadBack()
        {
            using (var panel = new PanelStandIn("FS5200", Id, addons: School))
            using (var link = SchoolLink(panel))
            {
                FS5100Comm comm = link.Comm;
                // Edits the link's own line settings array, which WriteAllLines sends; the cast
                // assumes the FS5200 settings hold FS5200LineSettings.
                var lines = (FS5200LineSettings[])link.Settings.AllLineSettings;
                for (int i = 0; i < 8; i++)
                {
                    // Each line gets distinct values (threshold 20+i, relay i mod 4, so 0 to 3) so
                    // that a line read back under the wrong number fails the compare.
                    lines[i].Treshold1 = 20 + i;
                    lines[i].RelayOutputFire1_1 = (byte)(i % 4);
                    // Even lines get Latin text and odd ones Cyrillic with a symbol, so the text
                    // round trip covers non-ASCII characters as well.
                    lines[i].TextMessage = i % 2 == 0 ? "ZONE " + (i + 1) : "ЗОНА-" + (i + 1) + " #";
                }
                comm.WriteAllLines();
                comm.WriteAllTextMessage();
                // The SEND_LINE statuses must carry Num 1 through 8 in this order, and the text
                // statuses must then do the same.
                for (int i = 1; i <= 8; i++)
                    Assert.Equal(i, link.Take<FS5100Comm.CommandStatusEventArgs>(a => a.Command == (int)FS5200Command.SEND_LINE).Num);
                for (int i = 1; i <= 8; i++)
                    Assert.Equal(i, link.Take<FS5100Comm.CommandStatusEventArgs>(a => a.Command == (int)FS5200Command.SEND_TEXT_MESSAGE).Num);

                comm.ReadAllLine();
                comm.ReadLinesInTest();
                comm.ReadDisabledLines();
                comm.ReadAllTextMessage();
                for (int i = 0; i < 8; i++)
                {
                    var line = (FS5200LineSettings)link.Take<FS5100Comm.LineEventArgs>().LineData;
                    Assert.Equal(new[] { i + 1, 20 + i, i % 4 }, new[] { line.LineNumber, line.Treshold1, line.RelayOutputFire1_1 });
                }
                for (int i = 0; i < 8; i++)
                {
                    var text = link.Take<FS5100Comm.StringEventArgs>();
                    // Texts are compared with the written values, so any encoding or trimming
                    // difference in the round trip shows up here.
                    Assert.Equal(lines[i].TextMessage, text.Message);
                    Assert.Equal(i + 1, text.LineNumber);
                }
                // Each mask read returns 4 bytes, one bit per line, although School has only 8
                // lines.
                Assert.Equal(4, link.Take<FS5100Comm.ByteEventArgs>(a => a.Command == (int)FS5200Command.READ_TESTLINES).Bytes.Length);
                Assert.Equal(4, link.Take<FS5100Comm.ByteEventArgs>(a => a.Command == (int)FS5200Command.READ_DISABLED_LINES).Bytes.Length);
                // No further byte events may remain, which proves each mask was read exactly once.
                Assert.Empty(link.TakeAll<FS5100Comm.ByteEventArgs>(a => true));
            }
        }

        /// <summary>
        /// sendLineToolStripMenuItem_Click writes a line and then its text, readLine... reads
        /// both back: the text comes with the line's number. Two lines, one after the other.
        /// </summary>
        [Fact]
        public void OneLineWithItsTextIsWrittenAndReadBack()
        {
            using (var panel = new PanelStandIn("FS5200", Id, addons: School))
            using (var link = SchoolLink(panel))
            {
                FS5100Comm comm = link.Comm;
                // Two lines in sequence check that a single-line write and read do not depend on
                // the line before.
                foreach (int n in new[] { 3, 6 })
                {
                    var line = (FS5200LineSettings)link.Settings.AllLineSettings[n - 1];
                    line.NumberOfChecks = n == 3 ? 1 : 2;
                    line.TextMessage = "ВХОД " + n;
                    comm.WriteLine(n);
                    comm.SendTextMessage(n);
                    // Only the text status is awaited before reading. The write and the read are
                    // queued in order, so the line write precedes them.
                    Assert.Equal(n, link.Take<FS5100Comm.CommandStatusEventArgs>(a => a.Command == (int)FS5200Command.SEND_TEXT_MESSAGE).Num);

                    comm.ReadLine(n);
                    comm.ReadLinesInTest();
                    comm.ReadDisabledLines();
                    comm.ReadTextLine(n);
                    var read = (FS5200LineSettings)link.Take<FS5100Comm.LineEventArgs>().LineData;
                    var text = link.Take<FS5100Comm.StringEventArgs>();
                    // The text's line number must equal n, which ties the text read to the line
                    // read rather than to slot order.
                    Assert.Equal(new object[] { n, line.NumberOfChecks, n, "ВХОД " + n }, new object[] { read.LineNumber, read.NumberOfChecks, text.LineNumber, text.Message });
                }
            }
        }

        /// <summary>
        /// WriteEnabledLines allows or denies every line from its Disabled box; the disabled mask
        /// then has bit n-1 set for line n (checkDisabledLines).
        /// </summary>
        [Fact]
        public void LineEnableStatesAreWrittenAsTheDisabledMaskReadsThem()
        {
            using (var panel = new PanelStandIn("FS5200", Id, addons: School))
            using (var link = SchoolLink(panel))
            {
                link.Settings.AllLineSettings[1].LineDisabled = true;
                link.Settings.AllLineSettings[7].LineDisabled = true;
                link.Comm.WriteAllEnabledLines();
                for (int i = 1; i <= 8; i++)
                {
                    // Allow and deny share one predicate so the eight statuses are checked in line
                    // order, whichever command each one used.
                    var status = link.Take<FS5100Comm.CommandStatusEventArgs>(a => a.Command == (int)FS5200Command.ALLOW_LINE || a.Command == (int)FS5200Command.DENY_LINE);
                    Assert.Equal(i, status.Num);
                    Assert.Equal(i == 2 || i == 8 ? (int)FS5200Command.DENY_LINE : (int)FS5200Command.ALLOW_LINE, status.Command);
                }
                link.Comm.ReadDisabledLines();
                Assert.Equal(new byte[] { 0x82, 0, 0, 0 }, link.Take<FS5100Comm.ByteEventArgs>(a => a.Command == (int)FS5200Command.READ_DISABLED_LINES).Bytes);
            }
        }

        /// <summary>
        /// allowDenyControlledOutputToolStripMenuItem_Click: bit n-1 of the outputs byte denies
        /// output n, the others are allowed; the outputs read gives the same byte back.
        /// </summary>
        [Fact]
        public void ControlledOutputStatesAreWrittenAsTheOutputsByteReadsThem()
        {
            // Uses the Hospital add-on byte with a plain link, because this test needs two outputs
            // and SchoolLink sets only one.
            using (var panel = new PanelStandIn("FS5200", Id, addons: 0x13))
            using (var link = new CommunicatorTests.Link("FS5200", panel.Port))
            {
                link.Settings.NumberOfOutputs = 2;
                // 0x02 has only bit 1 set, so output 2 is denied and output 1 is allowed.
                link.Settings.AbstractCentralSettings.EnabledControlledOutputsByte = 0x02;
                link.Comm.WriteAllControlledOutputs();
                Assert.Equal(1, link.Take<FS5100Comm.CommandStatusEventArgs>(a => a.Command == (int)FS5200Command.ALLOW_OUTPUT).Num);
                Assert.Equal(2, link.Take<FS5100Comm.CommandStatusEventArgs>(a => a.Command == (int)FS5200Command.DENY_OUTPUT).Num);
                link.Comm.ReadAllControlledOutputs();
                // The outputs byte read back must equal the byte that was written.
                Assert.Equal(0x02, link.Take<FS5100Comm.ControlledOutputsEventArgs>().ControlledOutputData);
            }
        }

        /// <summary>
        /// Writing one slot must reach that slot only, with its pulse flag and number intact.
        /// </summary>
        [Fact]
        public void AChosenTelephoneIsWrittenAndReadInItsSlot()
        {
            using (var panel = new PanelStandIn("FS5200", Id, addons: School))
            using (var link = SchoolLink(panel))
            {
                link.Settings.AbstractCentralSettings.Telephone3 = "789*";
                link.Settings.AbstractCentralSettings.P3 = true;
                link.Comm.WriteTelephone(3);
                Assert.Equal(3, link.Take<FS5100Comm.CommandStatusEventArgs>(a => a.Command == (int)FS5200Command.SEND_TEL).Num);
                // Waits for the exact frame in the log, so the bytes sent are checked and not just
                // the executed status.
                WaitForLog(panel, "5A40 WRITE TEL 02 50 37 38 39 2A");
                link.Comm.ReadTelephone(3);
                var tel = link.Take<FS5100Comm.TelephoneEventArgs>();
                // Slot, pulse flag and number must all come back as written.
                Assert.Equal(new object[] { 3, true, "789*" }, new object[] { tel.TelephoneNumber, tel.isPulse, tel.Telephone });
            }
        }

        /// <summary>
        /// Set Clock sends the spinner value encoded (+32 when not negative, the magnitude when
        /// negative) after the clock; the clock read decodes it to the spinner value again.
        /// </summary>
        [Theory]
        [InlineData(5, 37)]
        [InlineData(-5, 5)]
        public void TheClockAndItsEncodedConstantReadBack(int spinner, int encoded)
        {
            using (var panel = new PanelStandIn("FS5200", Id, addons: School))
            using (var link = SchoolLink(panel))
            {
                // A fixed date, so the read can be checked against a known window.
                var set = new DateTime(2026, 12, 14, 9, 30, 0);
                link.Comm.NewDateTime = set;
                // TimeConstant takes the already encoded value. For 5 it is 5+32=37; for -5 it is
                // the magnitude, 5. The read must decode it back to the spinner value.
                link.Comm.TimeConstant = encoded;
                link.Comm.SetClock();
                // Setting the clock issues two commands, and both must report Executed.
                Assert.Equal(CommandStatus.Executed, link.Status((int)FS5200Command.WRITE_CLOCK));
                Assert.Equal(CommandStatus.Executed, link.Status((int)FS5200Command.WRITE_CLOCK_CONST));
                link.Comm.ReadClock();
                var clock = link.Take<FS5100Comm.DateTimeEventArgs>();
                // The read is allowed up to 10 seconds past the set time, since the unit's clock
                // keeps running between the write and the read.
                Assert.InRange(clock.DateTimeData, set, set.AddSeconds(10));
                Assert.Equal(spinner, clock.TimeConstant);
            }
        }

        [Fact]
        public void TheAlarmStartsAndStops()
        {
            using (var panel = new PanelStandIn("FS5200", Id, addons: School))
            using (var link = SchoolLink(panel))
            {
                link.Comm.StartAlarm();
                Assert.Equal(CommandStatus.Executed, link.Status((int)FS5200Command.START_ALARM));
                // The leading spaces are part of the logged line, and WaitForLog matches on the
                // line's start.
                WaitForLog(panel, "  alarm on");
                link.Comm.StopAlarm();
                Assert.Equal(CommandStatus.Executed, link.Status((int)FS5200Command.STOP_ALARM));
                WaitForLog(panel, "  alarm off");
            }
        }

        /// <summary>The communicator set up as for School: 8 lines, 1 output, 2 relays.</summary>
        private static CommunicatorTests.Link SchoolLink(PanelStandIn panel)
        {
            var link = new CommunicatorTests.Link("FS5200", panel.Port);
            link.Settings.NumberOfLines = 8;
            link.Settings.NumberOfOutputs = 1;
            link.Settings.NumberOfRelays = 2;
            // The communicator keeps its own line count, set apart from the settings count above.
            // The all-line jobs in these tests rely on it being 8.
            link.Comm.NumberOfLines = 8;
            return link;
        }

        /// <summary>Waits for a stand-in log line that starts with the given text.</summary>
        internal static void WaitForLog(PanelStandIn panel, string line, int milliseconds = 10000)
        {
            // Polls every 50 ms until some log line starts with the text. On timeout the failing
            // assert includes the whole log to help diagnose.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!panel.Log.Any(l => l.StartsWith(line)))
            {
                Assert.True(DateTime.Now < end, "The stand-in did not log \"" + line + "\":\n" + string.Join("\n", panel.Log));
                System.Threading.Thread.Sleep(50);
            }
        }
    }

    /// <summary>
    /// FS5200Panel itself, in a form on the test's thread, against the stand-in.
    /// </summary>
    public class FS5200PanelTests
    {
        /// <summary>
        /// Connecting with School counts (8, 1, 2) must succeed for add-on 0x18 and be refused for
        /// 0x13, whose counts are 24, 2, 10.
        /// </summary>
        [Theory]
        [InlineData(0x18, false)]
        [InlineData(0x13, true)]
        public void ConnectReadsTheAddOnsAndRefusesAStationWhoseCountsDiffer(int addons, bool refused)
        {
            using (var standIn = new PanelStandIn("FS5200", 1234, addons: addons))
            using (var host = new PanelHost(standIn.Port, 8, 1, 2))
            {
                // The message box is answered only in the refused case, and the returned list
                // collects the shown texts.
                List<string> messages = refused ? Ui.AnswerMessageBox(DialogResult.OK) : null;
                host.Click("toolStripConnect");
                if (refused)
                {
                    // Refusal means exactly one message has been shown and the port has been
                    // closed again.
                    Assert.True(Ui.PumpUntil(() => messages.Count == 1 && !host.Comm.ComPortOpened));
                    Assert.Equal(string.Format(Resources.getString("fire.not.correspond.message"), 24, 2, 10), messages[0]);
                    Assert.False(host.Item("toolStripRead").Enabled);
                    Assert.True(host.Item("toolStripConnect").Enabled);
                }
                else
                {
                    Assert.True(Ui.PumpUntil(() => host.Item("toolStripRead").Enabled));
                    Assert.True(host.Item("toolStripRemote").Enabled);
                    Assert.False(host.Item("toolStripWrite").Enabled);

                    // Connecting again verifies the unit again: while it is silent, Read stays off.
                    host.Click("toolStripDisconnect");
                    // Paused so the unit stays silent. Connecting then opens the port but cannot
                    // verify the station, so Read must stay disabled.
                    standIn.Pause(true);
                    try
                    {
                        host.Click("toolStripConnect");
                        Assert.True(host.Item("toolStripDisconnect").Enabled);
                        Assert.False(host.Item("toolStripRead").Enabled);
                    }
                    finally
                    {
                        // Unpaused in finally so the later dispose steps run against a responsive
                        // unit, even when an assert fails.
                        standIn.Pause(false);
                    }
                }

                // A disposed panel takes no more of the communicator's events.
                FS5100Comm comm = host.Comm;
                // Disposing the panel must unsubscribe it. The private centralHandler field is
                // read by reflection and must be null afterwards.
                host.Panel.Dispose();
                // If that field is renamed, GetField returns null and this line throws instead of
                // failing the assert.
                Assert.Null(typeof(FS5100Comm).GetField("centralHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(comm));
            }
        }

        /// <summary>
        /// Write -> Send All Settings in remote control: the new ID, and the clock constant encoded
        /// as Set Date and Time encodes it, so the clock read shows the spinner value again.
        /// </summary>
        [Fact]
        public void SendAllWritesTheNewIdAndTheClockConstantThatReadsBack()
        {
            using (var standIn = new PanelStandIn("FS5200", 1234, addons: 0x18))
            using (var host = new PanelHost(standIn.Port, 8, 1, 2))
            {
                // Holds the panel's central settings control to set the ID and the constant
                // spinner as a user would.
                FS5200CentralSettingPanel central = host.Panel.m_fireType1SettingsPanel;
                host.Click("toolStripConnect");
                Assert.True(Ui.PumpUntil(() => host.Item("toolStripRemote").Enabled));
                host.Click("toolStripRemote");
                // Write is enabled only after remote control starts, so the send waits on it.
                Assert.True(Ui.PumpUntil(() => host.Item("toolStripWrite").Enabled));

                central.IDNumberBox.Text = "4321";
                central.ConstUpDown.Value = 5;
                host.Click("sendAllToolStripMenuItem");
                // A 30 second limit allows for the many commands Send All queues.
                Assert.True(Ui.PumpUntil(() => host.Comm.IDNumber == 4321, 30000));
                // The unit logs the encoded constant for spinner 5 and the new ID digits 43 21 for
                // 4321.
                Assert.Contains("5A22 SET CONSTANT 25", standIn.Log);
                Assert.Contains("434E NEW ID 43 21", standIn.Log);

                // Cleared first, so the change awaited next can only come from the clock read.
                central.ConstUpDown.Value = 0;
                host.Click("readClockToolStripMenuItem");
                Assert.True(Ui.PumpUntil(() => central.ConstUpDown.Value != 0));
                Assert.Equal(5, central.ConstUpDown.Value);
            }
        }

        /// <summary>An FS5200Panel for a station of the given counts, shown in a form, on COM&lt;port&gt;.</summary>
        private sealed class PanelHost : IDisposable
        {
            /// <summary>
            /// Captures the global serial settings before the constructor replaces them. Dispose
            /// restores them, so other tests see the previous port.
            /// </summary>
            private readonly SerialSettings m_saved = ApplicationManager.serSet;
            private readonly Form m_form = new Form();

            public PanelHost(int port, int lines, int outputs, int relays)
            {
                // The panel takes its port from this global, so it has to be set before the panel
                // is built.
                ApplicationManager.serSet = new SerialSettings((Cysatro.SerialPortSettings.SerialPort)port, BaudRate._9600, Parity.None, StopBits.Two);
                Panel = new FS5200Panel(null);
                FS5200Settings settings = FS5200DafaultSettingsGenerator.generateDefaultSettings();
                settings.NumberOfLines = lines;
                settings.NumberOfOutputs = outputs;
                settings.NumberOfRelays = relays;
                // Default settings sized to the given counts are loaded before connecting, because
                // the connect check compares them with the station's add-ons.
                Panel.setControlsData(settings);
                Panel.Dock = DockStyle.Fill;
                m_form.Controls.Add(Panel);
                m_form.Show();
                // Lets queued window messages run so the shown panel is ready before any click.
                Ui.Pump(100);
            }

            public FS5200Panel Panel { get; private set; }

            public FS5100Comm Comm
            {
                // The panel's communicator is private and is reached by field name, which is why
                // later asserts break if that field is renamed.
                get { return Ui.Field<FS5100Comm>(Panel, "m_communicator"); }
            }

            public ToolStripItem Item(string name)
            {
                return Ui.Field<ToolStripItem>(Panel, name);
            }

            public void Click(string name)
            {
                Ui.Click(Panel, name);
            }

            /// <summary>
            /// Closing the form disposes the panel it contains, and the saved serial settings are
            /// restored after that.
            /// </summary>
            public void Dispose()
            {
                m_form.Dispose();
                ApplicationManager.serSet = m_saved;
            }
        }
    }
}
