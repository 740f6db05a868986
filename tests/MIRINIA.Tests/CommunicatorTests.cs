/*
 * Runs the program's FS5100Comm, fitted with the FS5100 or FS5200 command builder, against the
 * PanelStandIn serving the given port number. Each test creates the panel first and then a Link on
 * panel.Port, whose constructor starts listening, and disposes them in reverse order. A test sends
 * a command through Comm and then waits on the events that Link collects: Status waits for a
 * command's result and Take waits for a data reply, each for up to 10 s. Each event a test takes
 * is removed, so later waits only see newer or still unclaimed events. Archive reads wait on the
 * ManualResetEvent that Link sets when its model's archive end event arrives.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cysatro.SerialPortSettings;
using MIRINIA.FS5100;
using MIRINIA.FS5100Communicator;
using MIRINIA.FS5200;
using MIRINIA.FS5200Communicator;
using Xunit;

namespace MIRINIA.Tests
{
    /// <summary>
    /// The program's FS5100Comm and command builders, joined as FS5100Panel and FS5200Panel join
    /// them, talking to the stand-in panel.
    /// </summary>
    public class CommunicatorTests
    {
        /// <summary>
        /// The station number given to PanelStandIn; CommonCommand must report it back as IDNumber.
        /// </summary>
        private const int Id = 5678;

        /// <summary>
        /// Each theory runs once per model, so both builders take the same path through FS5100Comm.
        /// </summary>
        [Theory]
        [InlineData("FS5100")]
        [InlineData("FS5200")]
        public void CommonCommandIsExecutedAndGivesThePanelsId(string model)
        {
            using (var panel = new PanelStandIn(model, Id))
            using (var link = new Link(model, panel.Port))
            {
                link.Comm.CommonCommand();

                // The common command's status code is 0x433F for both models, so it is passed as
                // it is rather than through Code.
                Assert.Equal(CommandStatus.Executed, link.Status(0x433F));
                Assert.Equal(Id, link.Comm.IDNumber);
            }
        }

        [Theory]
        [InlineData("FS5100")]
        [InlineData("FS5200")]
        public void AWrittenLineReadsBackEqual(string model)
        {
            using (var panel = new PanelStandIn(model, Id))
            using (var link = new Link(model, panel.Port))
            {
                // Index 2 is the third line, which WriteLine(3) and ReadLine(3) below address by
                // its 1-based number.
                AbstractLineSettings line = link.Settings.AllLineSettings[2];
                line.NumberOfChecks = 5;
                line.CheckForRemovedPI = false;
                line.TimeStage1to2 = 60;
                line.Treshold1 = 11;
                line.Treshold2 = 41;
                line.TresholdShortCircuit = 71;
                line.TresholdBrokenLine = 4;
                line.LogicalAndWithLine = 2;
                // The two models' line settings differ in their output fields, so each branch sets
                // only its own type's fields.
                var line5100 = line as FS5100LineSettings;
                if (line5100 != null)
                {
                    line5100.ControlledOutputFire1 = 1;
                    line5100.ControlledOutputFire2 = 2;
                    line5100.RelayOutputFire1 = 3;
                    line5100.RelayOutputFire2 = 4;
                }
                else
                {
                    var line5200 = (FS5200LineSettings)line;
                    line5200.RelayOutputFire1_1 = 1;
                    line5200.RelayOutputFire1_3 = 3;
                    line5200.ControlledOutputFire2 = 2;
                    line5200.RelayOutputFire2_2 = 5;
                }

                // 0x09 becomes 0x5509 for FS5100 or 0x5A09 for FS5200 through Code.
                link.Comm.WriteLine(3);
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x09)));
                link.Comm.ReadLine(3);
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x30)));

                // Take removes the LineEventArgs it returns, so a later line read cannot match
                // this reply.
                AbstractLineSettings read = link.Take<FS5100Comm.LineEventArgs>().LineData;
                Assert.Equal(line.GetType(), read.GetType());
                // Every public property is compared, so a property added later to either line
                // class is checked here unless its name joins the skip list; the property name is
                // the failure message.
                foreach (var p in line.GetType().GetProperties())
                {
                    // Neither builder carries these in a line frame.
                    if (p.Name == "LineDisabled" || p.Name == "TextMessage")
                        continue;
                    Assert.True(Equals(p.GetValue(line), p.GetValue(read)), p.Name);
                }

                // A line the settings do not hold cannot be written: it times out, and the
                // commands after it still go out.
                link.Comm.WriteLine(99);
                // The write's status comes back as TimeOut rather than Executed.
                Assert.Equal(CommandStatus.TimeOut, link.Status(link.Code(0x09)));
                link.Comm.CommonCommand();
                Assert.Equal(CommandStatus.Executed, link.Status(0x433F));
            }
        }

        [Theory]
        [InlineData("FS5100")]
        [InlineData("FS5200")]
        public void StopListenClosesThePort(string model)
        {
            using (var panel = new PanelStandIn(model, Id))
            using (var link = new Link(model, panel.Port))
            {
                // The port is already open because the Link constructor called StartListen, which
                // also queued the opened state event.
                Assert.True(link.Comm.ComPortOpened);
                Assert.True(link.Take<FS5100Comm.ComPortStateChangedEventArgs>().Opened);

                link.Comm.StopListen();

                Assert.False(link.Comm.ComPortOpened);
                Assert.False(link.Take<FS5100Comm.ComPortStateChangedEventArgs>().Opened);
            }
        }

        /// <summary>
        /// Every command the panels send is answered in a form the builders accept, and what is
        /// written reads back. The later panel and archive work relies on the stand-in for this.
        /// </summary>
        [Theory]
        [InlineData("FS5100")]
        [InlineData("FS5200")]
        public void EveryCommandIsAnsweredAndWhatIsWrittenReadsBack(string model)
        {
            using (var panel = new PanelStandIn(model, Id))
            using (var link = new Link(model, panel.Port))
            {
                // Every step below waits for its own status or reply before the next command, so
                // the events taken belong to that step.
                FS5100Comm comm = link.Comm;
                AbstractCentralSettings central = link.Settings.AbstractCentralSettings;
                comm.CommonCommand();
                Assert.Equal(CommandStatus.Executed, link.Status(0x433F));

                comm.StartRemoteSettings();
                // "X4" turns, for example, 0x5508 into "5508"; the remote start is confirmed by
                // raw data containing that text rather than by a status event.
                string remoteCode = link.Code(0x08).ToString("X4");
                link.Take<FS5100Comm.DataEventArgs>(a => System.Text.Encoding.ASCII.GetString(a.Data).Contains(remoteCode));

                comm.ReadAddOns();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x35)));
                var addOns = link.Take<FS5100Comm.AddOnsEventArgs>();
                // The counts of lines, outputs and relays that PanelStandIn reports for each
                // model.
                Assert.Equal(link.Is5100 ? new[] { 8, 2, 5 } : new[] { 32, 2, 18 },
                    new[] { addOns.NumberOfLines, addOns.NumberOfOutputs, addOns.NumberOfRelays });

                central.RecognitionTime = 90;
                central.BaudRate = 4;
                central.ModemEnabled = true;
                central.Language = 1;
                comm.CentralSettingsCommand();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x0A)));
                comm.ReadCentralSettings();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x31)));
                AbstractCentralSettings readCentral = link.Take<FS5100Comm.CentralEventArgs>().CentralData;
                // Language is a byte, so the expected value is cast to byte; the boxed int 1 would
                // not equal a boxed byte 1.
                Assert.Equal(new object[] { 90, 4, true, (byte)1 },
                    new object[] { readCentral.RecognitionTime, readCentral.BaudRate, readCentral.ModemEnabled, readCentral.Language });
                // Only FS5100 carries NewIDNumber in the central frame, so only there must it read
                // back equal.
                if (link.Is5100)
                    Assert.Equal(central.NewIDNumber, readCentral.NewIDNumber);

                // Every number must be set: the builders read Telephone.Length, and the generators
                // leave the numbers null.
                central.Telephone1 = "0123";
                central.P1 = true;
                central.Telephone2 = "456";
                central.Telephone3 = "";
                central.Telephone4 = "";
                comm.WriteTelephones();
                // WriteTelephones yields one 0x40 status per number, four in all, and each Status
                // call removes one.
                for (int i = 1; i <= 4; i++)
                    Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x40)));
                comm.ReadAllTelephones();
                // Replies are keyed by TelephoneNumber, so their order of arrival does not matter.
                var phones = new Dictionary<int, string>();
                for (int i = 1; i <= 4; i++)
                {
                    var t = link.Take<FS5100Comm.TelephoneEventArgs>();
                    phones[t.TelephoneNumber] = t.isPulse + " " + t.Telephone;
                }
                // P1 sets pulse dialling for number 1 only; the empty numbers read back as empty
                // text.
                Assert.Equal(new[] { "True 0123", "False 456", "False ", "False " }, new[] { phones[1], phones[2], phones[3], phones[4] });

                comm.DenyLine(2);
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x05)));
                comm.DenyLine(3);
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x05)));
                comm.AllowLine(3);
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x04)));
                comm.NullLine(2);
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x01)));
                comm.ReadDisabledLines();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x33)));
                byte[] mask = link.Take<FS5100Comm.ByteEventArgs>(a => a.Command == link.Code(0x33)).Bytes;
                Assert.Equal(link.Is5100 ? new byte[] { 0x02 } : new byte[] { 0x02, 0, 0, 0 }, mask);
                comm.ReadLinesInTest();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x32)));
                // No line is in test, so every byte of the mask is zero.
                Assert.Equal(new byte[link.Is5100 ? 1 : 4], link.Take<FS5100Comm.ByteEventArgs>(a => a.Command == link.Code(0x32)).Bytes);

                comm.DenyControlledOutput(2);
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x07)));
                comm.AllowControlledOutput(1);
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x06)));
                comm.ReadAllControlledOutputs();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x34)));
                // After output 2 is denied and output 1 allowed, the read value is 0x02, bit 1
                // standing for output 2.
                Assert.Equal(0x02, link.Take<FS5100Comm.ControlledOutputsEventArgs>().ControlledOutputData);

                // Only the FS5200 path sends and reads line text; the text mixes Latin and
                // Cyrillic letters, so both must come back as they went out.
                if (!link.Is5100)
                {
                    ((FS5200LineSettings)link.Settings.AllLineSettings[3]).TextMessage = "LINE 4 ВХОД";
                    comm.SendTextMessage(4);
                    Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x0E)));
                    comm.ReadTextLine(4);
                    Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x3C)));
                    var text = link.Take<FS5100Comm.StringEventArgs>();
                    Assert.Equal("4 LINE 4 ВХОД", text.LineNumber + " " + text.Message);
                }

                var set = new DateTime(2023, 5, 6, 7, 8, 9);
                comm.NewDateTime = set;
                comm.TimeConstant = 0x23;
                comm.SetClock();
                // SetClock yields two statuses, 0x21 and 0x22, each awaited in turn.
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x21)));
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x22)));
                comm.ReadClock();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x20)));
                var clock = link.Take<FS5100Comm.DateTimeEventArgs>();
                // The panel's clock keeps running after it is set, so up to 10 s of drift is
                // accepted.
                Assert.InRange(clock.DateTimeData, set, set.AddSeconds(10));
                Assert.Equal(3, clock.TimeConstant);

                comm.StartAlarm();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x03)));
                comm.StopAlarm();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x02)));

                comm.ReadFireCount();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x11)));
                // The fire count PanelStandIn reports before the archive is deleted.
                Assert.Equal(3, link.Take<FS5100Comm.CounterEventArgs>().Counter);

                // The archive holds five records before DeleteArchive; afterwards both the fire
                // count and the archive read as empty.
                Assert.Equal(5, ReadArchive(link).Count);
                comm.DeleteArchive();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x12)));
                comm.ReadFireCount();
                Assert.Equal(0, link.Take<FS5100Comm.CounterEventArgs>().Counter);
                Assert.Empty(ReadArchive(link));

                // FS5100's NEW ID frame is empty; its station number travels in the central block.
                central.NewIDNumber = 4321;
                // FS5100 sends its new ID inside the central settings and then reads the ID back
                // with CommonCommand.
                if (link.Is5100)
                {
                    comm.CentralSettingsCommand();
                    Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x0A)));
                    comm.CommonCommand();
                }
                else
                {
                    comm.NewIDCommand();
                    Assert.Equal(CommandStatus.Executed, link.Status(0x434E));
                }
                // Both branches must see the common command's status before IDNumber is checked
                // against the new value.
                Assert.Equal(CommandStatus.Executed, link.Status(0x433F));
                Assert.Equal(4321, comm.IDNumber);

                // Ends the remote session that StartRemoteSettings began; its status code ends in
                // 0xFF.
                comm.StopRemoteControl();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0xFF)));
            }
        }

        /// <summary>
        /// Reads the archive through FS5100Comm.ReadArchive, waits for its end event and decodes
        /// the delivered bytes with the model's archive decoder.
        /// </summary>
        private static List<FSSettings.ArchiveItem> ReadArchive(Link link)
        {
            // Clears any earlier end signal so the wait below only passes on this read's end
            // event.
            link.ArchiveEnded.Reset();
            link.Comm.ReadArchive();
            Assert.True(link.ArchiveEnded.WaitOne(20000), "The archive's end event was not raised");
            var bytes = new List<byte>();
            // Archive replies are the byte events of command 0x10; their bytes are joined in
            // arrival order before decoding.
            foreach (var e in link.TakeAll<FS5100Comm.ByteEventArgs>(a => a.Command == link.Code(0x10)))
                bytes.AddRange(e.Bytes);
            // On an empty archive no reply bytes arrive and the decoder is given an empty list.
            return link.Is5100 ? FS5100ArchiveDecoder.get(bytes) : FS5200ArchiveDecoder.get(bytes);
        }

        /// <summary>
        /// An FS5100Comm set up as the panels set it up, listening on COM&lt;port&gt;, with every
        /// event it raises collected so a test can wait for the one it needs.
        /// </summary>
        internal sealed class Link : IDisposable
        {
            /// <summary>
            /// Every event raised by Comm, in arrival order; guarded by its own lock and used as
            /// the Monitor that Take waits on.
            /// </summary>
            private readonly List<EventArgs> m_events = new List<EventArgs>();
            /// <summary>
            /// The EventManager event name for this model's archive end; kept so Dispose removes
            /// the same listener.
            /// </summary>
            private readonly string m_archiveEndEvent;

            public Link(string model, int port)
            {
                Is5100 = model == "FS5100";
                // The port number is cast to the SerialPort enum and turned back into Comm's
                // fields by SerialManager, with 9600 baud, no parity and two stop bits.
                var serial = new SerialSettings((SerialPort)port, BaudRate._9600, Parity.None, StopBits.Two);
                Comm = new FS5100Comm();
                if (Is5100)
                {
                    Comm.Builder = new FS5100CommandBuilder();
                    Settings = FS5100DafaultSettingsGenerator.generateDefaultSettings();
                }
                else
                {
                    Comm.Builder = new FS5200CommandBulder();
                    Settings = FS5200DafaultSettingsGenerator.generateDefaultSettings();
                }
                Comm.port = SerialManager.PortNameToInt(serial.SerialPortName);
                Comm.baud = SerialManager.BaudToInt(serial.Baud);
                Comm.parity = SerialManager.ParityAppToParity(serial.Parity);
                Comm.stopBits = SerialManager.StopBitsToStopbits(serial.Bits);
                // Comm reads line and central values from these settings when it builds frames, so
                // tests change Settings before sending.
                Comm.FSSettings = Settings;
                Comm.NumberOfLines = Settings.NumberOfLines;

                // Each handler only adds its arguments to the shared list; tests pick them out by
                // type and content.
                Comm.OnData += (s, a) => Add(a);
                Comm.OnComPortStateChanged += (s, a) => Add(a);
                Comm.onCommandStatusData += (s, a) => Add(a);
                Comm.onLineData += (s, a) => Add(a);
                Comm.onCentralData += (s, a) => Add(a);
                Comm.onTelephoneData += (s, a) => Add(a);
                Comm.onStringData += (s, a) => Add(a);
                Comm.onByteData += (s, a) => Add(a);
                Comm.onControlledOutputsData += (s, a) => Add(a);
                Comm.onAddOnsData += (s, a) => Add(a);
                Comm.onDateTimeData += (s, a) => Add(a);
                Comm.onCounterData += (s, a) => Add(a);
                // EventManager does not lock: removing a listener while the Send thread raises the
                // event breaks that thread, so the listener stays until the port is closed.
                m_archiveEndEvent = Is5100 ? "ArchiveEnd" : "Archive5200End";
                // Registered before StartListen so an archive end raised right after listening
                // starts is not missed.
                CommonUtilities.EventManager.addListener(m_archiveEndEvent, OnArchiveEnd);
                Comm.StartListen();
            }

            public bool Is5100 { get; private set; }
            public FS5100Comm Comm { get; private set; }
            public AbstractSettings Settings { get; private set; }
            /// <summary>
            /// Set by OnArchiveEnd and left set until ReadArchive resets it.
            /// </summary>
            public readonly ManualResetEvent ArchiveEnded = new ManualResetEvent(false);

            private void OnArchiveEnd(object sender, EventArgs e)
            {
                // EventManager listeners are global by event name, so only this Link's Comm may
                // set this Link's signal.
                if (sender == Comm)
                    ArchiveEnded.Set();
            }

            /// <summary>The model's code for a command's low byte, e.g. 0x30 is 0x5530 or 0x5A30.</summary>
            public int Code(int low)
            {
                return (Is5100 ? 0x5500 : 0x5A00) | low;
            }

            public void Add(EventArgs e)
            {
                lock (m_events)
                {
                    m_events.Add(e);
                    // Wakes every thread waiting in Take so each can scan again for its match.
                    Monitor.PulseAll(m_events);
                }
            }

            /// <summary>Takes the first collected event of type T that matches, waiting up to 10 s.</summary>
            public T Take<T>(Func<T, bool> match = null) where T : EventArgs
            {
                // A fixed deadline keeps wakeups for other events from stretching the total wait
                // past 10 s.
                DateTime deadline = DateTime.UtcNow.AddSeconds(10);
                lock (m_events)
                {
                    for (; ; )
                    {
                        // Scans from the oldest event, so events of the same type are taken in the
                        // order they came.
                        for (int i = 0; i < m_events.Count; i++)
                        {
                            var e = m_events[i] as T;
                            if (e != null && (match == null || match(e)))
                            {
                                m_events.RemoveAt(i);
                                return e;
                            }
                        }
                        TimeSpan left = deadline - DateTime.UtcNow;
                        // Wait releases the lock while waiting and returns false when the
                        // remaining time runs out with no pulse.
                        if (left <= TimeSpan.Zero || !Monitor.Wait(m_events, left))
                            throw new TimeoutException("No " + typeof(T).Name + " within 10 s");
                    }
                }
            }

            /// <summary>Takes every collected event of type T that matches, without waiting.</summary>
            public List<T> TakeAll<T>(Func<T, bool> match) where T : EventArgs
            {
                lock (m_events)
                {
                    var taken = new List<T>();
                    foreach (EventArgs e in m_events)
                        if (e is T && match((T)e))
                            taken.Add((T)e);
                    // Events that are not T give null from "as T", and taken never holds null, so
                    // they stay in the list.
                    m_events.RemoveAll(e => taken.Contains(e as T));
                    return taken;
                }
            }

            public CommandStatus Status(int command)
            {
                // Throws TimeoutException if the command's status does not arrive within 10 s.
                return Take<FS5100Comm.CommandStatusEventArgs>(a => a.Command == command).Status;
            }

            public void Dispose()
            {
                // StopListen is called only while the port is open, since a test may already have
                // closed it.
                if (Comm.ComPortOpened)
                    Comm.StopListen();
                // Removed only after the port is closed, when no Send thread can still be raising
                // the event.
                CommonUtilities.EventManager.removeListener(m_archiveEndEvent, OnArchiveEnd);
            }
        }
    }
}
