/*
 * Drives FS5100Comm against a PanelStandIn on its port: first as bare jobs queued through a Link,
 * then through an FS5100Panel hosted on a form. Read jobs are checked by the statuses and events
 * they raise. Write jobs are checked by reading everything back, and StopListen by whether the
 * stop-remote frame goes out before the port closes. The screen tests click the panel's private
 * handlers by reflection and read its command log and tool strip states. The handler and field
 * names used here must therefore match FS5100Panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cysatro.SerialPortSettings;
using MIRINIA.FS5100;
using MIRINIA.FS5100Communicator;
using Xunit;
using Link = MIRINIA.Tests.CommunicatorTests.Link;

namespace MIRINIA.Tests
{
    /// <summary>
    /// The FS5100 panel's jobs as FS5100Panel joins them on FS5100Comm with FS5100CommandBuilder,
    /// against the stand-in playing the station "Central Office" (8 lines, 2 outputs, 5 relays).
    /// The single commands (one line, masks, outputs, add-ons, clock, counter, telephones, alarm)
    /// are in CommunicatorTests.
    /// </summary>
    public class FS5100PanelJobTests
    {
        /// <summary>
        /// The station ID given to PanelStandIn. It is read back as the NewIDNumber of the central
        /// settings.
        /// </summary>
        private const int Id = 1234;

        /// <summary>What FS5100Panel.getControlsData hands on for Central Office: the text boxes give "" for a telephone.</summary>
        internal static FS5100Settings Station()
        {
            FS5100Settings settings = FS5100DafaultSettingsGenerator.generateDefaultSettings();
            settings.NumberOfLines = 8;
            settings.NumberOfOutputs = 2;
            settings.NumberOfRelays = 5;
            FS5100CentralSettings central = settings.FS5100CentralSettings;
            central.Telephone1 = central.Telephone2 = central.Telephone3 = central.Telephone4 = "";
            return settings;
        }

        /// <summary>Queues a read job as its FS5100Panel handler does; returns its statuses.</summary>
        private static List<FS5100Comm.CommandStatusEventArgs> Read(Link link, string job)
        {
            // The line count is set before queuing, so a line read covers eight lines.
            link.Comm.NumberOfLines = 8;
            if (job == "all")
                link.Comm.ReadAllSettingsFS5100();
            else if (job == "central")
            {
                link.Comm.ReadCentralSettings();
                link.Comm.ReadClock();
            }
            else
                link.Comm.ReadAllLine();
            // The counts match the events the tests take. A line read gives 10: eight lines plus
            // the 0x5533 and 0x5532 byte reads. Central gives 2: settings and clock. All gives 19:
            // those 10, plus central, clock, four telephones, controlled outputs, add-ons and
            // counter.
            int count = job == "all" ? 19 : job == "central" ? 2 : 10;
            return Take<FS5100Comm.CommandStatusEventArgs>(link, count);
        }

        private static List<T> Take<T>(Link link, int count) where T : EventArgs
        {
            // Takes exactly count events of type T, in the order they were taken.
            return Enumerable.Range(0, count).Select(i => link.Take<T>()).ToList();
        }

        [Theory]
        [InlineData("all")]
        [InlineData("central")]
        [InlineData("lines")]
        public void AReadJobFillsWhatItsHandlersShow(string job)
        {
            using (var panel = new PanelStandIn("FS5100", Id))
            using (var link = new Link("FS5100", panel.Port))
            {
                List<FS5100Comm.CommandStatusEventArgs> statuses = Read(link, job);

                // Every status must be Executed. A time-out or refusal on any command of the job
                // fails here.
                Assert.All(statuses, s => Assert.Equal(CommandStatus.Executed, s.Status));
                if (job != "central")
                {
                    List<FS5100Comm.LineEventArgs> lines = Take<FS5100Comm.LineEventArgs>(link, 8);
                    Assert.Equal(Enumerable.Range(1, 8), lines.Select(l => l.LineData.LineNumber));
                    // 12 is the Treshold1 value PanelStandIn reports for every line when nothing
                    // has been written.
                    Assert.All(lines, l => Assert.Equal(12, l.LineData.Treshold1));
                    Assert.Equal(new byte[] { 0 }, link.Take<FS5100Comm.ByteEventArgs>(a => a.Command == 0x5533).Bytes);
                    Assert.Equal(new byte[] { 0 }, link.Take<FS5100Comm.ByteEventArgs>(a => a.Command == 0x5532).Bytes);
                }
                if (job != "lines")
                {
                    var central = (FS5100CentralSettings)link.Take<FS5100Comm.CentralEventArgs>().CentralData;
                    // The central values are compared as one array. A mismatch then shows the
                    // whole set: default recognition 80, the ID given to PanelStandIn, baud code
                    // 3, modem off, language 0.
                    Assert.Equal(new object[] { 80, 1234, 3, false, (byte)0 },
                        new object[] { central.RecognitionTime, central.NewIDNumber, central.BaudRate, central.ModemEnabled, central.Language });
                    // A one-minute window on each side lets the station clock differ slightly from
                    // the test machine.
                    Assert.InRange(link.Take<FS5100Comm.DateTimeEventArgs>().DateTimeData, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
                }
                if (job == "all")
                {
                    // Each telephone is formatted as "number text" and sorted. Empty telephones
                    // give "1 " through "4 " whatever order they arrive in.
                    Assert.Equal(new[] { "1 ", "2 ", "3 ", "4 " },
                        Take<FS5100Comm.TelephoneEventArgs>(link, 4).Select(t => t.TelephoneNumber + " " + t.Telephone).OrderBy(s => s));
                    Assert.Equal(0, link.Take<FS5100Comm.ControlledOutputsEventArgs>().ControlledOutputData);
                    var addOns = link.Take<FS5100Comm.AddOnsEventArgs>();
                    Assert.Equal(new[] { 8, 2, 5 }, new[] { addOns.NumberOfLines, addOns.NumberOfOutputs, addOns.NumberOfRelays });
                    Assert.Equal(3, link.Take<FS5100Comm.CounterEventArgs>().Counter);
                }
                // After the expected statuses are taken, none may be left over, so the job raised
                // exactly the counted commands.
                Assert.Empty(link.TakeAll<FS5100Comm.CommandStatusEventArgs>(s => true));
            }
        }

        /// <summary>
        /// Send All Settings, Send Central Settings (with telephones and clock) and Send All Lines,
        /// queued as their handlers queue them; Read All then shows what each wrote, and that it
        /// left the rest as it was.
        /// </summary>
        [Theory]
        [InlineData("all", 25)]
        [InlineData("central", 7)]
        [InlineData("lines", 8)]
        public void AWriteJobReadsBackWhatItWrote(string job, int commands)
        {
            // Each case starts from a fresh PanelStandIn, so anything the job did not write must
            // still read back as the defaults.
            using (var panel = new PanelStandIn("FS5100", Id))
            using (var link = new Link("FS5100", panel.Port))
            {
                FS5100Settings settings = Station();
                FS5100CentralSettings central = settings.FS5100CentralSettings;
                central.RecognitionTime = 90;
                // The central and line values differ from the defaults read in the previous test.
                // Whether each is written or left alone is therefore visible on reading back.
                central.BaudRate = 2;
                central.ModemEnabled = true;
                central.Language = 1;
                central.EnabledControlledOutputsByte = 0x02;
                central.Telephone1 = "0123";
                // P1 is expected back below as telephone 1 read with isPulse true.
                central.P1 = true;
                FS5100LineSettings[] lines = settings.AllFS5100LineSettings;
                lines[1].LineDisabled = true;
                lines[1].NumberOfChecks = 2;
                lines[1].Treshold1 = 11;
                lines[1].ControlledOutputFire1 = 0x01;
                lines[1].RelayOutputFire2 = 0x08;
                lines[2].CheckForRemovedPI = false;
                lines[2].Treshold2 = 41;
                lines[2].LogicalAndWithLine = 2;
                lines[2].RelayOutputFire1 = 0x10;
                var clock = new DateTime(2025, 6, 7, 8, 9, 10);

                link.Comm.FSSettings = settings;
                if (job == "all")
                    link.Comm.WriteAllSettingsFS5100();
                else if (job == "central")
                {
                    link.Comm.CentralSettingsCommand();
                    link.Comm.WriteTelephones();
                }
                else
                    link.Comm.WriteAllLines();
                if (job != "lines")
                {
                    // The clock as setTimeToolStripMenuItem_Click sends it: constant -2 goes out as 2.
                    link.Comm.NewDateTime = clock;
                    link.Comm.TimeConstant = 2;
                    link.Comm.SetClock();
                }
                // The command counts are 25 for all, 7 for central with telephones and clock, and
                // 8 for lines. Any status that is not Executed fails the write before anything is
                // read.
                Assert.All(Take<FS5100Comm.CommandStatusEventArgs>(link, commands), s => Assert.Equal(CommandStatus.Executed, s.Status));

                Read(link, "all");
                // The flags name what each job should have changed: the "lines" job leaves central
                // untouched, "central" leaves the lines, and only "all" writes the controlled
                // output enable byte.
                bool wroteCentral = job != "lines", wroteLines = job != "central", wroteEnables = job == "all";
                var read = (FS5100CentralSettings)link.Take<FS5100Comm.CentralEventArgs>().CentralData;
                Assert.Equal(wroteCentral ? new object[] { 90, 2, true, (byte)1 } : new object[] { 80, 3, false, (byte)0 },
                    new object[] { read.RecognitionTime, read.BaudRate, read.ModemEnabled, read.Language });
                FS5100Comm.TelephoneEventArgs telephone1 = Take<FS5100Comm.TelephoneEventArgs>(link, 4).Single(t => t.TelephoneNumber == 1);
                Assert.Equal(wroteCentral ? "True 0123" : "False ", telephone1.isPulse + " " + telephone1.Telephone);
                FS5100Comm.DateTimeEventArgs readClock = link.Take<FS5100Comm.DateTimeEventArgs>();
                // The constant written as 2 is read back as -2.
                Assert.Equal(wroteCentral ? -2 : 0, readClock.TimeConstant);
                if (wroteCentral)
                    Assert.InRange(readClock.DateTimeData, clock, clock.AddSeconds(30));

                // When the lines were not written, they are compared with Station()'s line
                // defaults.
                FS5100LineSettings[] defaults = Station().AllFS5100LineSettings;
                foreach (FS5100Comm.LineEventArgs e in Take<FS5100Comm.LineEventArgs>(link, 8))
                {
                    // Events are matched to settings by LineNumber, which starts at 1, so the
                    // arrival order does not matter.
                    FS5100LineSettings expected = (wroteLines ? lines : defaults)[e.LineData.LineNumber - 1];
                    foreach (PropertyInfo p in typeof(FS5100LineSettings).GetProperties().Where(p => p.Name != "LineDisabled"))
                        Assert.True(Equals(p.GetValue(expected), p.GetValue(e.LineData)), e.LineData.LineNumber + " " + p.Name);
                }
                // 0x02 comes from EnabledControlledOutputsByte set above. It appears both as the
                // 0x5533 byte and as the controlled outputs value only when everything was
                // written.
                Assert.Equal(new byte[] { (byte)(wroteEnables ? 0x02 : 0) }, link.Take<FS5100Comm.ByteEventArgs>(a => a.Command == 0x5533).Bytes);
                Assert.Equal(wroteEnables ? 0x02 : 0, link.Take<FS5100Comm.ControlledOutputsEventArgs>().ControlledOutputData);
            }
        }

        /// <summary>
        /// Disconnect in remote control (StopListen ends it), Close in remote control (the panel
        /// ends it, then StopListen) and Disconnect outside it: the stop-remote frame reaches the
        /// stand-in, and its status is raised, before StopListen returns; none goes out otherwise.
        /// </summary>
        [Theory]
        [InlineData(true, false)]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public void StopListenSendsAQueuedStopRemoteBeforeThePortCloses(bool remote, bool panelEndsRemote)
        {
            using (var panel = new PanelStandIn("FS5100", Id))
            using (var link = new Link("FS5100", panel.Port))
            {
                // The status under 0x433F must be Executed before any remote command is queued.
                link.Comm.CommonCommand();
                Assert.Equal(CommandStatus.Executed, link.Status(0x433F));
                if (remote)
                {
                    link.Comm.StartRemoteSettings();
                    // Waits until PanelStandIn has logged a 5508 frame before going on.
                    Assert.True(Ui.PumpUntil(() => panel.Log.Any(l => l.StartsWith("5508"))));
                }
                if (panelEndsRemote)
                    link.Comm.StopRemoteControl();

                link.Comm.StopListen();

                // Only statuses for 0x55FF are collected. With remote control there must be
                // exactly one, Executed, and without it none.
                var stops = link.TakeAll<FS5100Comm.CommandStatusEventArgs>(a => a.Command == 0x55FF);
                Assert.Equal(remote ? 1 : 0, stops.Count);
                Assert.All(stops, s => Assert.Equal(CommandStatus.Executed, s.Status));
                // StopListen leaves the port closed and the remote control flag cleared in all
                // three cases.
                Assert.False(link.Comm.ComPortOpened);
                Assert.False(link.Comm.isInRemoteControl);
                // The pump gives PanelStandIn time to log what it received, so a frame sent late
                // would be counted too.
                Ui.Pump(300);
                Assert.Equal(remote ? 1 : 0, panel.Log.Count(l => l.StartsWith("55FF REMOTE END")));
            }
        }

        [Fact]
        public void StopListenReportsATimeOutWhenTheStopRemoteIsNotAnswered()
        {
            using (var panel = new PanelStandIn("FS5100", Id))
            using (var link = new Link("FS5100", panel.Port))
            {
                link.Comm.CommonCommand();
                Assert.Equal(CommandStatus.Executed, link.Status(0x433F));
                link.Comm.StartRemoteSettings();
                Assert.True(Ui.PumpUntil(() => panel.Log.Any(l => l.StartsWith("5508"))));
                // The pause lets the reply to the remote start be read first, so that only the
                // stop-remote goes unanswered.
                Ui.Pump(600);
                // A paused PanelStandIn answers nothing, so the stop-remote frame goes unanswered.
                panel.Pause(true);
                try
                {
                    DateTime start = DateTime.Now;
                    link.Comm.StopListen();

                    // 4 to 8 seconds brackets the time StopListen waits for the unanswered frame
                    // before giving up.
                    Assert.InRange(DateTime.Now - start, TimeSpan.FromSeconds(4), TimeSpan.FromSeconds(8));
                    // Single() requires exactly one status for 0x55FF, and it must be TimeOut. The
                    // port is closed anyway.
                    Assert.Equal(CommandStatus.TimeOut, link.TakeAll<FS5100Comm.CommandStatusEventArgs>(a => a.Command == 0x55FF).Single().Status);
                    Assert.False(link.Comm.ComPortOpened);
                }
                finally
                {
                    // Pausing is undone in finally so that the disposal of the link and
                    // PanelStandIn does not meet a silent port.
                    panel.Pause(false);
                }
            }
        }
    }

    /// <summary>
    /// The jobs whose rules live in FS5100Panel itself: connect with the command log, the menus
    /// and Clear, the refused add-ons check, and writing with an emptied field. The panel sits
    /// on a form of its own, on the stand-in's port.
    /// </summary>
    public class FS5100PanelScreenTests
    {
        /// <summary>
        /// Hosts a real FS5100Panel on its own form, connected to a PanelStandIn, with the Central
        /// Office settings loaded into its controls. It exposes the panel's private communicator,
        /// command log and tool strip items by field name.
        /// </summary>
        private sealed class Screen : IDisposable
        {
            public readonly PanelStandIn StandIn;
            public readonly FS5100Panel Panel;
            private readonly Form m_host = new Form();

            public Screen(int? addons = null)
            {
                // A null addons argument leaves PanelStandIn's add-on modules at their default.
                // The add-on test passes 0x00 to make them differ from the station.
                StandIn = new PanelStandIn("FS5100", 1234, 0, addons);
                // ApplicationManager.serSet is static, so this points the shared serial settings
                // at PanelStandIn's port. Each new Screen overwrites it.
                ApplicationManager.serSet = new SerialSettings((SerialPort)StandIn.Port, BaudRate._9600, Parity.None, StopBits.Two);
                Panel = new FS5100Panel(null);
                Panel.Dock = DockStyle.Fill;
                m_host.Controls.Add(Panel);
                m_host.Show();
                Panel.setControlsData(FS5100PanelJobTests.Station());
            }

            public FS5100Comm Comm { get { return Ui.Field<FS5100Comm>(Panel, "m_communicator"); } }

            public ListView Log { get { return Ui.Field<ListView>(Panel, "listView1"); } }

            public bool Enabled(string item) { return Ui.Field<ToolStripItem>(Panel, item).Enabled; }

            public void Click(string handler)
            {
                // Calls a private handler by name with the panel as sender. A misspelled name
                // makes GetMethod return null, and Invoke then throws a NullReferenceException.
                typeof(FS5100Panel).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Panel, new object[] { Panel, EventArgs.Empty });
            }

            public string[] Rows()
            {
                // Each log row is formatted as "command: status", for example "Common Command:
                // Executed".
                return Log.Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[1].Text).ToArray();
            }

            public void Dispose()
            {
                // The form goes first, taking the panel with it, and PanelStandIn last.
                m_host.Dispose();
                StandIn.Dispose();
            }
        }

        [Fact]
        public void ConnectLogsItsCommandsAndOpensTheMenusThatRemoteControlAllows()
        {
            using (var screen = new Screen())
            {
                screen.Click("toolStripConnect_Click");
                // Connect logs two commands. Only after both may the menu states be checked.
                Assert.True(Ui.PumpUntil(() => screen.Log.Items.Count == 2));
                Assert.Equal(new[] { "Common Command: Executed", "Read Add-on Modules: Executed" }, screen.Rows());
                // Once connected, Connect is off and Write stays off until remote control is
                // started.
                Assert.Equal(new[] { false, true, true, false, true },
                    new[] { "toolStripConnect", "toolStripDisconnect", "toolStripRead", "toolStripWrite", "toolStripRemote" }.Select(screen.Enabled));

                screen.Click("toolStripRemote_Click");
                // In remote control Write opens, Remote is off, and Remote End is on.
                Assert.Equal(new[] { true, true, false, true },
                    new[] { "toolStripRead", "toolStripWrite", "toolStripRemote", "toolStripRemoteEnd" }.Select(screen.Enabled));
                screen.Click("toolStripRemoteEnd_Click");
                Assert.True(Ui.PumpUntil(() => screen.Log.Items.Count == 3));
                Assert.Equal(new[] { false, true, false }, new[] { "toolStripWrite", "toolStripRemote", "toolStripRemoteEnd" }.Select(screen.Enabled));

                // button1_Click empties the command log.
                screen.Click("button1_Click");
                Assert.Empty(screen.Rows());
                screen.Click("toolStripDisconnect_Click");
                Assert.True(Ui.PumpUntil(() => screen.Enabled("toolStripConnect")));
                Assert.False(screen.Enabled("toolStripRead"));

                // Connecting again verifies the panel again: while it is silent, Read stays off.
                screen.StandIn.Pause(true);
                try
                {
                    // With PanelStandIn paused, Connect still offers Disconnect, but Read stays
                    // off because the panel was not verified.
                    screen.Click("toolStripConnect_Click");
                    Assert.True(screen.Enabled("toolStripDisconnect"));
                    Assert.False(screen.Enabled("toolStripRead"));
                }
                finally
                {
                    screen.StandIn.Pause(false);
                }

                // A disposed panel takes no more of the communicator's events.
                FS5100Comm comm = screen.Comm;
                screen.Panel.Dispose();
                // Disposing the panel must clear the communicator's private centralHandler field,
                // so the communicator holds no reference back to the panel.
                Assert.Null(typeof(FS5100Comm).GetField("centralHandler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(comm));
            }
        }

        [Fact]
        public void APanelWhoseAddOnsDifferFromTheStationIsRefusedAndThePortClosed()
        {
            // Add-on modules 0x00 do not match the station's 8 lines, 2 outputs and 5 relays.
            using (var screen = new Screen(0x00))
            {
                List<string> messages = Ui.AnswerMessageBox(DialogResult.OK);
                screen.Click("toolStripConnect_Click");

                Assert.True(Ui.PumpUntil(() => messages.Count == 1));
                // The message is the resource text filled with 2, 2, 2, the values the test
                // expects in the refusal.
                Assert.Equal(string.Format(Resources.getString("fire.not.correspond.message"), 2, 2, 2), messages[0]);
                // After the refusal the port is closed, and the menus are as before Connect.
                Assert.False(screen.Comm.ComPortOpened);
                Assert.True(screen.Enabled("toolStripConnect"));
                Assert.False(screen.Enabled("toolStripRead"));
            }
        }

        /// <summary>
        /// Send Line, Deny Line and Read Line for line 2 picked in SelectCommandForm: the line read
        /// back fills its tab and leaves the Disabled box that Read Disabled Lines set.
        /// </summary>
        [Fact]
        public void ALineWrittenAndDeniedReadsBackIntoItsTab()
        {
            using (var screen = new Screen())
            {
                screen.Click("toolStripConnect_Click");
                Assert.True(Ui.PumpUntil(() => screen.Enabled("toolStripRemote")));
                screen.Click("toolStripRemote_Click");
                // A user's pause before the next command: nothing awaits the remote-start reply,
                // and one still unread when the next command goes out makes that one time out.
                Ui.Pump(600);
                var line2 = (FS5100LineSettingsPanel)screen.Panel.FS5100AllLinesPanel.TabLines.TabPages[1].Controls[0];
                TextBox treshold1 = Ui.Field<TextBox>(line2, "m_treshold1Box");
                treshold1.Text = "11";
                Ui.Answer(f => f.GetType().Name == "SelectCommandForm",
                    f => { Ui.Field<NumericUpDown>(f, "m_numberUpDown").Value = 2; f.DialogResult = DialogResult.OK; }, 3);

                screen.Click("sendLineToolStripMenuItem_Click");
                screen.Click("denyLineToolStripMenuItem_Click");
                screen.Click("readDisabledLinesToolStripMenuItem_Click");
                // Five rows: the two from Connect, plus Send Line, Deny Line and Read Disabled
                // Lines.
                Assert.True(Ui.PumpUntil(() => screen.Rows().Length == 5));
                Assert.True(line2.DisabledCheck.Checked);
                // Changing the box to 12 before Read Line shows that the read refills the box from
                // the station, where 11 was written.
                treshold1.Text = "12";
                screen.Click("readLineToolStripMenuItem_Click");

                Assert.True(Ui.PumpUntil(() => screen.Rows().Length == 6));
                Assert.Equal(new[] { "Send Line: Executed", "Deny Line: Executed", "Read Disabled Lines: Executed", "Read Line: Executed" }, screen.Rows().Skip(2));
                Assert.Equal("11", treshold1.Text);
                Assert.True(line2.DisabledCheck.Checked);
            }
        }

        /// <summary>
        /// The validator refuses an emptied Recognition Time: Send All, Send Central, Send All
        /// Lines, Send Line and Remote Control then send nothing, and the link goes on working.
        /// </summary>
        [Fact]
        public void AWriteWithAnEmptiedFieldSendsNothing()
        {
            using (var screen = new Screen())
            {
                screen.Click("toolStripConnect_Click");
                Assert.True(Ui.PumpUntil(() => screen.Enabled("toolStripRemote")));
                screen.Click("toolStripRemote_Click");
                // Emptying the box makes it read as -1, which the validator rejects as out of
                // range.
                screen.Panel.m_fireType1SettingsPanel.RecognitionTimeBox.Text = "";

                // Five message boxes are answered and recorded, one for each refused handler.
                // Remote End needs no validation and shows none.
                List<string> messages = Ui.AnswerMessageBox(DialogResult.OK, 5);
                Ui.Answer(f => f.GetType().Name == "SelectCommandForm", f => { f.DialogResult = DialogResult.OK; });
                foreach (string handler in new[] { "sendAllSettingsToolStripMenuItem_Click", "sendCentralSettingsToolStripMenuItem_Click",
                    "sendAllLinesToolStripMenuItem_Click", "sendLineToolStripMenuItem_Click", "toolStripRemoteEnd_Click", "toolStripRemote_Click" })
                    screen.Click(handler);
                screen.Click("readClockToolStripMenuItem_Click");

                // Read Clock must still run after the refusals. PanelStandIn's log must then hold
                // six frames.
                Assert.True(Ui.PumpUntil(() => screen.Rows().LastOrDefault() == "Read Clock: Executed" && screen.StandIn.Log.Length == 6));
                string refused = Resources.getString("central.panel.recognition") + " [0 - 255]";
                // All five messages are the same recognition time refusal.
                Assert.Equal(Enumerable.Repeat(refused, 5), messages);
                // Remote control ends with Remote End and is not started again, because the second
                // Remote Control click was refused.
                Assert.False(screen.Comm.isInRemoteControl);
                // Past the first three frames, only 5508, 55FF and 5520 reached PanelStandIn, so
                // none of the refused writes sent a frame.
                Assert.Equal(new[] { "5508", "55FF", "5520" }, screen.StandIn.Log.Select(l => l.Substring(0, 4)).Skip(3));
            }
        }
    }
}
