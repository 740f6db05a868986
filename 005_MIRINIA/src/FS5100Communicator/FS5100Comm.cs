/*
 * Talks to a panel over a serial port through a command builder, turning public requests into
 * commands and replies into typed events. Each public request only sets a ManualResetEvent; the
 * Send thread polls those events every 100 ms, takes the lowest signalled index, marks the
 * matching pending-reply event, writes the builder's bytes and blocks up to 5 s on ev_endExecute.
 * The Listen thread reads whatever text arrives, raises OnData with it, appends it to
 * m_receivedBytes and hands it to the analyse method of the pending command. On a parsed reply
 * that method clears the buffer, ends the pending state, releases Send and raises the result and
 * an Executed status; when nothing parses in time, waitEndExecute drops the buffer and reports
 * TimeOut instead. Builder and the port fields must be set before StartListen, and StopListen ends
 * both threads, closes the port and clears every queued and pending request.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

using MIRINIA.FS5100Communicator;
using MIRINIA.FS5200Communicator;
using CommonUtilities;
using System.Text;

namespace MIRINIA.FS5100Communicator
{
    /// <summary>
    /// Owns one SerialPort, a Send and a Listen thread, and two tables of reset events that the
    /// threads share: m_waitUIHandler holds queued requests, m_waitExecuteHandler holds the reply
    /// the sent command waits for. Send writes one command and then waits for its reply or a 5 s
    /// time-out before it serves the next request, so queued commands go out strictly one after
    /// another; StartRemoteSettings and StopListen write directly, outside that queue.
    /// </summary>
    public class FS5100Comm
    {
        #region Delegates

        /// <summary>
        /// Handler for every chunk Listen reads, given as bytes; it is raised before the chunk is
        /// matched to a pending command, so it also sees data that no command is waiting for.
        /// </summary>
        public delegate void DataEventHandler(object sender, DataEventArgs args);

        public delegate void ComPortStateChangedEventHandler(object sender, ComPortStateChangedEventArgs args);

        public delegate void RemoteControlChangedEventHandler(object sender, RemoteControlChangedEventArgs args);

        public delegate void EndOfReadingHandler(object sender, EventArgs e);

        public delegate void LineEventHandler(object sender, LineEventArgs args);

        public delegate void ControlledOutputsEventHandler(object sender, ControlledOutputsEventArgs args);

        public delegate void AddOnsEventHandler(object sender, AddOnsEventArgs args);

        public delegate void CentralEventHandler(object sender, CentralEventArgs args);

        /// <summary>
        /// Handler for the outcome of a command, Executed from an analyse method or TimeOut from
        /// waitEndExecute; the command code comes from the FS5100 or FS5200 code enums, chosen by
        /// the builder's runtime type.
        /// </summary>
        public delegate void CommandStatusEventHandler(object sender, CommandStatusEventArgs args);

        public delegate void DateTimeEventHandler(object sender, DateTimeEventArgs args);

        public delegate void CounterEventHandler(object sender, CounterEventArgs args);

        /// <summary>
        /// Handler for raw byte results: archive records and the disabled-line and in-test reads,
        /// told apart by ByteEventArgs.Command.
        /// </summary>
        public delegate void ByteEventHandler(object sender, ByteEventArgs args);

        public delegate void StringEventHandler(object sender, StringEventArgs args);

        public delegate void TelephoneEventHandler(object sender, TelephoneEventArgs args);

        #endregion

        #region Event argument classes

        /// <summary>
        /// Wraps one Listen chunk; the array Listen built is stored as it is, so every subscriber
        /// receives the same instance.
        /// </summary>
        public class DataEventArgs : EventArgs
        {
            public readonly byte[] Data;
            public DataEventArgs(byte[] b)
            {
                Data = b;
            }
        }

        /// <summary>
        /// Opened is true after StartListen opens the port, and false when opening fails or
        /// StopListen closes it.
        /// </summary>
        public class ComPortStateChangedEventArgs : EventArgs
        {
            public readonly bool Opened;
            public ComPortStateChangedEventArgs(bool opened)
            {
                Opened = opened;
            }
        }
        /// <summary>
        /// InRemoteControl is raised true by StartRemoteSettings and false by StopRemoteControl at
        /// the moment of the call, on the caller's thread, not when the panel answers.
        /// </summary>
        public class RemoteControlChangedEventArgs : EventArgs
        {
            public readonly bool InRemoteControl;
            public RemoteControlChangedEventArgs(bool inRemoteControl)
            {
                InRemoteControl = inRemoteControl;
            }
        }
        /// <summary>
        /// Carries the line settings the builder parsed from a read-line reply for m_lineNumber.
        /// </summary>
        public class LineEventArgs : EventArgs
        {
            public readonly AbstractLineSettings LineData;
            public LineEventArgs(AbstractLineSettings lineSettings)
            {
                LineData = lineSettings;
            }
        }

        public class ControlledOutputsEventArgs : EventArgs
        {
            public readonly byte ControlledOutputData;
            public ControlledOutputsEventArgs(byte result)
            {
                ControlledOutputData = result;
            }
        }

        /// <summary>
        /// The three counts are taken in order from the three-element int array the builder returns
        /// for an add-ons read: element 0 lines, 1 outputs, 2 relays.
        /// </summary>
        public class AddOnsEventArgs : EventArgs
        {

            public readonly int NumberOfLines;
            public readonly int NumberOfOutputs;
            public readonly int NumberOfRelays;
            public AddOnsEventArgs(int lines, int outputs, int relays)
            {
                NumberOfLines = lines;
                NumberOfOutputs = outputs;
                NumberOfRelays = relays;
            }
        }

        public class CentralEventArgs : EventArgs
        {
            public readonly AbstractCentralSettings CentralData;
            public CentralEventArgs(AbstractCentralSettings centralSettings)
            {
                CentralData = centralSettings;
            }
        }
        /// <summary>
        /// Command is an enum code cast to int, from the FS5100 or FS5200 code sets depending on
        /// the builder type. Num carries currentNum, the line, telephone or archive index, for
        /// per-item commands, and is null for every status built with the two-argument constructor.
        /// </summary>
        public class CommandStatusEventArgs : EventArgs
        {
            public readonly int Command;
            public readonly CommandStatus Status;
            public readonly Nullable<int> Num;
            public CommandStatusEventArgs(int command, CommandStatus status) : this(command, status, null)
            {
             
            }
            public CommandStatusEventArgs(int command, CommandStatus status,Nullable<int> num)
            {
                Command = command;
                Status = status;
                Num = num;
            }
        }
        /// <summary>
        /// DateTimeData and TimeConstant are the first and second items of the object array the
        /// builder returns for a clock read.
        /// </summary>
        public class DateTimeEventArgs : EventArgs
        {
            public readonly DateTime DateTimeData;
            public readonly int TimeConstant;
            public DateTimeEventArgs(DateTime dateTimeArgs,int timeConstant)
            {
                DateTimeData = dateTimeArgs;
                TimeConstant = timeConstant;
            }
        }
        public class CounterEventArgs : EventArgs
        {
            public readonly int Counter;
            public CounterEventArgs(int counter)
            {
                Counter = counter;
            }
        }
        /// <summary>
        /// Command names the read that produced Bytes, so one handler can tell archive records from
        /// disabled-line and in-test data; for FS5100 those two reads arrive as a one-byte array.
        /// </summary>
        public class ByteEventArgs : EventArgs
        {
            public readonly byte[] Bytes;
            public readonly int Command;
            public ByteEventArgs(byte[] bytes, int command)
            {
                Bytes = bytes;
                Command = command;
            }
        }

        /// <summary>
        /// Message is the text parsed from a text-message reply; LineNumber is m_lineNumber when
        /// the reply parsed, which is the index that was requested.
        /// </summary>
        public class StringEventArgs : EventArgs
        {
            public readonly string Message;
            public readonly int LineNumber;
            public StringEventArgs(String message, int lineNumber)
            {
                Message = message;
                LineNumber = lineNumber;
            }
        }

        /// <summary>
        /// isPulse and Telephone are the first two items of the builder's telephone result, cast to
        /// bool and string; TelephoneNumber is the slot number, 1 to TELEPHONES when all slots are
        /// read in one batch.
        /// </summary>
        public class TelephoneEventArgs : EventArgs
        {
            public readonly bool isPulse;
            public readonly string Telephone;
            public readonly int TelephoneNumber;
            public TelephoneEventArgs(bool isPulse, string telephone, int telephoneNumber)
            {
                this.isPulse = isPulse;
                this.Telephone = telephone;
                this.TelephoneNumber = telephoneNumber;
            }
        }
        #endregion

        #region Class variables

        /// <summary>
        /// Number of archive indexes the FS5200 loop walks when reads use one address byte; 256 is
        /// every value one byte can hold.
        /// </summary>
        private const int archive5200Count = 256;
        /// <summary>
        /// Number of archive indexes walked when reads use two address bytes, 256 × 256; is5200new
        /// selects between the two counts.
        /// </summary>
        private const int archive5200NewCount = 65536;
        /// <summary>
        /// Positions in m_waitUIHandler. WaitAny returns the lowest signalled position, so these
        /// numbers are also the order in which Send serves queued requests: a queued write of all
        /// lines (0) goes before a common command (5), and a delete of the archive (35) goes last.
        /// </summary>
        private const int EV_WRITE_LINES = 0;
        private const int EV_WRITE_LINE = 1;
        private const int EV_DENY_LINE = 2;
        private const int EV_NULL_LINE = 3;
        private const int EV_ALLOW_LINE = 4;
        private const int EV_C_COMMAND = 5;
        private const int EV_READ_LINE = 6;
        private const int EV_READ_ALL_LINES = 7;
        private const int EV_CENTRAL_SETTING_COMMAND = 8;
        private const int EV_ALLOW_CONTROLLED_OUTPUT = 9;
        private const int EV_DENY_CONTROLLED_OUTPUT = 10;
        private const int EV_READ_CONTROLLED_OUTPUTS = 11;
        private const int EV_READ_CENTRAL_SETTINGS = 12;
        private const int EV_WRITE_ALL_CONTROLLED_OUTPUTS = 13;
        private const int EV_STOP_REMOTE_CONTROL = 14;
        private const int EV_READ_ADDONS = 15;
        private const int EV_READ_CLOCK = 16;
        private const int EV_START_ALARM = 17;
        private const int EV_STOP_ALARM = 18;
        private const int EV_READ_FIRE_COUNT = 19;
        private const int EV_SET_CLOCK = 20;
        private const int EV_READ_DISABLED_LINES = 21;
        private const int EV_READ_LINES_IN_TEST = 22;
        private const int EV_WRITE_ALL_LINES_ENABLED = 23;
        private const int EV_WRITE_TEXT_MESSAGE = 24;
        private const int EV_READ_TEXT_MESSAGE = 25;
        private const int EV_READ_ALL_TEXT_MESSAGE = 26;
        private const int EV_WRITE_TELEPHONE = 27;
        private const int EV_WRITE_TELEPHONES = 28;
        private const int EV_READ_TELEPHONE = 29;
        private const int EV_READ_ALL_TELEPHONES = 30;
        private const int EV_WRITE_ALL_TEXT_MESSAGE = 31;
        private const int EV_SET_TIME_CONST = 32;
        private const int EV_SET_NEW_ID = 33;
        private const int EV_READARCHIVE = 34;
        private const int EV_DELETEARCHIVE = 35;

        /// <summary>
        /// Positions in m_waitExecuteHandler, one per kind of pending reply. Listen and
        /// waitEndExecute both take the lowest signalled one to decide which command incoming bytes
        /// or a time-out belong to, so the code keeps only one set at a time; Send sets one just
        /// before each write.
        /// </summary>
        private const int EV_WAIT_C_COMMAND = 0;
        private const int EV_WAIT_READ_LINE = 1;
        private const int EV_WAIT_WRITE_LINE = 2;
        private const int EV_WAIT_NULL_LINE = 3;
        private const int EV_WAIT_DENY_LINE = 4;
        private const int EV_WAIT_ALLOW_LINE = 5;
        private const int EV_WAIT_ALLOW_CONTROLLED_OUTPUT = 6;
        private const int EV_WAIT_DENY_CONTROLLED_OUTPUT = 7;
        private const int EV_WAIT_READ_CONTROLLED_OUTPUTS = 8;
        private const int EV_WAIT_READ_CENTRAL_SETTINGS = 9;
        private const int EV_WAIT_STOP_REMOTE_CONTROL = 10;
        private const int EV_WAIT_READ_ADDONS = 11;
        private const int EV_WAIT_READ_CLOCK = 12;
        private const int EV_WAIT_START_ALARM = 13;
        private const int EV_WAIT_STOP_ALARM = 14;
        private const int EV_WAIT_READ_FIRE_COUNT = 15;
        private const int EV_WAIT_CENTRAL_SETTINGS = 16;
        private const int EV_WAIT_SET_CLOCK = 17;
        private const int EV_WAIT_READ_DISABLED_LINES = 18;
        private const int EV_WAIT_READ_LINES_IN_TEST = 19;
        private const int EV_WAIT_WRITE_TEXT_MESSAGE = 20;
        private const int EV_WAIT_READ_TEXT_MESSAGE = 21;
        private const int EV_WAIT_WRITE_TELEPHONE = 22;
        private const int EV_WAIT_READ_TELEPHONE = 23;
        private const int EV_WAIT_SET_TIME_CONST = 24;
        private const int EV_WAIT_SET_NEW_ID = 25;
        private const int EV_WAIT_READARCHIVE = 26;
        private const int EV_WAIT_DELETEARCHIVE = 27;
        #endregion

        #region EventHandlers
        /// <summary>
        /// Backing delegates for the public events. The On… methods below invoke them on whichever
        /// thread calls: Listen for parsed replies, Send for time-outs, and the caller's thread for
        /// port state, remote-control changes and the stop status raised by StopListen.
        /// </summary>
        private event DataEventHandler dataHandler;
        private event ComPortStateChangedEventHandler comPortStateChangedHandler;
        private event RemoteControlChangedEventHandler remoteControlChangedHandler;
        private event EndOfReadingHandler endOfReadingHandler;
        private event LineEventHandler lineHandler;
        private event ControlledOutputsEventHandler controlledOutputsHandler;
        private event AddOnsEventHandler addOnsHandler;
        private event CentralEventHandler centralHandler;
        private event CommandStatusEventHandler commandStatusHandler;
        private event DateTimeEventHandler dateTimeHandler;
        private event CounterEventHandler counterHandler;
        private event ByteEventHandler byteHandler;
        private event StringEventHandler stringHandler;
        private event TelephoneEventHandler telephoneHandler;


        /// <summary>
        /// Chunks reach this event from the Listen thread, so a UI subscriber has to marshal to its
        /// own thread.
        /// </summary>
        public event DataEventHandler OnData
        {
            add { dataHandler += value; }
            remove { dataHandler -= value; }
        }
        /// <summary>
        /// Copies nothing; the subscribers run synchronously on the Listen thread and delay reading
        /// of the next chunk until they return.
        /// </summary>
        private void OnIncomingData(DataEventArgs e)
        {
            if (dataHandler != null) dataHandler(this, e);
        }
        public event ComPortStateChangedEventHandler OnComPortStateChanged
        {
            add { comPortStateChangedHandler += value; }
            remove { comPortStateChangedHandler -= value; }
        }
        private void OnComPortStateChangedData(ComPortStateChangedEventArgs e)
        {
            if (comPortStateChangedHandler != null) comPortStateChangedHandler(this, e);
        }
        public event RemoteControlChangedEventHandler OnRemoteControlChanged
        {
            add { remoteControlChangedHandler += value; }
            remove { remoteControlChangedHandler -= value; }
        }
        private void OnRemoteControlChangedData(RemoteControlChangedEventArgs e)
        {
            if (remoteControlChangedHandler != null) remoteControlChangedHandler(this, e);
        }

        public event EndOfReadingHandler OnEnd
        {
            add { endOfReadingHandler += value; }
            remove { endOfReadingHandler -= value; }
        }
        private void OnEndOfReading()
        {
            if (endOfReadingHandler != null) endOfReadingHandler(this, EventArgs.Empty);
        }
        /// <summary>
        /// Raised once per parsed read-line reply, both for single reads and for each line of a
        /// batch read.
        /// </summary>
        public event LineEventHandler onLineData
        {
            add { lineHandler += value; }
            remove { lineHandler -= value; }

        }
        private void onLineReceived(LineEventArgs args)
        {
            if (lineHandler != null) lineHandler(this, args);
        }

        /// <summary>
        /// Carries the single byte the builder returns for a controlled-outputs read.
        /// </summary>
        public event ControlledOutputsEventHandler onControlledOutputsData
        {
            add { controlledOutputsHandler += value; }
            remove { controlledOutputsHandler -= value; }
        }
        private void onControlledOutputReceived(ControlledOutputsEventArgs args)
        {
            if (controlledOutputsHandler != null) controlledOutputsHandler(this, args);
        }

        public event AddOnsEventHandler onAddOnsData
        {
            add { addOnsHandler += value; }
            remove { addOnsHandler -= value; }
        }
        private void onAddOnsReceived(AddOnsEventArgs args)
        {
            if (addOnsHandler != null) addOnsHandler(this, args);
        }

        public event CentralEventHandler onCentralData
        {
            add { centralHandler += value; }
            remove { centralHandler -= value; }
        }
        private void onCentralReceived(CentralEventArgs args)
        {
            if (centralHandler != null) centralHandler(this, args);
        }

        /// <summary>
        /// Raised once per finished command with Executed or TimeOut; FS5100 text-message reads and
        /// writes raise neither.
        /// </summary>
        public event CommandStatusEventHandler onCommandStatusData
        {
            add { commandStatusHandler += value; }
            remove { commandStatusHandler -= value; }
        }
        private void onCommandStatusReceived(CommandStatusEventArgs args)
        {
            if (commandStatusHandler != null) commandStatusHandler(this, args);
        }

        /// <summary>
        /// Raised after a clock read parses, with the time and the time constant the panel
        /// reported.
        /// </summary>
        public event DateTimeEventHandler onDateTimeData
        {
            add { dateTimeHandler += value; }
            remove { dateTimeHandler -= value; }
        }
        private void onDateTimeReceived(DateTimeEventArgs args)
        {
            if (dateTimeHandler != null) dateTimeHandler(this, args);
        }

        /// <summary>
        /// Raised after a fire-count read parses, with the int the builder returned.
        /// </summary>
        public event CounterEventHandler onCounterData
        {
            add { counterHandler += value; }
            remove { counterHandler -= value; }
        }
        private void onCounterReceived(CounterEventArgs args)
        {
            if (counterHandler != null) counterHandler(this, args);
        }

        /// <summary>
        /// Raised for each archive record and for disabled-line and in-test reads.
        /// </summary>
        public event ByteEventHandler onByteData
        {
            add { byteHandler += value; }
            remove { byteHandler -= value; }
        }

        private void onByteReceived(ByteEventArgs args)
        {
            if (byteHandler != null) byteHandler(this, args);
        }

        /// <summary>
        /// Raised for each text message read, with the line index it belongs to.
        /// </summary>
        public event StringEventHandler onStringData
        {
            add { stringHandler += value; }
            remove { stringHandler -= value; }
        }

        private void onStringReceived(StringEventArgs args)
        {
            if (stringHandler != null) stringHandler(this, args);
        }

        /// <summary>
        /// Raised for each telephone slot read, single or in the four-slot batch.
        /// </summary>
        public event TelephoneEventHandler onTelephoneData
        {
            add { telephoneHandler += value; }
            remove { telephoneHandler -= value; }
        }
        private void onTelephoneReceived(TelephoneEventArgs args)
        {
            if (telephoneHandler != null) telephoneHandler(this, args);
        }
        #endregion

        /// <summary>
        /// Keep-alive timer created by StartRemoteSettings, pushed back by Listen on every chunk,
        /// and disposed and set to null by StopRemoteControl.
        /// </summary>
        private System.Threading.Timer pingTimer;

        /// <summary>
        /// Chosen by sendTestReadArchive before an FS5200 archive read; true means two address
        /// bytes per read, a 65536-index range and a two-byte record count in each reply.
        /// </summary>
        private bool is5200new;

        #region Class variables

        /// <summary>
        /// Index of the item last sent by a per-item send method; set before the write so that both
        /// Executed and TimeOut statuses report the item that was sent.
        /// </summary>
        private int currentNum;
        /// <summary>
        /// Busy flag behind the "WORKING" EventManager events; set by checkForWorking, cleared by
        /// Listen when nothing is queued or pending, and cleared by StopListen.
        /// </summary>
        private bool isWorking;
        /// <summary>
        /// While true, Listen stops reading the port so that sendTestReadArchive can read the probe
        /// reply itself on the Send thread.
        /// </summary>
        private bool inTest;
        /// <summary>
        /// Recreated by each StartListen and aborted by StopListen; both are background threads.
        /// </summary>
        private Thread Listener, Sender;
        /// <summary>
        /// Auto-reset event that Listen sets when a chunk ends with byte 0x04 and that Send resets
        /// on each pass.
        /// </summary>
        private AutoResetEvent ev_ok;
        /// <summary>
        /// Request events, one per public request. They are ManualResetEvents so a request stays
        /// queued until Send picks it up and resets it; setting one twice before then still yields
        /// one command.
        /// </summary>
        private ManualResetEvent ev_writeLines, ev_writeLine, ev_denyLine, ev_nullLine, ev_allowLine, ev_cCommand, ev_centralSettingsCommand,
            ev_readLine , ev_readAllLines,
            ev_allowControlledOutput, ev_writeAllControlledOutputs,
            ev_writeAllLinesEnabled, ev_denyControlledOutput, ev_readControlledOutputs,
            ev_readCentralSettings, ev_stopRemoteControl,
            ev_readAddOns, ev_readClock, ev_startAlarm,
            ev_stopAlarm,ev_readFireCount,ev_setClock,ev_readDisabledLines,ev_readLinesInTest,
            ev_writeTextMessage,ev_readTextMessage, ev_readAllTextMessage, 
            ev_writeTelephone, ev_writeTelephones, ev_readTelephone, ev_readAllTelephones,
            ev_writeAllTextMessage, ev_setTimeConstant, ev_setNewID,
            ev_readArchive, ev_deleteArchive;

        /// <summary>
        /// Set by an analyse method when a reply parses, releasing the Send thread blocked in
        /// waitEndExecute.
        /// </summary>
        private ManualResetEvent ev_endExecute;
        /// <summary>
        /// The request events indexed by the EV_ constants, polled with WaitAny by Send,
        /// checkForWorking and Listen.
        /// </summary>
        private WaitHandle[] m_waitUIHandler;
        
        /// <summary>
        /// Pending-reply events, one per kind of reply: Send sets one before a write, and an
        /// analyse method or waitEndExecute resets it.
        /// </summary>
        private ManualResetEvent ev_waitReadLine, ev_waitCCommand, ev_waitWriteLine,ev_waitNullLine,
            ev_waitAllowLine, ev_waitDenyLine, ev_waitAllowControlledOutput, ev_waitDenyControlledOutput,
            ev_waitReadControlledOutputs, ev_waitReadCentralSettings, ev_waitStopRemoteControl,
            ev_waitReadAddOns, ev_waitReadClock, ev_waitStartAlarm,
            ev_waitStopAlarm, ev_waitReadFireCount, ev_waitCentralSettings,ev_waitSetClock,
            ev_waitReadDisabledLines, ev_waitReadLinesInTest,
            ev_waitWriteTextMessage,ev_waitReadTextMessage,
            ev_waitWriteTelephone, ev_waitReadTelephone, 
            ev_waitSetTimeConstant, ev_waitSetNewID,ev_waitReadArchive, ev_waitDeleteArchive;
        /// <summary>
        /// The pending-reply events indexed by the EV_WAIT_ constants, used to route incoming bytes
        /// and time-outs.
        /// </summary>
        private WaitHandle[] m_waitExecuteHandler;

        /// <summary>
        /// Bytes of the reply being assembled; several Listen chunks can be appended before the
        /// builder manages to parse them.
        /// </summary>
        private ArrayList m_receivedBytes;
        /// <summary>
        /// Updated from builder.ID whenever a common-command reply parses.
        /// </summary>
        private int m_idNumber;
        /// <summary>
        /// Read by sendSetClock only when Send reaches the clock request, so it must be set before
        /// SetClock is called.
        /// </summary>
        private DateTime m_newDateTime;
        /// <summary>
        /// Read by sendSetConstant, which runs for TimeConstant requests and after every clock
        /// write.
        /// </summary>
        private int m_timeConstant;
        /// <summary>
        /// Settings the write commands are built from; the send methods hand them to
        /// builder.MIRINIASettings before building.
        /// </summary>
        private AbstractSettings m_fsSettings;

        /// <summary>
        /// Line count for the batch reads and the text-message batches; at the default -1 those
        /// loops run zero times.
        /// </summary>
        private int m_numberOfLines = -1;
        /// <summary>
        /// Shared index for single line and text-message requests and overwritten by every batch
        /// loop; a request reads it only when Send gets to it.
        /// </summary>
        private int m_lineNumber;
        /// <summary>
        /// Output index for single allow and deny requests; the last value set before Send picks up
        /// the request is the one sent.
        /// </summary>
        private int m_controlledOutput;
        /// <summary>
        /// Number of telephone slots, 1 to 4, walked by the telephone read and write batches.
        /// </summary>
        private const int TELEPHONES = 4;

        /// <summary>
        /// Slot for single telephone requests and overwritten by the telephone batches; -1 until a
        /// request sets it.
        /// </summary>
        private int m_telephoneNumber = -1;
        /// <summary>
        /// Archive end state: -1 while unknown, 84 as the FS5100 end marker, or the record count an
        /// FS5200 reply reports.
        /// </summary>
        private int archiveCount = -1;


        /// <summary>
        /// Read by InitTheCom when StartListen runs; port is a number, so 3 gives the port name
        /// "COM3".
        /// </summary>
        public int port, baud;

        /// <summary>
        /// Copied to theComm by InitTheCom; changes take effect at the next StartListen.
        /// </summary>
        public Parity parity;
        public StopBits stopBits;

        /// <summary>
        /// Created once in initClass and reused by every StartListen and StopListen pair.
        /// </summary>
        private SerialPort theComm;
        /// <summary>
        /// Set by StartRemoteSettings, cleared by StopRemoteControl and by a stop-remote reply.
        /// </summary>
        private bool m_isInRemoteControl;
        #endregion
        #region Public properties
        /// <summary>
        /// Holds the ID reported by the last parsed common-command reply.
        /// </summary>
        public int IDNumber
        {
            get
            {
                return m_idNumber;
            }
            set
            {
                m_idNumber = value;
            }
        }
        /// <summary>
        /// Sets how many lines and text messages the batch reads and the text-message writes walk;
        /// the write of all lines walks FSSettings.NumberOfLines instead.
        /// </summary>
        public int NumberOfLines
        {
            get
            {
                return m_numberOfLines;
            }
            set
            {
                m_numberOfLines = value;
            }
        }
        /// <summary>
        /// Must be set before any write request; sendWriteLine checks indexes against its
        /// AllLineSettings length.
        /// </summary>
        public AbstractSettings FSSettings
        {
            get
            {
                return m_fsSettings;
            }
            set
            {
                m_fsSettings = value;
            }
        }
        /// <summary>
        /// Value the next clock write sends.
        /// </summary>
        public DateTime NewDateTime
        {
            get { return m_newDateTime; }
            set { m_newDateTime = value; }
        }
        /// <summary>
        /// Value sent by the next time-constant write, including the one queued after each clock
        /// write.
        /// </summary>
        public int TimeConstant
        {
            get { return m_timeConstant; }
            set { m_timeConstant = value; }
        }

        /// <summary>
        /// Reads the port directly; theComm exists from the constructor on, so this never throws
        /// for a null port.
        /// </summary>
        public bool ComPortOpened
        {
            get { return theComm.IsOpen; }
        }
        private FSCommandBulider builder;

        /// <summary>
        /// Must be set before StartListen; every send method builds from it, and its runtime type,
        /// FS5100CommandBuilder or not, picks which code enum statuses use and how archives are
        /// read.
        /// </summary>
        public FSCommandBulider Builder
        {
            set { builder = value; }
            get { return builder; }
        }

        /// <summary>
        /// Turns false as soon as StopRemoteControl is called, before the stop command has been
        /// sent.
        /// </summary>
        public bool isInRemoteControl
        {
            get
            {
                return m_isInRemoteControl;
            }
        }

        #endregion
       
        /// <summary>
        /// Only creates the port and events; Builder, FSSettings and the port fields are set
        /// afterwards, before StartListen.
        /// </summary>
        public FS5100Comm()
        {
            initClass();
        }

        /// <summary>
        /// Opens the port with the current port fields and starts the two worker threads; a failed
        /// open is reported as Opened false and the exception is passed on, so no thread starts.
        /// </summary>
        public void StartListen()
        {
            InitTheCom();
            try
            {
                theComm.Open();
            }
            catch
            {
                OnComPortStateChangedData(new ComPortStateChangedEventArgs(false));
                throw;
            }

            // Both threads are created only after a successful open, because Listen reads theComm
            // from its first pass.
            Sender = new Thread(Send);

            Listener = new Thread(Listen);

            // Background threads do not keep the process alive if StopListen is never called.
            Sender.IsBackground = true;
            Listener.IsBackground = true;

            Listener.Start();
            Sender.Start();

            
            // Raised on the caller's thread once both threads are running.
            OnComPortStateChangedData(new ComPortStateChangedEventArgs(true));
        }

        /// <summary>
        /// Shuts down in a fixed order: stop request taken over, threads stopped, stop command sent
        /// directly if needed, busy flag cleared, port closed, buffer and events cleared.
        /// </summary>
        public void  StopListen()
        {
            // Serialises concurrent calls so two stops cannot interleave their port and thread
            // work.
            lock (this)
            {
 
            // StopRemoteControl, here or by the caller just before, only queues the stop command.
            // Once both threads are stopped it is sent from here, unread input dropped first, and
            // its reply awaited (any reply counts, as in analyseStopRemoteControl; at most 5 s),
            // so the panel leaves remote control before the port closes.
            if (isInRemoteControl)
            {
                this.StopRemoteControl();
            }
            // Tested before the threads stop: a stop still queued in ev_stopRemoteControl or sent
            // but unanswered in ev_waitStopRemoteControl both count; WaitOne(0) only tests these
            // manual-reset events and leaves them set.
            bool stopRemote = ev_stopRemoteControl.WaitOne(0, false) || ev_waitStopRemoteControl.WaitOne(0, false);

            if (Sender != null && Sender.IsAlive)
            {
                // Send catches the ThreadAbortException and ends; each Join waits at most one
                // second.
                Sender.Abort();
                Sender.Join(1000);
            }
            if (Listener != null && Listener.IsAlive)
            {
                // Listen has no catch, so the abort ends it wherever it is, possibly in the middle
                // of an analyse method.
                Listener.Abort();
                Listener.Join(1000);
            }
            if (stopRemote && theComm.IsOpen)
            {
                theComm.DiscardInBuffer();
                sendStopRemoteControl();
                string reply = string.Empty;
                for (int i = 0; i < 50 && reply.IndexOf((char)0x04) < 0; i++)
                {
                    Thread.Sleep(100);
                    if (theComm.BytesToRead > 0)
                        reply += theComm.ReadExisting();
                }
                // The status uses the code enum matching the builder type, as the analyse methods
                // do.
                int command = builder is FS5100CommandBuilder ? (int)FS5100CCommandCodes.STOP_REMOTE_CONTROL : (int)FS5200CCommandCodes.STOP_REMOTE_CONTROL;
                onCommandStatusReceived(new CommandStatusEventArgs(command, reply.IndexOf((char)0x04) < 0 ? CommandStatus.TimeOut : CommandStatus.Executed));
            }

            // Ends a busy period that Listen can no longer end, because it has been stopped.
            if(isWorking)
            {
                isWorking = false;
                EventManager.raise("WORKING", this, false);
            }


            if (theComm.IsOpen)
            {
                theComm.Close();

                // Invokes the handler directly on the caller's thread, with the same meaning as
                // OnComPortStateChangedData.
                if (comPortStateChangedHandler != null)
                    comPortStateChangedHandler(this, new ComPortStateChangedEventArgs(false));
            }

            // Drops any partial reply so the next session starts from an empty buffer.
            m_receivedBytes.Clear();
             
            // Clears every queued request and pending reply, so a later StartListen does not
            // replay commands queued before the stop.
            resetEvents();

            }
        }
        /// <summary>
        /// Resets all 28 pending-reply events and all 36 request events; ev_endExecute and ev_ok
        /// are not part of either table.
        /// </summary>
        private void resetEvents()
        {
            
            ev_waitReadLine.Reset();
            ev_waitCCommand.Reset();
            ev_waitWriteLine.Reset();
            ev_waitNullLine.Reset();
            ev_waitAllowLine.Reset();
            ev_waitDenyLine.Reset();
            ev_waitAllowControlledOutput.Reset();
            ev_waitDenyControlledOutput.Reset();
            ev_waitReadControlledOutputs.Reset();
            ev_waitReadCentralSettings.Reset();
            ev_waitStopRemoteControl.Reset();
            ev_waitReadAddOns.Reset();
            ev_waitReadClock.Reset();
            ev_waitStartAlarm.Reset();
            ev_waitStopAlarm.Reset();
            ev_waitReadFireCount.Reset();
            ev_waitCentralSettings.Reset();
            ev_waitSetClock.Reset();
            ev_waitReadDisabledLines.Reset();
            ev_waitReadLinesInTest.Reset();
            ev_waitWriteTextMessage.Reset();
            ev_waitReadTextMessage.Reset();
            ev_waitWriteTelephone.Reset();
            ev_waitReadTelephone.Reset();
            ev_waitReadArchive.Reset();
            ev_waitDeleteArchive.Reset();
            ev_waitSetTimeConstant.Reset();
            ev_waitSetNewID.Reset();





            ev_cCommand.Reset();
            ev_writeLines.Reset();
            ev_writeLine.Reset();
            ev_denyLine.Reset();
            ev_nullLine.Reset();
            ev_allowLine.Reset();
            ev_readLine.Reset();
            ev_readAllLines.Reset();
            ev_centralSettingsCommand.Reset();
            ev_allowControlledOutput.Reset();
            ev_denyControlledOutput.Reset();
            ev_readControlledOutputs.Reset();
            ev_readCentralSettings.Reset();
            ev_writeAllControlledOutputs.Reset();
            ev_stopRemoteControl.Reset();
            ev_readAddOns.Reset();
            ev_readClock.Reset();
            ev_startAlarm.Reset();
            ev_stopAlarm.Reset();
            ev_readFireCount.Reset();
            ev_setClock.Reset();
            ev_readDisabledLines.Reset();
            ev_readLinesInTest.Reset();
            ev_writeAllLinesEnabled.Reset();
            ev_writeTextMessage.Reset();
            ev_readTextMessage.Reset();
            ev_readAllTextMessage.Reset();
            ev_writeTelephone.Reset();
            ev_writeTelephones.Reset();
            ev_readTelephone.Reset();
            ev_readAllTelephones.Reset();
            ev_writeAllTextMessage.Reset();
            ev_readArchive.Reset();
            ev_deleteArchive.Reset();
            ev_setTimeConstant.Reset();
            ev_setNewID.Reset();


        }


        #region Public functions
        /// <summary>
        /// Enters remote control: the start command is written at once on the caller's thread,
        /// outside the Send queue, and no reply is awaited or parsed.
        /// </summary>
        public void StartRemoteSettings()
        {
            byte[] startRemote = builder.WriteRemoteCommand();

            Write(startRemote);

            // Set right after the write, whether or not the panel accepted the command.
            m_isInRemoteControl = true;
            
            // The keep-alive ping sends a common command after 90 s with no data. Listen restarts
            // this timer whenever bytes arrive. A timer left from an earlier start is stopped.
            if (pingTimer != null)
                pingTimer.Dispose();
            pingTimer = new Timer(new TimerCallback(Ping), null, 90000, 90000);
            OnRemoteControlChangedData(new RemoteControlChangedEventArgs(true));
        }
        /// <summary>
        /// Runs on a thread-pool thread; it only queues a common command, which Send sends in its
        /// turn.
        /// </summary>
        private void Ping(object state)
        {            
            CommonCommand();
        }
        /// <summary>
        /// Only queues the stop command; the flag, timer and event change at once on the caller's
        /// thread, while the command goes out when Send reaches request 14 or from StopListen.
        /// </summary>
        public void StopRemoteControl()
        {
            ev_stopRemoteControl.Set();
            if (pingTimer != null)
                pingTimer.Dispose();
            pingTimer = null;
            m_isInRemoteControl = false;
            OnRemoteControlChangedData(new RemoteControlChangedEventArgs(false));

        }
        /// <summary>
        /// Queues a common command; its reply refreshes IDNumber through analyseCommand.
        /// </summary>
        public void CommonCommand()
        {
            
            ev_cCommand.Set();
        }
        public void WriteAllLines()
        {
            ev_writeLines.Set();
        }

        /// <summary>
        /// Queues an allow or deny command for each output from 1 to FSSettings.NumberOfOutputs,
        /// chosen from the bits of EnabledControlledOutputsByte.
        /// </summary>
        public void WriteAllControlledOutputs()
        {
            ev_writeAllControlledOutputs.Set();
        }

        public void WriteLine(int index)
        {
             m_lineNumber = index;
             ev_writeLine.Set();
        }
        /// <summary>
        /// Writes the text message of one line; the index shares m_lineNumber with the line
        /// requests.
        /// </summary>
        public void SendTextMessage(int index)
        {
            m_lineNumber = index;
            ev_writeTextMessage.Set();
        }
        /// <summary>
        /// Queues reads of text messages 1 to NumberOfLines.
        /// </summary>
        public void ReadAllTextMessage()
        {
            ev_readAllTextMessage.Set();
        }
        public void WriteAllTextMessage()
        {
            ev_writeAllTextMessage.Set();
        }

        /// <summary>
        /// Queues reads of telephone slots 1 to 4.
        /// </summary>
        public void ReadAllTelephones()
        {
            ev_readAllTelephones.Set();
        }

        /// <summary>
        /// Clears the format flag so that the FS5200 probe decides it again; FS5100 reads ignore
        /// it.
        /// </summary>
        public void ReadArchive()
        {
            is5200new = false;
            ev_readArchive.Set();
            
        }
        
        /// <summary>
        /// Index 1 is the first line; the batch loops count from 1 as well.
        /// </summary>
        public void ReadLine(int index)
        {
            m_lineNumber = index;
            
            ev_readLine.Set();
        }

        public void ReadTextLine(int index)
        {
            m_lineNumber = index;
            ev_readTextMessage.Set();
        }

        /// <summary>
        /// Queues three reads that Send serves in index order: all lines (7), then disabled lines
        /// (21), then lines in test (22).
        /// </summary>
        public void ReadAllLine()
        {
 
                ev_readAllLines.Set();
                ev_readLinesInTest.Set();
                ev_readDisabledLines.Set();

                
        }
        /// <summary>
        /// The slot is passed to the builder as given; this class applies no range check to
        /// telephone slots.
        /// </summary>
        public void WriteTelephone(int telephone)
        {
            m_telephoneNumber = telephone;
            ev_writeTelephone.Set();
            
            
        }

        public void WriteTelephones()
        {
            ev_writeTelephones.Set();

        }

        /// <summary>
        /// The slot number is also reported as TelephoneNumber in the result event.
        /// </summary>
        public void ReadTelephone(int index)
        {
            m_telephoneNumber = index;
            ev_readTelephone.Set();
        }


        

        public void AllowLine(int index)
        {
            m_lineNumber = index;
            ev_allowLine.Set();
        }
        public void DenyLine(int index)
        {
            m_lineNumber = index;
            ev_denyLine.Set();
        }



        /// <summary>
        /// Same single-index pattern as AllowLine and DenyLine: one shared field, one request
        /// event.
        /// </summary>
        public void NullLine(int index)
        {
            m_lineNumber = index;
            ev_nullLine.Set();
        }
        /// <summary>
        /// Writes the central settings from FSSettings when Send reaches request 8.
        /// </summary>
        public void CentralSettingsCommand()
        {
            ev_centralSettingsCommand.Set();
        }

        /// <summary>
        /// After the new ID is confirmed, analyseSetID queues a common command, whose reply updates
        /// IDNumber.
        /// </summary>
        public void NewIDCommand()
        {
            ev_setNewID.Set();
        }

        public void AllowControlledOutput (int index)
        {
            m_controlledOutput = index;
            ev_allowControlledOutput.Set();
        }
        public void DenyControlledOutput(int index)
        {
            m_controlledOutput = index;
            ev_denyControlledOutput.Set();
        }
        public void ReadAllControlledOutputs()
        {
            ev_readControlledOutputs.Set();
        }
        public void ReadCentralSettings()
        {
            ev_readCentralSettings.Set();
        }
        /// <summary>
        /// Send serves these by index, not call order: all lines (7), controlled outputs (11),
        /// central settings (12), add-ons (15), clock (16), fire count (19), disabled lines (21),
        /// lines in test (22), telephones (30).
        /// </summary>
        public void ReadAllSettingsFS5100()
        {
            ev_readCentralSettings.Set();
            ev_readAllTelephones.Set();
            ev_readAllLines.Set();
            ev_readLinesInTest.Set();
            ev_readDisabledLines.Set();
            ev_readControlledOutputs.Set();
            ev_readAddOns.Set();
            ev_readClock.Set();
            ev_readFireCount.Set();
            

        }

        /// <summary>
        /// Same as the FS5100 set plus text messages (26), served between lines in test (22) and
        /// telephones (30).
        /// </summary>
        public void ReadAllSettingsFS5200()
        {
            ev_readCentralSettings.Set();
            ev_readAllTelephones.Set();
            ev_readAllLines.Set();
            ev_readLinesInTest.Set();
            ev_readDisabledLines.Set();
            ev_readControlledOutputs.Set();
            ev_readAllTextMessage.Set();
            ev_readAddOns.Set();
            ev_readClock.Set();
            ev_readFireCount.Set();
            
        }
        /// <summary>
        /// Served as lines (0), central settings (8), clock (20), telephones (28), text messages
        /// (31); the clock case then queues a time-constant write (32), which runs last.
        /// </summary>
        public void WriteAllSettingsFS5200()
        {
            ev_centralSettingsCommand.Set();
            ev_writeLines.Set();
            ev_writeAllTextMessage.Set();
            ev_writeTelephones.Set();
            ev_setClock.Set();
            
            

        }

        /// <summary>
        /// Served as lines (0), central settings (8), controlled outputs (13), enabled lines (23),
        /// telephones (28).
        /// </summary>
        public void WriteAllSettingsFS5100()
        {
            ev_centralSettingsCommand.Set();
            ev_writeLines.Set();
            ev_writeAllLinesEnabled.Set();
            ev_writeAllControlledOutputs.Set();
            ev_writeTelephones.Set();


        }

        /// <summary>
        /// Sends a deny command for each line whose LineDisabled is set and an allow command for
        /// every other line.
        /// </summary>
        public void WriteAllEnabledLines()
        {
            ev_writeAllLinesEnabled.Set();
        }

        public void ReadAddOns()
        {
            ev_readAddOns.Set();
        }
        public void ReadClock()
        {
            ev_readClock.Set();
        }
        /// <summary>
        /// Start and stop alarm are single commands with one reply each, no index.
        /// </summary>
        public void StartAlarm()
        {
            ev_startAlarm.Set();
        }
        public void StopAlarm()
        {
            ev_stopAlarm.Set();
        }
        public void ReadFireCount()
        {
            ev_readFireCount.Set();
        }


        /// <summary>
        /// Also queues a time-constant write, because the clock case in Send sets
        /// ev_setTimeConstant after its reply or time-out.
        /// </summary>
        public void SetClock()
        {
            ev_setClock.Set();
        }
        public void ReadDisabledLines()
        {
            ev_readDisabledLines.Set();
        }
        public void ReadLinesInTest()
        {
            ev_readLinesInTest.Set();
        }

        #endregion

        #region Private functions

        #region Sendings
        /// <summary>
        /// Writes the common command; analyseCommand completes it.
        /// </summary>
        private void sendCommonCommand()
        {
            byte[] commonCommand = builder.CommonCommand();
            Write(commonCommand);
        }
        /// <summary>
        /// Checks the index against the settings' line array before building; an out-of-range index
        /// throws, and Send reports the pending write as timed out.
        /// </summary>
        private void sendWriteLine(int index)
        {
            if (index < 1 || index > m_fsSettings.AllLineSettings.Length)
                throw new ArgumentOutOfRangeException("index", "Out of range");
            // The builder reads settings from MIRINIASettings, so they are assigned before every
            // write command is built.
            builder.MIRINIASettings = m_fsSettings;
            byte[] writeLine = builder.WriteLineCommand(index);
            // Recorded before the write so that a time-out also reports which line was sent.
            currentNum = index;
            theComm.Write(writeLine, 0, writeLine.Length);
        }

        /// <summary>
        /// Builds the command for one telephone slot from the current settings.
        /// </summary>
        private void sendWriteTelephone(int index)
        {
            
            builder.MIRINIASettings = m_fsSettings;
            byte[] writeTelephoneCommand = builder.WriteTelephoneCommand(index);
            currentNum = index;
            theComm.Write(writeTelephoneCommand, 0, writeTelephoneCommand.Length);
        }

        /// <summary>
        /// Text messages are indexed per line, so the same bound as line writes applies: 1 to
        /// AllLineSettings.Length.
        /// </summary>
        private void sendWriteTextMessage(int index)
        {
            if (index < 1 || index > m_fsSettings.AllLineSettings.Length)
                throw new ArgumentOutOfRangeException("index", "Out of range");

            builder.MIRINIASettings = m_fsSettings;
            byte[] writeLine = builder.WriteTextMessageCommand(index);

            currentNum = index;
            theComm.Write(writeLine, 0, writeLine.Length);
        }




        /// <summary>
        /// Read commands need no settings; only the index is passed to the builder.
        /// </summary>
        private void sendReadLine(int index)
        {
            byte[] readLine = builder.ReadLineCommand(index);
            currentNum = index;
            Write(readLine);
        }

        private void sendReadTextMessage(int index)
        {
            byte[] readCommand = builder.ReadTextMessageCommand(index);
            currentNum = index;
            Write(readCommand);
        }


        private void sendReadTelephone(int index)
        {
            byte[] readCommand = builder.ReadTelephoneCommand(index);
            currentNum = index;
            Write(readCommand);
        }

        /// <summary>
        /// numAddressBytes is 1 for FS5100 and old FS5200 archives and 2 for the new FS5200 format;
        /// currentNum becomes the index for the statuses.
        /// </summary>
        private void sendReadArchive(int index, int numAddressBytes)
        {
            byte[] readCommand = builder.ReadArchiveCommand(index,numAddressBytes);
            currentNum = index;
            Write(readCommand);
        }

        /// <summary>
        /// Probes the FS5200 archive format on the Send thread and records the result in is5200new
        /// and archiveCount; the return value is true when no answer came or a count was read,
        /// false otherwise.
        /// </summary>
        private bool sendTestReadArchive(int index, int numAddressBytes)
        {
            try
            {
                // Stops Listen from reading, so this method gets the whole reply from the port.
                inTest = true;
                // Reads index 1 with two address bytes, the new format's request.
                byte[] readCommand = builder.ReadArchiveCommand(index, numAddressBytes);
                Write(readCommand);
                ArrayList a = new ArrayList(readCommand);

                hex2Ascii(a);


                // 800 ms is the only wait for the answer; whatever has arrived by then is treated
                // as the full reply.
                Thread.Sleep(800);

                string response = theComm.ReadExisting();
                
                // No answer at all means the older one-byte format; archiveCount keeps the -1 set
                // by the caller.
                if(string.IsNullOrEmpty(response))
                {
                    is5200new = false;
                    inTest = false;
                    return true;
                }

                
                // Turned into bytes the same way Listen turns chunks into bytes, so the builder
                // parses probe and normal replies alike.
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(response);
                ArrayList t = new ArrayList(buffer);
                hex2Ascii(t);
                List<byte> result = builder.getReadArchive(t);
     
                // An unparsable reply returns false with is5200new left false.
                if (result == null)
                {
                    is5200new = result != null;
                    return false;

                }
                if (result.Count < 1)
                {
                    is5200new = result != null;                    
                    return false;
                }
                // A parsed reply means the panel understood the two-byte request, so the new
                // format is used.
                is5200new = result != null;

                // The record count sits in bytes 11 (high) and 9 (low): 0x01 and 0x2C give 256 +
                // 44 = 300 records.
                byte high = result[11];
                byte low = result[9];



                archiveCount = (high << 8) + low;

            }
            catch
            {
                // A reply too short for the count falls back to the older format, as no answer does.
                is5200new = false;
                return false;
            }
            finally
            {
                // Runs on every exit, so Listen resumes reading even when the probe throws.
                inTest = false;
            }
            return true;
        }


        /// <summary>
        /// Formats bytes as "$XX " pairs, e.g. 0x02 and 0x41 give "$02 $41 ".
        /// </summary>
        private string hex2Ascii(ArrayList response)
        {
            string s = string.Empty;
            foreach (byte b in response)
            {
                s += "$";
                s += b.ToString("X2") + " ";
            }
            return s;
        }



        /// <summary>
        /// Allow, deny and null line commands share a pattern: settings assigned, command built for
        /// the index, index recorded, bytes written.
        /// </summary>
        private void sendAllowLine(int index)
        {
            builder.MIRINIASettings = m_fsSettings;
            byte[] allowLine = builder.AllowLineCommand(index);
            currentNum = index;
            
            Write(allowLine);
        }

        private void sendDenyLine(int index)
        {
            builder.MIRINIASettings = m_fsSettings;
            byte[] denyLine = builder.DenyLineCommand(index);
            currentNum = index;
            Write(denyLine);
        }

        private void sendNullLine(int index)
        {
            builder.MIRINIASettings = m_fsSettings;
            byte[] nullLine = builder.NullLineCommand(index);
            currentNum = index;
            Write(nullLine);
        }
        /// <summary>
        /// Builds the central-settings write from the current FSSettings.
        /// </summary>
        private void sendCentralCommand()
        {
            builder.MIRINIASettings = m_fsSettings;
            byte[] centralSettings = builder.WriteCentralCommand();
            Write(centralSettings);
        }

        private void sendAllowControlledOutput(int index)
        {
            builder.MIRINIASettings = m_fsSettings;
            byte[] controlledOutputCommand = builder.AllowControlledOutputCommand(index);
            currentNum = index;
            Write(controlledOutputCommand);
        }
        private void sendDenyControlledOutput(int index)
        {
            
            byte[] controlledOutputCommand = builder.DenyControlledOutputCommand(index);
            currentNum = index;
            Write(controlledOutputCommand);
        }
        private void sendReadControlledOutputs()
        {
            byte[] readCommand = builder.ReadControlledOutputsCommand();
            Write(readCommand);
        }
        private void sendReadCentralSettings()
        {
            byte[] readCentralSettings = builder.ReadCentralSettingsCommand();
            Write(readCentralSettings);
        }
        /// <summary>
        /// Used by the Send queue and directly by StopListen after both threads have stopped.
        /// </summary>
        private void sendStopRemoteControl()
        {
            byte[] lockKeys = builder.StopRemoteCommand();

            Write(lockKeys);
        }
        private void sendReadAddons()
        {
            byte[] readAddOns = builder.ReadAddOns();
            Write(readAddOns);
        }
        private void sendReadClock()
        {
            byte[] readClock = builder.ReadClock();
            Write(readClock);
        }
        private void sendStartAlarm()
        {
            byte[] startAlarm = builder.StartAlarm();
            
            Write(startAlarm);
        }
        
        private void sendStopAlarm()
        {
            byte[] stopAlarm = builder.StopAlarm();

            Write(stopAlarm);
        }
        private void sendReadFireCount()
        {
            byte[] cmd =  builder.ReadFireCount();

            Write(cmd);
        }

        /// <summary>
        /// Sends whatever NewDateTime holds when Send reaches the request.
        /// </summary>
        private void sendSetClock()
        {
            byte[] setClock = builder.SetClock(m_newDateTime);

            Write(setClock);
        }

        /// <summary>
        /// Sends TimeConstant; runs for explicit requests and after each clock write.
        /// </summary>
        private void sendSetConstant()
        {
            byte[] setConstant = builder.SetConstant(m_timeConstant);

           Write(setConstant);
        }
        /// <summary>
        /// The new ID is taken from the settings by the builder, not from IDNumber.
        /// </summary>
        private void sendSetNewID()
        {
            builder.MIRINIASettings = m_fsSettings;
            byte[] setNewId = builder.NewIdCommand();

            Write(setNewId);
        }
        /// <summary>
        /// This command serves the disabled-lines request; its reply is parsed by
        /// analyseReadDisabledLines.
        /// </summary>
        private void sendReadEnabledLines()
        {
            byte[] readEnabledLines = builder.ReadEnabledLines();
            Write(readEnabledLines);
        }

        private void sendReadLinesInTest()
        {
            byte[] readLinesInTest = builder.ReadLinesInTest();
            Write(readLinesInTest);
        }


        #endregion

        #region Initialization functions
        /// <summary>
        /// Creates the port and all events and fills both WaitHandle tables; the tables must be
        /// complete before the threads start, because WaitAny throws on a null element.
        /// </summary>
        private void initClass()
        {
            
            m_isInRemoteControl = false;

            // Port settings are applied later by InitTheCom, so one instance can reopen with new
            // settings.
            theComm = new SerialPort();
            #region Initialize receiver and sender variables

            {
                // Both start unsignalled, so neither thread sees a finished reply before the first
                // command.
                ev_ok = new AutoResetEvent(false);
                ev_endExecute = new ManualResetEvent(false);

                
                #region Variables and handlers
                // Listen adds to this list while a command's time-out on the Send thread clears it.
                m_receivedBytes = ArrayList.Synchronized(new ArrayList());
             
                ev_cCommand = new ManualResetEvent(false);
                ev_writeLines = new ManualResetEvent(false);
                ev_writeLine = new ManualResetEvent(false);
                ev_denyLine = new ManualResetEvent(false);
                ev_nullLine = new ManualResetEvent(false);
                ev_allowLine = new ManualResetEvent(false);
                ev_readLine = new ManualResetEvent(false);
                ev_readAllLines = new ManualResetEvent(false);
                ev_centralSettingsCommand = new ManualResetEvent(false);
                ev_allowControlledOutput = new ManualResetEvent(false);
                ev_denyControlledOutput = new ManualResetEvent(false);
                ev_readControlledOutputs = new ManualResetEvent(false);
                ev_readCentralSettings = new ManualResetEvent(false);
                ev_writeAllControlledOutputs = new ManualResetEvent(false);
                ev_stopRemoteControl = new ManualResetEvent(false);
                ev_readAddOns = new ManualResetEvent(false);
                ev_readClock = new ManualResetEvent(false);
                ev_startAlarm = new ManualResetEvent(false);
                ev_stopAlarm = new ManualResetEvent(false);
                ev_readFireCount = new ManualResetEvent(false);
                ev_setClock = new ManualResetEvent(false);
                ev_readDisabledLines = new ManualResetEvent(false);
                ev_readLinesInTest = new ManualResetEvent(false);
                ev_writeAllLinesEnabled = new ManualResetEvent(false);
                ev_writeTextMessage = new ManualResetEvent(false);
                ev_readTextMessage = new ManualResetEvent(false);
                ev_readAllTextMessage = new ManualResetEvent(false);
                ev_writeTelephone = new ManualResetEvent(false);
                ev_writeTelephones = new ManualResetEvent(false);
                ev_readTelephone = new ManualResetEvent(false);
                ev_readAllTelephones = new ManualResetEvent(false);
                ev_writeAllTextMessage = new ManualResetEvent(false);
                ev_setTimeConstant = new ManualResetEvent(false);
                ev_setNewID = new ManualResetEvent(false);
                ev_readArchive = new ManualResetEvent(false);
                ev_deleteArchive = new ManualResetEvent(false);
               
                #endregion
                // Sized EV_DELETEARCHIVE + 1 and filled at every index 0 to 35; a new request
                // needs a constant, a larger size and an entry here. WaitAny also accepts at most
                // 64 handles.
                m_waitUIHandler = new WaitHandle[36];
                m_waitUIHandler[EV_WRITE_LINES] = ev_writeLines;
                m_waitUIHandler[EV_WRITE_LINE] = ev_writeLine;
                m_waitUIHandler[EV_ALLOW_LINE] = ev_allowLine;
                m_waitUIHandler[EV_DENY_LINE] = ev_denyLine;
                m_waitUIHandler[EV_NULL_LINE] = ev_nullLine;
                m_waitUIHandler[EV_C_COMMAND] = ev_cCommand;
                m_waitUIHandler[EV_READ_LINE] = ev_readLine;
                m_waitUIHandler[EV_READ_ALL_LINES] = ev_readAllLines;
                m_waitUIHandler[EV_CENTRAL_SETTING_COMMAND] = ev_centralSettingsCommand;
                m_waitUIHandler[EV_ALLOW_CONTROLLED_OUTPUT] = ev_allowControlledOutput;
                m_waitUIHandler[EV_DENY_CONTROLLED_OUTPUT] = ev_denyControlledOutput;
                m_waitUIHandler[EV_READ_CONTROLLED_OUTPUTS] = ev_readControlledOutputs;
                m_waitUIHandler[EV_READ_CENTRAL_SETTINGS] = ev_readCentralSettings;
                m_waitUIHandler[EV_WRITE_ALL_CONTROLLED_OUTPUTS] = ev_writeAllControlledOutputs;
                m_waitUIHandler[EV_STOP_REMOTE_CONTROL] = ev_stopRemoteControl;
                m_waitUIHandler[EV_READ_ADDONS] = ev_readAddOns;
                m_waitUIHandler[EV_READ_CLOCK] = ev_readClock;
                m_waitUIHandler[EV_START_ALARM] = ev_startAlarm;
                m_waitUIHandler[EV_STOP_ALARM] = ev_stopAlarm;
                m_waitUIHandler[EV_READ_FIRE_COUNT] = ev_readFireCount;
                m_waitUIHandler[EV_SET_CLOCK] = ev_setClock;
                m_waitUIHandler[EV_READ_DISABLED_LINES] = ev_readDisabledLines;
                m_waitUIHandler[EV_READ_LINES_IN_TEST] = ev_readLinesInTest;
                m_waitUIHandler[EV_WRITE_ALL_LINES_ENABLED] = ev_writeAllLinesEnabled;
                m_waitUIHandler[EV_WRITE_TEXT_MESSAGE] = ev_writeTextMessage;
                m_waitUIHandler[EV_READ_TEXT_MESSAGE] = ev_readTextMessage;
                m_waitUIHandler[EV_READ_ALL_TEXT_MESSAGE] = ev_readAllTextMessage;
                m_waitUIHandler[EV_WRITE_TELEPHONE] = ev_writeTelephone;
                m_waitUIHandler[EV_WRITE_TELEPHONES] = ev_writeTelephones;
                m_waitUIHandler[EV_READ_TELEPHONE] = ev_readTelephone;
                m_waitUIHandler[EV_READ_ALL_TELEPHONES] = ev_readAllTelephones;
                m_waitUIHandler[EV_WRITE_ALL_TEXT_MESSAGE] = ev_writeAllTextMessage;
                m_waitUIHandler[EV_SET_TIME_CONST] = ev_setTimeConstant;
                m_waitUIHandler[EV_SET_NEW_ID] = ev_setNewID;
                m_waitUIHandler[EV_READARCHIVE] = ev_readArchive;
                m_waitUIHandler[EV_DELETEARCHIVE] = ev_deleteArchive;
               
                // Every pending-reply event starts unsignalled, so Listen routes nothing until
                // Send marks a command.
                ev_waitReadLine = new ManualResetEvent(false);
                ev_waitCCommand = new ManualResetEvent(false);
                ev_waitWriteLine = new ManualResetEvent(false);
                ev_waitNullLine = new ManualResetEvent(false);
                ev_waitAllowLine = new ManualResetEvent(false);
                ev_waitDenyLine = new ManualResetEvent(false);
                ev_waitAllowControlledOutput = new ManualResetEvent(false);
                ev_waitDenyControlledOutput = new ManualResetEvent(false);
                ev_waitReadControlledOutputs = new ManualResetEvent(false);
                ev_waitReadCentralSettings = new ManualResetEvent(false);
                ev_waitStopRemoteControl = new ManualResetEvent(false);
                ev_waitReadAddOns = new ManualResetEvent(false);
                ev_waitReadClock = new ManualResetEvent(false);
                ev_waitStartAlarm = new ManualResetEvent(false);
                ev_waitStopAlarm = new ManualResetEvent(false);
                ev_waitReadFireCount = new ManualResetEvent(false);
                ev_waitCentralSettings = new ManualResetEvent(false);
                ev_waitSetClock = new ManualResetEvent(false);
                ev_waitReadDisabledLines = new ManualResetEvent(false);
                ev_waitReadLinesInTest = new ManualResetEvent(false);
                ev_waitWriteTextMessage = new ManualResetEvent(false);
                ev_waitReadTextMessage = new ManualResetEvent(false);
                ev_waitWriteTelephone = new ManualResetEvent(false);
                ev_waitReadTelephone = new ManualResetEvent(false);
                ev_waitSetTimeConstant = new ManualResetEvent(false);
                ev_waitSetNewID = new ManualResetEvent(false);
                ev_waitReadArchive = new ManualResetEvent(false);
                ev_waitDeleteArchive = new ManualResetEvent(false);
                // Sized EV_WAIT_DELETEARCHIVE + 1; the entries below fill indexes 0 to 27 by
                // constant, not by order.
                m_waitExecuteHandler = new WaitHandle[28];


                m_waitExecuteHandler[EV_WAIT_READ_LINE] = ev_waitReadLine;
                m_waitExecuteHandler[EV_WAIT_C_COMMAND] = ev_waitCCommand;
                m_waitExecuteHandler[EV_WAIT_WRITE_LINE] = ev_waitWriteLine;
                m_waitExecuteHandler[EV_WAIT_NULL_LINE] = ev_waitNullLine;
                m_waitExecuteHandler[EV_WAIT_ALLOW_LINE] = ev_waitAllowLine;
                m_waitExecuteHandler[EV_WAIT_DENY_LINE] = ev_waitDenyLine;
                m_waitExecuteHandler[EV_WAIT_ALLOW_CONTROLLED_OUTPUT] = ev_waitAllowControlledOutput;
                m_waitExecuteHandler[EV_WAIT_DENY_CONTROLLED_OUTPUT] = ev_waitDenyControlledOutput;
                m_waitExecuteHandler[EV_WAIT_READ_CONTROLLED_OUTPUTS] = ev_waitReadControlledOutputs;
                m_waitExecuteHandler[EV_WAIT_READ_CENTRAL_SETTINGS] = ev_waitReadCentralSettings;
                m_waitExecuteHandler[EV_WAIT_STOP_REMOTE_CONTROL] = ev_waitStopRemoteControl;
                m_waitExecuteHandler[EV_WAIT_READ_ADDONS] = ev_waitReadAddOns;
                m_waitExecuteHandler[EV_WAIT_READ_CLOCK] = ev_waitReadClock;
                m_waitExecuteHandler[EV_WAIT_START_ALARM] = ev_waitStartAlarm;
                m_waitExecuteHandler[EV_WAIT_STOP_ALARM] = ev_waitStopAlarm;
                m_waitExecuteHandler[EV_WAIT_READ_FIRE_COUNT] = ev_waitReadFireCount;
                m_waitExecuteHandler[EV_WAIT_CENTRAL_SETTINGS] = ev_waitCentralSettings;
                m_waitExecuteHandler[EV_WAIT_SET_CLOCK] = ev_waitSetClock;
                m_waitExecuteHandler[EV_WAIT_READ_DISABLED_LINES] = ev_waitReadDisabledLines;
                m_waitExecuteHandler[EV_WAIT_READ_LINES_IN_TEST] = ev_waitReadLinesInTest;
                m_waitExecuteHandler[EV_WAIT_WRITE_TEXT_MESSAGE] = ev_waitWriteTextMessage;
                m_waitExecuteHandler[EV_WAIT_READ_TEXT_MESSAGE] = ev_waitReadTextMessage;
                m_waitExecuteHandler[EV_WAIT_WRITE_TELEPHONE] = ev_waitWriteTelephone;
                m_waitExecuteHandler[EV_WAIT_READ_TELEPHONE] = ev_waitReadTelephone;
                m_waitExecuteHandler[EV_WAIT_SET_TIME_CONST] = ev_waitSetTimeConstant;
                m_waitExecuteHandler[EV_WAIT_SET_NEW_ID] = ev_waitSetNewID;
                m_waitExecuteHandler[EV_WAIT_READARCHIVE] = ev_waitReadArchive;
                m_waitExecuteHandler[EV_WAIT_DELETEARCHIVE] = ev_waitDeleteArchive;


            }
            #endregion

        }
        /// <summary>
        /// Copies the public port fields to the port; it must run while the port is closed, which
        /// StartListen ensures by calling it before Open.
        /// </summary>
        private void InitTheCom()
        {
            // The number is appended to "COM", so port 10 becomes "COM10".
            theComm.PortName = "COM" + port.ToString();
            theComm.BaudRate = baud;
            theComm.Parity = parity;
            theComm.StopBits = stopBits;
           
        }

        #endregion

        #region Send Recieve buffers
        /// <summary>
        /// Raises "WORKING" true at most once per busy period, when any request is queued or any
        /// reply is pending; Listen raises the matching false.
        /// </summary>
        private void checkForWorking()
        {
            #region Variables analysis
            int index;
            // A zero timeout only tests the events; it never waits and never resets manual-reset
            // events.
            index = WaitHandle.WaitAny(m_waitUIHandler, 0, false);
            if ((index > -1) && (index != WaitHandle.WaitTimeout) && !isWorking)
            {
                isWorking = true;
                EventManager.raise("WORKING", this, true);
            }

            // A pending reply also counts as work, so the flag stays on while Send waits inside a
            // batch.
            index = WaitHandle.WaitAny(m_waitExecuteHandler, 0, false);
            if ((index > -1) && (index != WaitHandle.WaitTimeout) && !isWorking)
            {
                isWorking = true;
                EventManager.raise("WORKING", this, true);
            }
            #endregion
        }
        /// <summary>
        /// Loop of the Send thread: poll requests, serve the lowest queued one, wait for its reply
        /// or time-out, repeat until StopListen aborts it.
        /// </summary>
        private void Send()
        {
            // A local event that is never set, so each WaitOne on it below is simply a pause of
            // the given milliseconds.
            AutoResetEvent ev_timer = new AutoResetEvent(false);
            try
            {
                for (; ; )
                {
                    // Sets the poll rate: a new request waits up to about 100 ms before it is
                    // served.
                    Thread.Sleep(100);
                    #region Variables analysis
                    int index;
                    // Lowest signalled request index, or WaitTimeout when nothing is queued.
                    index = WaitHandle.WaitAny(m_waitUIHandler, 0, false);
                    #endregion
                    checkForWorking();
                    ev_ok.Reset();

                    


                    // Index 258 (no request) matches no case, so the loop just sleeps and polls
                    // again. A request that cannot be built (a line index out of range, no
                    // settings set) ends as a time-out of its pending wait, and the loop goes on.
                    try
                    {
                    // Each case resets its request event first, so a request set again while it
                    // runs is served once more on a later pass.
                    switch (index)
                    {
                        #region EV_WRITE_LINES
                        case EV_WRITE_LINES:

                            // Batch pattern used below: for each item, ev_endExecute reset,
                            // pending event set, busy check, 10 ms pause, send, wait for the reply
                            // or 5 s.
                            ev_writeLines.Reset();
                            // Bound is FSSettings.NumberOfLines; if that exceeds
                            // AllLineSettings.Length, sendWriteLine throws at the first extra
                            // line, the catch reports a time-out and the rest of the batch is not
                            // sent.
                            for (int i = 0; i < m_fsSettings.NumberOfLines; i++)
                            {
                                // Cleared before each item so that a signal left from an earlier
                                // reply cannot end this item's wait at once.
                                ev_endExecute.Reset();
                                // Marked before the write so that the reply, which can arrive
                                // while Write is still running, is routed to the write-line
                                // analysis.
                                ev_waitWriteLine.Set();
                                checkForWorking();
                                ev_timer.WaitOne(10, false);

                                m_lineNumber = i + 1;
                                
                                sendWriteLine(m_lineNumber);

                                // Each line waits for its own reply or for 5 s, so 16 lines with
                                // no answers take about 80 s.
                                waitEndExecute();
                               
                            }
                            break;

                         

                        #endregion
                        #region EV_WRITE_ALL_CONTROLLED_OUTPUTS

                        case EV_WRITE_ALL_CONTROLLED_OUTPUTS:

                            ev_writeAllControlledOutputs.Reset();
                            

                            // One bit per output, read by isControlledOutputDenied; 0x05 denies
                            // outputs 1 and 3 and allows the rest.
                            byte b = m_fsSettings.AbstractCentralSettings.EnabledControlledOutputsByte;
                            
                            // Outputs above 8 have no bit and therefore always get an allow
                            // command.
                            for (int i = 1; i <= m_fsSettings.NumberOfOutputs; i++)
                            {
                                ev_endExecute.Reset();

                                // Each output gets exactly one command, deny or allow, with its
                                // own pending event and reply wait.
                                if (!isControlledOutputDenied(i, b))
                                {
                                    ev_waitAllowControlledOutput.Set();
                                    checkForWorking();
                                    ev_timer.WaitOne(10, false);
                                    sendAllowControlledOutput(i);
                                    waitEndExecute();
                              
                                }
                                else
                                {
                                    ev_waitDenyControlledOutput.Set();
                                    checkForWorking();
                                    ev_timer.WaitOne(10, false);
                                    sendDenyControlledOutput(i);
                                    waitEndExecute();
                                   
                                }
                              
                                
                            }

                            break;

                        #endregion
                        #region EV_WRITE_ALL_LINES_ENABLED

                        case EV_WRITE_ALL_LINES_ENABLED:

                            ev_writeAllLinesEnabled.Reset();
                            for (int i = 1; i <=
                                m_fsSettings.NumberOfLines; i++)
                            {
                                ev_endExecute.Reset();

                                // The settings array is indexed from 0, line numbers from 1, hence
                                // i - 1.
                                if (m_fsSettings.AllLineSettings[i-1].LineDisabled)
                                {
                                    ev_waitDenyLine.Set();
                                    checkForWorking();
                                    ev_timer.WaitOne(10, false);
                                    sendDenyLine(i);
                                    waitEndExecute();

                                }
                                else
                                {
                                    ev_waitAllowLine.Set();

                                    checkForWorking();
                                    ev_timer.WaitOne(10, false);
                                    sendAllowLine(i);
                                    waitEndExecute();
                                    

                                }
                                
                                
                            }

                            break;

                        #endregion
                        #region EV_WRITE_LINE
                        // Single-item cases use the same steps as the batches, without the
                        // ev_endExecute reset and the pause.
                        case EV_WRITE_LINE:
                            ev_writeLine.Reset();
                            ev_waitWriteLine.Set();
                            // Uses m_lineNumber as it is now, the last value set by any request or
                            // batch.
                            sendWriteLine(m_lineNumber);
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_WRITE_TEXT_MESSAGE
                        case EV_WRITE_TEXT_MESSAGE:
                            ev_writeTextMessage.Reset();
                            ev_waitWriteTextMessage.Set();
                            sendWriteTextMessage(m_lineNumber);
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_WRITE_TELEPHONE
                        // Writes one telephone slot, using the slot stored by WriteTelephone.
                        case EV_WRITE_TELEPHONE:
                            ev_writeTelephone.Reset();
                            ev_waitWriteTelephone.Set();
                            sendWriteTelephone(m_telephoneNumber);
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_WRITE_TELEPHONES
                        case EV_WRITE_TELEPHONES:
                            ev_writeTelephones.Reset();
                            // Telephone slots 1..TELEPHONES (4) are written one after the other.
                            // Each one waits for its reply or for the timeout.
                            for (int i = 0; i < TELEPHONES; i++)
                            {
                                ev_endExecute.Reset();
                                ev_waitWriteTelephone.Set();
                                checkForWorking();
                                ev_timer.WaitOne(10, false);

                                m_telephoneNumber = i + 1;

                                sendWriteTelephone(m_telephoneNumber);

                                waitEndExecute();

                            }
                            break;
                        #endregion
                        #region EV_READ_ALL_TEXT_MESSAGE
                        case EV_READ_ALL_TEXT_MESSAGE:
                            ev_readAllTextMessage.Reset();
                            // One text-message read per line, each waiting for its reply or 5 s.
                            for (int i = 0; i < m_numberOfLines; i++)
                            {
                                ev_endExecute.Reset();
                                ev_waitReadTextMessage.Set();
                                checkForWorking();
                                ev_timer.WaitOne(10, false);

                                m_lineNumber = i + 1;
                                sendReadTextMessage(m_lineNumber);

                                waitEndExecute();
                            }
                            break;
                        #endregion
                        #region EV_WRITE_ALL_TEXT_MESSAGE
                        // Writes the text message of each line from 1 to NumberOfLines; an index
                        // beyond the settings' line array throws and ends the batch.
                        case EV_WRITE_ALL_TEXT_MESSAGE:
                            ev_writeAllTextMessage.Reset();
                            for (int i = 0; i < m_numberOfLines; i++)
                            {
                                ev_endExecute.Reset();
                                ev_waitWriteTextMessage.Set();
                                checkForWorking();
                                ev_timer.WaitOne(10, false);

                                m_lineNumber = i + 1;
                                sendWriteTextMessage(m_lineNumber);

                                waitEndExecute();
                            }
                            break;
                        #endregion
                        #region EV_READ_ALL_TELEPHONES
                        // Reads slots 1 to 4 in order, each with its own wait.
                        case EV_READ_ALL_TELEPHONES:
                            ev_readAllTelephones.Reset();
                            for (int i = 0; i < TELEPHONES; i++)
                            {
                                ev_endExecute.Reset();
                                ev_waitReadTelephone.Set();
                                checkForWorking();
                                ev_timer.WaitOne(10, false);

                                m_telephoneNumber = i + 1;
                                sendReadTelephone(m_telephoneNumber);

                                waitEndExecute();
                            }
                            break;
                        #endregion

                        #region EV_READARCHIVE
                        // Archive reads go on until the panel signals the end or the index range
                        // is used up; FS5100 and FS5200 use different ranges and end tests.
                        case EV_READARCHIVE:
                            ev_readArchive.Reset();
                            // -1 means no end seen yet; replies set 84 as the FS5100 end marker or
                            // the FS5200 record count.
                            archiveCount = -1;
                            // Builders of neither type leave this case without sending anything.
                            if (builder is FS5100CommandBuilder)
                            {
                                // Indexes 0 to 82 are read at most: the pass with i = 83 raises
                                // ArchiveEnd without sending.
                                for (int i = 0; i <= 83; i++)
                                {
                                    // The marker from the previous reply stops the loop before the
                                    // next index; a 0xff at position 6 in the reply to index 5
                                    // ends it at i = 6.
                                    if (archiveCount == 84)
                                    {
                                        ev_endExecute.Reset();
                                        EventManager.raise("ArchiveEnd",this,EventArgs.Empty);
                                        break;
                                    }
                                    // Reached when no reply set the marker, so the end is raised
                                    // after 83 reads.
                                    if (i==83)
                                    {
                                        ev_endExecute.Reset();
                                        EventManager.raise("ArchiveEnd",this,EventArgs.Empty );
                                        break;
                                    }
                                    ev_endExecute.Reset();
                                    ev_waitReadArchive.Set();
                                    checkForWorking();
                                    ev_timer.WaitOne(10, false);
                                    // FS5100 archive reads always use one address byte.
                                    sendReadArchive(i, 1);
                                    waitEndExecute();
                                }
                            }
                            else if (builder is FS5200CommandBulder)
                            {
                                // Probes the format with a two-address-byte read of index 1 on
                                // this thread, setting is5200new and, for the new format,
                                // archiveCount.
                                this.sendTestReadArchive(1, 2);
                                // 256 indexes for the old format, 65536 for the new one.
                                int count = is5200new ? archive5200NewCount : archive5200Count;

                                for (int i = 1; i <= count; i++)
                                {
                                    // An archiveCount one below count (255 or 65535) means a full
                                    // archive: indexes 1 to count - 1 are sent, and the loop stops
                                    // when i reaches count.
                                    if (archiveCount == count - 1)
                                    {
                                        if (i == count)
                                        {
                                            ev_endExecute.Reset();
                                            EventManager.raise("Archive5200End",this,EventArgs.Empty);
                                            break;
                                        }
                                    }
                                    else if (archiveCount == 0 || archiveCount == i - 1)
                                    {
                                        // Otherwise the loop stops before index i once
                                        // archiveCount is 0 or equals i - 1, so indexes 1 to
                                        // archiveCount are read; a count of 3 sends 1, 2, 3 and
                                        // stops at i = 4. The -1 set above matches neither test,
                                        // so index 1 is sent when the probe gave no count.
                                        ev_endExecute.Reset();
                                        EventManager.raise("Archive5200End",this,EventArgs.Empty);
                                        break;
                                    }
                                    ev_endExecute.Reset();
                                    ev_waitReadArchive.Set();
                                    checkForWorking();
                                    // Archive reads pause 5 ms between items instead of 10 ms.
                                    ev_timer.WaitOne(5, false);
                                    // The address width follows the probe's finding for the whole
                                    // run.
                                    if (!is5200new)
                                        sendReadArchive(i, 1);
                                    else
                                        sendReadArchive(i, 2);
                                    waitEndExecute();
                                }
                            }
                            break;
                        #endregion
                        #region EV_ALLOW_LINE
                        case EV_ALLOW_LINE:
                            ev_allowLine.Reset();
                            ev_waitAllowLine.Set();
                            sendAllowLine(m_lineNumber);

                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;

                        #endregion
                        #region EV_NULL_LINE
                        case EV_NULL_LINE:
                            ev_nullLine.Reset();
                            ev_waitNullLine.Set();
                            sendNullLine(m_lineNumber);

                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;

                        #endregion
                        #region EV_DENY_LINE
                        case EV_DENY_LINE:

                            ev_denyLine.Reset();
                            ev_waitDenyLine.Set();
                            sendDenyLine(m_lineNumber);

                           /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_C_COMMAND
                        // The common command's reply sets IDNumber in analyseCommand.
                        case EV_C_COMMAND:
                            ev_cCommand.Reset();
                            ev_waitCCommand.Set();
                            sendCommonCommand();

                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_READ_LINE_2
                        //****************************************************
                        //programming
                        //****************************************************
                        case EV_READ_LINE:
                            // Single read of the line stored by ReadLine; its reply raises
                            // onLineData.
                            ev_readLine.Reset();
                            ev_waitReadLine.Set();
                            
                            sendReadLine(m_lineNumber);
                           

                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;

                        #endregion
                        #region EV_READ_TEXT_MESSAGE
                        case EV_READ_TEXT_MESSAGE:
                            ev_readTextMessage.Reset();
                            ev_waitReadTextMessage.Set();
                            sendReadTextMessage(m_lineNumber);


                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_READ_TELEPHONE
                        case EV_READ_TELEPHONE:
                            ev_readTelephone.Reset();
                            ev_waitReadTelephone.Set();
                            sendReadTelephone(m_telephoneNumber);


                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_READ_ALL_LINES
                        //****************************************************
                        //diagnostics
                        //****************************************************
                        case EV_READ_ALL_LINES:

                            ev_readAllLines.Reset();
                            for (int i = 0; i < m_numberOfLines; i++)
                            {
                                
                                ev_endExecute.Reset();
                                ev_waitReadLine.Set();
                                checkForWorking();
                                ev_timer.WaitOne(10, false);
                                
                                
                                m_lineNumber = i + 1;
                                sendReadLine(m_lineNumber);

                                /////////////////////////////// Wait end execute ///////////////////////////////
                                waitEndExecute();
                            }
                            break;

                        #endregion
                        #region EV_CENTRAL_SETTINGS

                        // Writes central settings from FSSettings as a single command.
                        case EV_CENTRAL_SETTING_COMMAND:
                            ev_centralSettingsCommand.Reset();
                            ev_waitCentralSettings.Set();
                            sendCentralCommand();

                            /////////////////////////////// Wait end execute ///////////////////////////////
                           waitEndExecute();

                            break;
                        #endregion
                        #region EV_ALLOW_CONTROLLED_OUTPUT
                        case EV_ALLOW_CONTROLLED_OUTPUT:
                            ev_allowControlledOutput.Reset();
                            ev_waitAllowControlledOutput.Set();
                            
                            sendAllowControlledOutput(m_controlledOutput);
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_DENY_CONTROLLED_OUTPUT
                        case EV_DENY_CONTROLLED_OUTPUT:
                            ev_denyControlledOutput.Reset();
                            ev_waitDenyControlledOutput.Set();
                            sendDenyControlledOutput(m_controlledOutput);
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_READ_CONTROLLED_OUTPUTS
                        case EV_READ_CONTROLLED_OUTPUTS:
                            ev_readControlledOutputs.Reset();
                            ev_waitReadControlledOutputs.Set();
                            sendReadControlledOutputs();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();

                            break;
                        #endregion
                        #region EV_READ_CENTRAL_SETTINGS
                        case EV_READ_CENTRAL_SETTINGS:
                            ev_readCentralSettings.Reset();
                            ev_waitReadCentralSettings.Set();
                            sendReadCentralSettings();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_STOP_REMOTE_CONTROL
                        // Sends the stop queued by StopRemoteControl; the reply is completed by
                        // analyseStopRemoteControl without parsing.
                        case EV_STOP_REMOTE_CONTROL:
                            ev_stopRemoteControl.Reset();
                            ev_waitStopRemoteControl.Set();
                            sendStopRemoteControl();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();

                            break;
                        #endregion
                        #region EV_READ_ADD_ONS
                        case EV_READ_ADDONS:
                            ev_readAddOns.Reset();
                            ev_waitReadAddOns.Set();
                            sendReadAddons();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_READ_CLOCK
                        case EV_READ_CLOCK:
                            ev_readClock.Reset();
                            ev_waitReadClock.Set();
                            sendReadClock();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;

                        #endregion
                        #region EV_START_ALARM
                        case EV_START_ALARM:
                            ev_startAlarm.Reset();
                            ev_waitStartAlarm.Set();
                            
                            sendStartAlarm();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                             break;
                        #endregion
                        #region EV_STOP_ALARM
                        case EV_STOP_ALARM:
                            ev_stopAlarm.Reset();
                            ev_waitStopAlarm.Set();
                            sendStopAlarm();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_READ_FIRE_COUNT
                        case EV_READ_FIRE_COUNT:
                            ev_readFireCount.Reset();
                            ev_waitReadFireCount.Set();
                            sendReadFireCount();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_SET_CLOCK
                        // The time-constant request is queued after the clock write's reply or
                        // time-out, so a clock write is always followed by a constant write.
                        case EV_SET_CLOCK:
                            ev_setClock.Reset();
                            ev_waitSetClock.Set();
                            sendSetClock();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            ev_setTimeConstant.Set();
                            break;
                        #endregion
                        #region EV_SET_TIME_CONSTANT
                        // Also reached after every clock write, because the clock case queues this
                        // request.
                        case EV_SET_TIME_CONST:
                            ev_setTimeConstant.Reset();

                            ev_waitSetTimeConstant.Set();
                            sendSetConstant();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_SET_NEW_ID
                        // A confirmed new ID queues a common command from analyseSetID, which runs
                        // on a later pass.
                        case EV_SET_NEW_ID:
                            ev_setNewID.Reset();
                            ev_waitSetNewID.Set();
                            sendSetNewID();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            
                            break;
                        #endregion
                        #region EV_READ_DISABLED_LINES
                        case EV_READ_DISABLED_LINES:
                            ev_readDisabledLines.Reset();
                            ev_waitReadDisabledLines.Set();
                            
                            // The disabled-lines request is served by the builder's enabled-lines
                            // read.
                            sendReadEnabledLines();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_READ_LINES_IN_TEST
                        case EV_READ_LINES_IN_TEST:
                            ev_readLinesInTest.Reset();
                            ev_waitReadLinesInTest.Set();
                            sendReadLinesInTest();
                            /////////////////////////////// Wait end execute ///////////////////////////////
                            waitEndExecute();
                            break;
                        #endregion
                        #region EV_DELETE_ARCHIVE
                        // Single delete command, served last among queued requests because its
                        // index is the highest.
                        case EV_DELETEARCHIVE:
                            ev_deleteArchive.Reset();
                            ev_waitDeleteArchive.Set();
                            sendDeleteArchive();
                            waitEndExecute();
                            break;
                            #endregion
                    }
                    }
                    catch (Exception e) when (!(e is ThreadAbortException))
                    {
                        // If the exception came before any pending event was set, waitEndExecute
                        // only waits 5 s and reports nothing; inside a batch the rest of that
                        // batch is not sent, because the catch is outside the loop.
                        Console.WriteLine(e.ToString());
                        waitEndExecute();
                    }
                   
                }
            }
            catch(ThreadAbortException e)
            {
                // StopListen's Abort ends up here, because the inner filter lets
                // ThreadAbortException through; the thread then ends.
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Sends the delete command; analyseDeleteArchive completes it.
        /// </summary>
        private void sendDeleteArchive()
        {
            byte[] b = builder.DeleteArchive();
            Write(b);

        }

        /// <summary>
        /// Blocks the Send thread until a parsed reply sets ev_endExecute or 5 s pass. On time-out
        /// it finds the pending command, drops any partial reply and raises TimeOut with the
        /// command code chosen by builder type and, for per-item line, telephone, text and archive
        /// commands, the item number.
        /// </summary>
        private void waitEndExecute()
        {
       
            // 5000 ms is the reply time-out for every queued command.
            bool success = ev_endExecute.WaitOne(5000, false);
            if (success)
            {
                // Reset here so that this reply's signal cannot end the next command's wait.
                ev_endExecute.Reset();
           
                return;
            }

            // A 5 ms test for the pending event; WaitTimeout (258) when none is set, which matches
            // no case below.
            int answer = WaitHandle.WaitAny(m_waitExecuteHandler, 5, false);
            // Bytes of a reply that never parsed are dropped, so the next command starts from an
            // empty buffer.
            m_receivedBytes.Clear();
            switch (answer)
            {
               
                // Each case resets its pending event, so Listen stops routing data to the
                // timed-out command, then raises the TimeOut status.
                case EV_WAIT_READ_LINE:

                    ev_waitReadLine.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_LINE, CommandStatus.TimeOut,currentNum));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_LINE, CommandStatus.TimeOut,currentNum));
                    
                    break;
                case EV_WAIT_READ_TEXT_MESSAGE:

                    // FS5100 text-message time-outs, read or write, raise no status, in line with
                    // the Executed side, which raises none for FS5100 either.
                    ev_waitReadTextMessage.Reset();
                    if(builder is FS5100CommandBuilder)
                        break;
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_TEXT, CommandStatus.TimeOut, currentNum));
                    
                    break;
                case EV_WAIT_READ_TELEPHONE:

                    ev_waitReadTelephone.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_TELEPHONE, CommandStatus.TimeOut, currentNum));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_TELEPHONE, CommandStatus.TimeOut, currentNum));
                    
                    break;
                case EV_WAIT_READARCHIVE:

                    ev_waitReadArchive.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READARCHIVE, CommandStatus.TimeOut, currentNum));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READARCHIVE, CommandStatus.TimeOut, currentNum));
                   
                    break;
                case EV_WAIT_C_COMMAND:

                    ev_waitCCommand.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100CCommandCodes.COMMAND, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200CCommandCodes.COMMAND, CommandStatus.TimeOut));
                    
                    break;

                case EV_WAIT_WRITE_LINE:

                    ev_waitWriteLine.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.WRITE_LINE, CommandStatus.TimeOut, currentNum));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.WRITE_LINE, CommandStatus.TimeOut, currentNum));
                    
                    break;
                case EV_WAIT_WRITE_TEXT_MESSAGE:

                    ev_waitWriteTextMessage.Reset();
                    if (builder is FS5100CommandBuilder) 
                        break;
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.WRITE_TEXT, CommandStatus.TimeOut, currentNum));
                   
                    break;
                case EV_WAIT_NULL_LINE:

                    ev_waitNullLine.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.NULL_LINE, CommandStatus.TimeOut, currentNum));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.NULL_LINE, CommandStatus.TimeOut, currentNum));
                   
                    break;

                case EV_WAIT_SET_NEW_ID:

                    ev_waitSetNewID.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100CCommandCodes.SET_ID, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200CCommandCodes.SET_ID, CommandStatus.TimeOut));
                    break;
                case EV_WAIT_DENY_LINE:

                    ev_waitDenyLine.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.DENY_LINE, CommandStatus.TimeOut, currentNum));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.DENY_LINE, CommandStatus.TimeOut, currentNum));
                    
                    break;
                case EV_WAIT_WRITE_TELEPHONE:

                    ev_waitWriteTelephone.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.WRITE_TELEPHONE, CommandStatus.TimeOut, currentNum));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.WRITE_TELEPHONE, CommandStatus.TimeOut, currentNum));
                   
                    break;
                case EV_WAIT_ALLOW_LINE:

                    ev_waitAllowLine.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.ALLOW_LINE, CommandStatus.TimeOut, currentNum));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.ALLOW_LINE, CommandStatus.TimeOut, currentNum));
                    
                    break;

                // Controlled-output time-outs use the two-argument form, so their Num is null.
                case EV_WAIT_ALLOW_CONTROLLED_OUTPUT:

                    ev_waitAllowControlledOutput.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.ALLOW_CONTROLLED_OUTPUT, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.ALLOW_CONTROLLED_OUTPUT, CommandStatus.TimeOut));
                 

                    break;
                case EV_WAIT_DENY_CONTROLLED_OUTPUT:

                    ev_waitDenyControlledOutput.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.DENY_CONTROLLED_OUTPUT, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.DENY_CONTROLLED_OUTPUT, CommandStatus.TimeOut));
                  

                    break;
                case EV_WAIT_READ_CONTROLLED_OUTPUTS:

                    ev_waitReadControlledOutputs.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_CONTROLLED_OUTPUTS, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_CONTROLLED_OUTPUTS, CommandStatus.TimeOut));
                  

                    break;
                case EV_WAIT_READ_CENTRAL_SETTINGS:

                    ev_waitReadCentralSettings.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_CENTRAL_SETTINGS, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_CENTRAL_SETTINGS, CommandStatus.TimeOut));
                    
                    break;
                case EV_WAIT_STOP_REMOTE_CONTROL:

                    ev_waitStopRemoteControl.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100CCommandCodes.STOP_REMOTE_CONTROL, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200CCommandCodes.STOP_REMOTE_CONTROL, CommandStatus.TimeOut));
                    
                    break;
                case EV_WAIT_READ_ADDONS:

                    ev_waitReadAddOns.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_ADDONS, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_ADDONS, CommandStatus.TimeOut));
                    
                    break;
                case EV_WAIT_READ_CLOCK:

                    ev_waitReadClock.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_CLOCK, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_CLOCK, CommandStatus.TimeOut));
                    
                    break;
                case EV_WAIT_READ_FIRE_COUNT:

                    ev_waitReadFireCount.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_FIRE_COUNT, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_FIRE_COUNT, CommandStatus.TimeOut));
                    
                    break;
                case EV_WAIT_START_ALARM:

                    ev_waitStartAlarm.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.START_ALARM_COMMAND, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.START_ALARM_COMMAND, CommandStatus.TimeOut));
                  
                    break;
                case EV_WAIT_STOP_ALARM:

                    ev_waitStopAlarm.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.STOP_ALARM_COMMAND, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.STOP_ALARM_COMMAND, CommandStatus.TimeOut));
                    
                    break;
                case EV_WAIT_CENTRAL_SETTINGS:
                    
                    ev_waitCentralSettings.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.CENTRAL_SETTINGS, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.CENTRAL_SETTINGS, CommandStatus.TimeOut));
                   
                    break;
                case EV_WAIT_SET_CLOCK:
                    
                    ev_waitSetClock.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.WRITE_CLOCK, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.WRITE_CLOCK, CommandStatus.TimeOut));
                    
                    break;
                case EV_WAIT_SET_TIME_CONST:
                    
                    ev_waitSetTimeConstant.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.SET_CONSTANT, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.SET_CONSTANT, CommandStatus.TimeOut));
                    
                    break;

                case EV_WAIT_READ_DISABLED_LINES:
                    
                    ev_waitReadDisabledLines.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_DISABLED_LINES, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_DISABLED_LINES, CommandStatus.TimeOut));
                 
                    break;
                case EV_WAIT_READ_LINES_IN_TEST:
                    
                    ev_waitReadLinesInTest.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_LINES_IN_TEST, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_LINES_IN_TEST, CommandStatus.TimeOut));
                    
                    break;
                case EV_WAIT_DELETEARCHIVE:
                    ev_waitDeleteArchive.Reset();
                    if (builder is FS5100CommandBuilder)
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.DELETEARCHIVE, CommandStatus.TimeOut));
                    else
                        onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.DELETEARCHIVE, CommandStatus.TimeOut));                    
                    break;
            }
        }
        #region Listen code
        /// <summary>
        /// Loop of the Listen thread: detects idle periods, reads arriving text, raises OnData and
        /// routes each chunk to the analyse method of the pending command; it runs until aborted.
        /// </summary>
        private void Listen()
        {
            
            while(true)
            {
                byte[] buffer;
                int message;
                
                // Waits up to 250 ms for any pending reply; the index only serves the idle test
                // below, and the pending command is looked up again once data arrives.
                message = WaitHandle.WaitAny(m_waitExecuteHandler, 250, false);

                if (message < 0 || message == WaitHandle.WaitTimeout)
                {
                    // Neither a pending reply nor a queued request: a candidate for ending the
                    // busy period.
                    int v = System.Threading.WaitHandle.WaitAny(m_waitUIHandler, 0, false);
                    if (v <= -1 || v == WaitHandle.WaitTimeout)
                    {
                        // A further 100 ms without ev_endExecute ends the busy period and raises
                        // WORKING false once.
                        bool e = ev_endExecute.WaitOne(100, false);
                        if ((!e) && (isWorking))
                        {
                            isWorking = false;
                            CommonUtilities.EventManager.raise("WORKING", this, false);
                        }
                    }
                }

                // During the archive probe the port belongs to sendTestReadArchive; this thread
                // checks again every 500 ms.
                if (inTest)
                {
                    Thread.Sleep(500);
                    continue;
                }

                if (theComm.BytesToRead < 1) continue;
                // The 200 ms pause lets more of a reply arrive, so one ReadExisting tends to take
                // it whole; a reply split anyway is joined in m_receivedBytes.
                Thread.Sleep(200);
                // Takes everything buffered, which may be part of one reply or more than one
                // reply.
                string response = theComm.ReadExisting();

                // The text from ReadExisting is turned back into bytes with ASCII encoding, one
                // byte per character.
                buffer = Encoding.ASCII.GetBytes(response);

                if (buffer.Length > 0)
                {
                    // Any incoming data pushes the 90 s keep-alive ping back, so the ping only
                    // goes out on an idle link. StopRemoteControl may dispose the timer meanwhile.
                    Timer timer = pingTimer;
                    if (timer != null)
                    {
                        try { timer.Change(90000, 90000); }
                        catch (ObjectDisposedException) { }
                    }
                    DataEventArgs e = new DataEventArgs(buffer);
                    // Raised for every chunk before routing, on this thread, so a slow handler
                    // delays reply handling.
                    OnIncomingData(e);

                    // The last byte of the chunk is tested, not each byte.
                    if (buffer[buffer.Length - 1] == 0x04)
                    {
                        ev_ok.Set();
                    }

                    // Finds the command the chunk belongs to, the lowest pending event; with none
                    // pending the chunk has gone only to OnData and is not stored.
                    int v = WaitHandle.WaitAny(m_waitExecuteHandler, 5, false);

                    // Every case appends the chunk to m_receivedBytes and asks its analyse method
                    // whether the reply is now complete.
                    switch (v)
                    {
                        case EV_WAIT_READ_LINE:
                            m_receivedBytes.AddRange(buffer);
                            
                            analyseReadLineBytes();
                            break;
                        case EV_WAIT_READ_TEXT_MESSAGE:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadTextMessage();
                            break;
                        case EV_WAIT_C_COMMAND:
                            m_receivedBytes.AddRange(buffer);
                            analyseCommand();
                            break;
                        case EV_WAIT_WRITE_LINE:
                            m_receivedBytes.AddRange(buffer);
                            analyseWriteLineCommand();
                            break;
                        case EV_WAIT_NULL_LINE:
                            m_receivedBytes.AddRange(buffer);
                            analyseNullLineCommand();
                            break;
                        case EV_WAIT_DENY_LINE:
                            m_receivedBytes.AddRange(buffer);
                            analyseDenyLineCommand();
                            break;
                        case EV_WAIT_ALLOW_LINE:
                            m_receivedBytes.AddRange(buffer);
                            analyseAllowLineCommand();
                            break;
                        case EV_WAIT_ALLOW_CONTROLLED_OUTPUT:
                            m_receivedBytes.AddRange(buffer);
                            analyseAllowControlledOutput();
                            break;
                        case EV_WAIT_DENY_CONTROLLED_OUTPUT:
                            m_receivedBytes.AddRange(buffer);
                            analyseDenyControlledOutput();
                            break;
                        case EV_WAIT_READ_CONTROLLED_OUTPUTS:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadControlledOutputs();
                            break;
                        case EV_WAIT_READ_CENTRAL_SETTINGS:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadCentralSettings();
                            break;
                        case EV_WAIT_STOP_REMOTE_CONTROL:
                            m_receivedBytes.AddRange(buffer);
                            analyseStopRemoteControl();
                            break;
                        case EV_WAIT_READ_ADDONS:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadAddons();
                            break;
                        case EV_WAIT_READ_CLOCK:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadClock();
                            break;
                        case EV_WAIT_START_ALARM:
                            m_receivedBytes.AddRange(buffer);
                            analyseStartAlarm();
                            break;
                        case EV_WAIT_STOP_ALARM:
                            m_receivedBytes.AddRange(buffer);
                            analyseStopAlarm();
                            break;
                        case EV_WAIT_READ_FIRE_COUNT:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadFireCount();
                            break;
                        case EV_WAIT_CENTRAL_SETTINGS:
                            m_receivedBytes.AddRange(buffer);
                            analyseWriteCentralSettings();
                            break;
                        case EV_WAIT_READ_TELEPHONE:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadTelephone();
                            break;
                        case EV_WAIT_READARCHIVE:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadArchive();
                            break;
                        case EV_WAIT_WRITE_TELEPHONE:
                            m_receivedBytes.AddRange(buffer);
                            analyseWriteTelephone();
                            break;
                        case EV_WAIT_WRITE_TEXT_MESSAGE:
                            m_receivedBytes.AddRange(buffer);
                            analyseWriteTextMessage();
                            break;
                        case EV_WAIT_SET_CLOCK:
                            m_receivedBytes.AddRange(buffer);
                            analyseSetClock();
                            break;
                        case EV_WAIT_READ_DISABLED_LINES:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadDisabledLines();
                            break;
                        case EV_WAIT_READ_LINES_IN_TEST:
                            m_receivedBytes.AddRange(buffer);
                            analyseReadLinesInTest();
                            break;

                        case EV_WAIT_SET_TIME_CONST:
                            m_receivedBytes.AddRange(buffer);
                            analyseSetConstant();
                            break;
                        case EV_WAIT_SET_NEW_ID:
                            m_receivedBytes.AddRange(buffer);
                            analyseSetID();
                            break;
                        case EV_WAIT_DELETEARCHIVE:
                            m_receivedBytes.AddRange(buffer);
                            analyseDeleteArchive();
                            break;
                    }


                }
            }
               
        }
        #endregion
        #region Analysing responses

        /// <summary>
        /// Like every analyse method below, it parses a clone of m_receivedBytes so the shared list
        /// is not changed by the builder. A null or false result leaves the bytes and the pending
        /// event in place, so the next chunk is appended and the whole reply parsed again, until a
        /// parse succeeds or waitEndExecute times out.
        /// </summary>
        private void analyseReadLineBytes()
        {
            
            AbstractLineSettings lineData = null;

            try
            {
                // The line index is the one Send stored before sending, so the builder can tie the
                // reply to that line.
                lineData = builder.getReadLine((ArrayList)m_receivedBytes.Clone(),m_lineNumber);
            }
            catch { }

            // A builder exception counts the same as an incomplete reply: nothing happens until
            // more data or the time-out.
            if (lineData != null)
            {

                m_receivedBytes.Clear();
                ev_waitReadLine.Reset();
                // Send is released before the events are raised, so it may already be sending the
                // next command while handlers run on this thread.
                ev_endExecute.Set();
                onLineReceived(new LineEventArgs(lineData));
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_LINE, CommandStatus.Executed,currentNum));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_LINE, CommandStatus.Executed, currentNum));
                
            }

        }

        /// <summary>
        /// Parses a telephone slot reply and raises the Executed status before the telephone data,
        /// for both builder types.
        /// </summary>
        private void analyseReadTelephone()
        {
            Object[] tp = null;

            try
            {
                // The slot stored by Send is passed so the builder can match the reply to it.
                tp = builder.getTelephone((ArrayList)m_receivedBytes.Clone(), m_telephoneNumber);
            }
            catch { }

            if (tp != null)
            {
                bool b = false;
                string telephone = string.Empty;

                try
                {
                    // A result whose first two items are not a bool and a string leaves the reply
                    // pending, like an incomplete one.
                    b = (bool)tp[0];
                    telephone = (string)tp[1];
                }
                catch
                {
                    return;
                }
                m_receivedBytes.Clear();
                ev_waitReadTelephone.Reset();
                ev_endExecute.Set();

                if (builder is FS5100CommandBuilder)
                {
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_TELEPHONE, CommandStatus.Executed, currentNum));
                    onTelephoneReceived(new TelephoneEventArgs(b, telephone, m_telephoneNumber));
                }
                else
                {
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_TELEPHONE, CommandStatus.Executed, currentNum));
                    onTelephoneReceived(new TelephoneEventArgs(b, telephone, m_telephoneNumber));
                }
                
            }

        }

     






        /// <summary>
        /// Parses one archive record, updates archiveCount for the EV_READARCHIVE loop, then
        /// releases Send; for FS5200 each reply also renews the record count.
        /// </summary>
        private void analyseReadArchive()
        {

            List<byte> returnValue = null;

            try
            {
                // Parse failures are swallowed and treated as an incomplete reply.
                returnValue = builder.getReadArchive((ArrayList)m_receivedBytes.Clone());
            }
            catch { }

            if (returnValue == null) return;



            if (builder is FS5100CommandBuilder)
            {
                // FS5100: a first byte of 0xff ends the archive with no record passed on; 84 is
                // the marker the loop checks before its next index.
                if (returnValue[0] == 0xff)
                {
                    archiveCount = 84;
                    m_receivedBytes.Clear();
                    ev_waitReadArchive.Reset();
                    ev_endExecute.Set();
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READARCHIVE, CommandStatus.Executed));
                    return;
                }
                else if (returnValue[6] == 0xff)
                {
                    // A 0xff at position 6 also sets the marker, but this record is still passed
                    // on below.
                    archiveCount = 84;
                }
                if (builder is FS5100CommandBuilder)
                {
                    // FS5100 statuses here carry no index, unlike the FS5200 ones.
                    onByteReceived(new ByteEventArgs(returnValue.ToArray(), (int)FS5100ReadCommandsCodes.READARCHIVE));
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READARCHIVE, CommandStatus.Executed));


                }
            }
            else
            {
                if (!is5200new)
                {
                    // Old FS5200 format: the record count is the byte at position 9, so at most
                    // 255.
                    archiveCount = returnValue[9];
                    onByteReceived(new ByteEventArgs(returnValue.ToArray(), (int)FS5200ReadCommandCodes.READARCHIVE));

                }
                else
                {
                    byte a = returnValue[11];
                    byte b = returnValue[9];
                    // New format: count = byte 11 × 256 + byte 9, so 0x01 and 0x2C give 300.
                    archiveCount = (a << 8) + b;
                    // Removes the two bytes at positions 9 and 10 before the record goes to
                    // subscribers.
                    returnValue.RemoveRange(9, 2);
                    onByteReceived(new ByteEventArgs(returnValue.ToArray(), (int)FS5200ReadCommandCodes.READARCHIVE));
                }
                onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READARCHIVE, CommandStatus.Executed, currentNum));
            }
            // Both builder types end here, except the FS5100 end record, which returned above
            // after doing the same.
            m_receivedBytes.Clear();

            ev_waitReadArchive.Reset();
            ev_endExecute.Set();  
        }

        /// <summary>
        /// Parses one text message for m_lineNumber and raises it; only FS5200 also gets an
        /// Executed status.
        /// </summary>
        private void analyseReadTextMessage()
        {
            String textMessage = null;

            try
            {
                textMessage = builder.getTextMessage((ArrayList)m_receivedBytes.Clone(), m_lineNumber);
            }
            catch { }

            if (textMessage != null)
            {

                m_receivedBytes.Clear();
                ev_waitReadTextMessage.Reset();
                ev_endExecute.Set();
                onStringReceived(new StringEventArgs(textMessage, m_lineNumber));
                if (builder is FS5100CommandBuilder)
                { return; }
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_TEXT, CommandStatus.Executed, currentNum));
               
            }

        }


     

        /// <summary>
        /// A common-command reply counts as complete when the builder confirms an ID; the ID is
        /// then read from builder.ID.
        /// </summary>
        private void analyseCommand()
        {
            bool isId = builder.getIDNumberExecuted((ArrayList)m_receivedBytes.Clone());
            if (isId)
            {
                // The builder keeps the ID from the parse just made, so it is read right after the
                // check.
                m_idNumber = builder.ID;
                m_receivedBytes.Clear();
                ev_waitCCommand.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100CCommandCodes.COMMAND, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200CCommandCodes.COMMAND, CommandStatus.Executed));
                
            }
        }

        /// <summary>
        /// Write-style replies carry no data: the builder's yes or no decides whether the command
        /// is complete.
        /// </summary>
        private void analyseWriteLineCommand()
        {
            bool success = builder.IsWriteLineExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitWriteLine.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.WRITE_LINE, CommandStatus.Executed, currentNum));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.WRITE_LINE, CommandStatus.Executed, currentNum));
                
            }
         }

        /// <summary>
        /// Same pattern as the line write, for the null-line command.
        /// </summary>
        private void analyseNullLineCommand()
        {
            bool success = builder.IsNullLineExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitNullLine.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.NULL_LINE, CommandStatus.Executed, currentNum));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.NULL_LINE, CommandStatus.Executed, currentNum));
                
            }
        }

        /// <summary>
        /// FS5100 text writes complete silently; FS5200 ones raise Executed with the line index.
        /// </summary>
        private void analyseWriteTextMessage()
        {
            bool success = builder.IsWriteTextExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitWriteTextMessage.Reset();

                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                { return; }
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.WRITE_TEXT, CommandStatus.Executed, currentNum));
            }
        }

        /// <summary>
        /// Completes a deny-line command; the status carries the line index from currentNum.
        /// </summary>
        private void analyseDenyLineCommand()
        {
            bool success = builder.IsDenyLineExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitDenyLine.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.DENY_LINE, CommandStatus.Executed, currentNum));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.DENY_LINE, CommandStatus.Executed, currentNum));
               
            }
        }

        /// <summary>
        /// Completes an allow-line command; the status carries the line index from currentNum.
        /// </summary>
        private void analyseAllowLineCommand()
        {
            bool success = builder.IsAllowLineExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitAllowLine.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.ALLOW_LINE, CommandStatus.Executed, currentNum));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.ALLOW_LINE, CommandStatus.Executed, currentNum));
                
            }
        }

        /// <summary>
        /// Completes a deny-output command, reporting the output index as Num.
        /// </summary>
        private void analyseDenyControlledOutput()
        {
            bool success = builder.IsDenyControlledOutputExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitDenyControlledOutput.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.DENY_CONTROLLED_OUTPUT, CommandStatus.Executed, currentNum));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.DENY_CONTROLLED_OUTPUT, CommandStatus.Executed, currentNum));
               
            }
        }

        /// <summary>
        /// Completes an allow-output command, reporting the output index as Num.
        /// </summary>
        private void analyseAllowControlledOutput()
        {
            bool success = builder.IsAllowControlledOutputExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitAllowControlledOutput.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.ALLOW_CONTROLLED_OUTPUT, CommandStatus.Executed, currentNum));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.ALLOW_CONTROLLED_OUTPUT, CommandStatus.Executed, currentNum));
                
            }
        }

        /// <summary>
        /// Any non-null result completes the read; the result is cast to a single byte.
        /// </summary>
        private void analyseReadControlledOutputs()
        {
            object result = builder.getControlledOutputExecuted((ArrayList)m_receivedBytes.Clone());
            if (result != null)
            {
                m_receivedBytes.Clear();
                ev_waitReadControlledOutputs.Reset();
                ev_endExecute.Set();
                 // The data event comes before the status event, as in the other read analyses.
                 onControlledOutputReceived(new ControlledOutputsEventArgs((byte)result));
                 if (builder is FS5100CommandBuilder)
                     onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_CONTROLLED_OUTPUTS, CommandStatus.Executed));
                 else
                     onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_CONTROLLED_OUTPUTS, CommandStatus.Executed));
    
            }
        }

        /// <summary>
        /// The builder's result is cast to an int array of at least three items.
        /// </summary>
        private void analyseReadAddons()
        {
            object addOns = builder.getAddOnsExecuted((ArrayList)m_receivedBytes.Clone());
            if (addOns != null)
            {
                m_receivedBytes.Clear();
                ev_waitReadAddOns.Reset();
                ev_endExecute.Set();
                // Items 0, 1 and 2 become the line, output and relay counts.
                onAddOnsReceived(new AddOnsEventArgs(((int[])addOns)[0], ((int[])addOns)[1], ((int[])addOns)[2]));
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_ADDONS, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_ADDONS, CommandStatus.Executed));
                
            }
        }

        /// <summary>
        /// The builder returns an object array holding a DateTime and an int.
        /// </summary>
        private void analyseReadClock()
        {
            object[] returnValue = builder.getReadClockExecuted((ArrayList)m_receivedBytes.Clone());
            if (returnValue != null)
            {
                m_receivedBytes.Clear();
                ev_waitReadClock.Reset();
                ev_endExecute.Set();

                // Item 0 is the panel time, item 1 its time constant.
                DateTime dateTime = (DateTime)returnValue[0];
                int timeConstant = (int)returnValue[1];

                onDateTimeReceived(new DateTimeEventArgs(dateTime, timeConstant));

                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_CLOCK, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_CLOCK, CommandStatus.Executed));
                
            }
        }

        /// <summary>
        /// A non-null settings object completes the read and is passed to subscribers as it is.
        /// </summary>
        private void analyseReadCentralSettings()
        {
            AbstractCentralSettings returnValue = builder.getCentralSettings((ArrayList)m_receivedBytes.Clone());
            if (returnValue != null)
            {
                m_receivedBytes.Clear();
                ev_waitReadCentralSettings.Reset();
                ev_endExecute.Set();
                onCentralReceived(new CentralEventArgs(returnValue));
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_CENTRAL_SETTINGS, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_CENTRAL_SETTINGS, CommandStatus.Executed));
                
            }
        }

        /// <summary>
        /// Any non-null result from the builder counts as a confirmed start.
        /// </summary>
        private void analyseStartAlarm()
        {
            object returnValue =builder.IsStartAlarmExecuted((ArrayList)m_receivedBytes.Clone());
            if (returnValue != null)
            {
                m_receivedBytes.Clear();
                ev_waitStartAlarm.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.START_ALARM_COMMAND, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.START_ALARM_COMMAND, CommandStatus.Executed));
                
            }
        }
        /// <summary>
        /// Any non-null result from the builder counts as a confirmed delete.
        /// </summary>
        private void analyseDeleteArchive()
        {
            object returnValue = builder.IsDelArchiveExecuted((ArrayList)m_receivedBytes.Clone());
            if (returnValue != null)
            {
                m_receivedBytes.Clear();
                ev_waitDeleteArchive.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.DELETEARCHIVE, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.DELETEARCHIVE, CommandStatus.Executed));

            }
        }
        /// <summary>
        /// Any non-null result from the builder counts as a confirmed stop.
        /// </summary>
        private void analyseStopAlarm()
        {
            object returnValue = builder.IsStopAlarmExecuted((ArrayList)m_receivedBytes.Clone());
            if (returnValue != null)
            {
                m_receivedBytes.Clear();
                ev_waitStopAlarm.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.STOP_ALARM_COMMAND, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.STOP_ALARM_COMMAND, CommandStatus.Executed));
                
            }
        }
        /// <summary>
        /// The non-null result is cast to int and raised as the counter.
        /// </summary>
        private void analyseReadFireCount()
        {
            object returnValue = builder.getReadFireCountExecuted((ArrayList)m_receivedBytes.Clone());
            if (returnValue != null)
            {
                m_receivedBytes.Clear();
                ev_waitReadFireCount.Reset();
                ev_endExecute.Set();

                onCounterReceived(new CounterEventArgs((int)returnValue));
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_FIRE_COUNT, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_FIRE_COUNT, CommandStatus.Executed));
                
            }
        }
        /// <summary>
        /// A true result completes the clock write; Send then goes on to the time-constant write it
        /// queued.
        /// </summary>
        private void analyseSetClock()
        {
            bool returnValue = builder.getSetClockExecuted((ArrayList)m_receivedBytes.Clone());
            if (returnValue)
            {
                m_receivedBytes.Clear();
                ev_waitSetClock.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.WRITE_CLOCK, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.WRITE_CLOCK, CommandStatus.Executed));
                
            }
        }

        /// <summary>
        /// A true result completes the time-constant write.
        /// </summary>
        private void analyseSetConstant()
        {
            bool returnValue = builder.getSetClockConstantExecuted((ArrayList)m_receivedBytes.Clone());

            if (returnValue)
            {
                m_receivedBytes.Clear();
                ev_waitSetTimeConstant.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.SET_CONSTANT, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.SET_CONSTANT, CommandStatus.Executed));
                
            }
        }

        /// <summary>
        /// A confirmed new ID queues a common command so that IDNumber is refreshed from the panel.
        /// </summary>
        private void analyseSetID()
        {
            bool returnValue = builder.getNewIDNumberExecuted((ArrayList)m_receivedBytes.Clone());
            if (returnValue)
            {
                m_receivedBytes.Clear();
                ev_waitSetNewID.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100CCommandCodes.SET_ID, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200CCommandCodes.SET_ID, CommandStatus.Executed));
               
                // Set after Send was released, so Send serves it on one of its next passes, in
                // index order.
                ev_cCommand.Set();
            }
        }

        /// <summary>
        /// A true result completes the central-settings write.
        /// </summary>
        private void analyseWriteCentralSettings()
        {
            bool success = builder.getCentralSettingsExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitCentralSettings.Reset();
                ev_endExecute.Set();

                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.CENTRAL_SETTINGS, CommandStatus.Executed));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.CENTRAL_SETTINGS, CommandStatus.Executed));
                
            }
        }

        /// <summary>
        /// A true result completes a telephone write; the status carries the slot as Num.
        /// </summary>
        private void analyseWriteTelephone()
        {
            bool success = builder.IsWriteTelephoneExecuted((ArrayList)m_receivedBytes.Clone());
            if (success)
            {
                m_receivedBytes.Clear();
                ev_waitWriteTelephone.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100WriteCommandsCodes.WRITE_TELEPHONE, CommandStatus.Executed, currentNum));
                else
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200WriteCommandCodes.WRITE_TELEPHONE, CommandStatus.Executed, currentNum));
               
            }
        }

        /// <summary>
        /// Completes the stop on the first chunk without parsing it and marks remote control as
        /// ended.
        /// </summary>
        private void analyseStopRemoteControl()
        {
            m_receivedBytes.Clear();
            ev_waitStopRemoteControl.Reset();
            ev_endExecute.Set();

            m_isInRemoteControl = false;
            if (builder is FS5100CommandBuilder)
                onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100CCommandCodes.STOP_REMOTE_CONTROL, CommandStatus.Executed));
            else
                onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200CCommandCodes.STOP_REMOTE_CONTROL, CommandStatus.Executed));
        }

        /// <summary>
        /// FS5100 returns one byte and FS5200 a byte array; both go out through onByteData with the
        /// disabled-lines read code.
        /// </summary>
        private void analyseReadDisabledLines()
        {
            object returnValue = builder.getReadEnabledLinesExecuted((ArrayList)m_receivedBytes.Clone());
            
            if (returnValue != null)
            {
                
                m_receivedBytes.Clear();
                ev_waitReadDisabledLines.Reset();
                ev_endExecute.Set();
                if (builder is FS5100CommandBuilder)
                {
                    // Wrapped into a one-element array so both builder types raise the same event
                    // shape.
                    byte b = (byte)returnValue;
                    onByteReceived(new ByteEventArgs(new byte[] { b }, (int)FS5100ReadCommandsCodes.READ_DISABLED_LINES));
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_DISABLED_LINES, CommandStatus.Executed));
                }
                else
                {
                    // FS5200 bytes are passed on as the builder returned them.
                    byte[] b = (byte[])returnValue;
                    onByteReceived(new ByteEventArgs(b, (int)FS5200ReadCommandCodes.READ_DISABLED_LINES));
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_DISABLED_LINES, CommandStatus.Executed));
                }
               
            }
        }

        /// <summary>
        /// Same shape as the disabled-lines analysis: one byte for FS5100, a byte array for FS5200.
        /// </summary>
        private void analyseReadLinesInTest()
        {
            object returnValue = builder.getReadLinesInTestExecuted((ArrayList)m_receivedBytes.Clone());
            if (returnValue != null)
            {
                m_receivedBytes.Clear();
                ev_waitReadLinesInTest.Reset();
                ev_endExecute.Set();

                if (builder is FS5100CommandBuilder)
                {
                    byte b = (byte)returnValue;
                    onByteReceived(new ByteEventArgs(new byte[] { b }, (int)FS5100ReadCommandsCodes.READ_LINES_IN_TEST));
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5100ReadCommandsCodes.READ_LINES_IN_TEST, CommandStatus.Executed));
                }
                else
                {
                    byte[] b = (byte[])returnValue;
                    onByteReceived(new ByteEventArgs( b, (int)FS5200ReadCommandCodes.READ_LINES_IN_TEST));
                    onCommandStatusReceived(new CommandStatusEventArgs((int)FS5200ReadCommandCodes.READ_LINES_IN_TEST, CommandStatus.Executed));
                }
            }
        }
        #endregion
        #endregion

        #region Helper Functions


        private void KillTheComm()
        {
            
        }
        private void KillThreads()
        {
            
        }
        /// <summary>
        /// Writes the whole array synchronously on the calling thread: Send for queued commands,
        /// the caller for StartRemoteSettings.
        /// </summary>
        private void Write(byte[] b)
        {
            theComm.Write(b, 0, b.Length);
        }
        #endregion

        /// <summary>
        /// True when the output's bit, bit index - 1, is set in the byte: with 0x05, output 1 and
        /// output 3 are denied and output 2 is not.
        /// </summary>
        private bool isControlledOutputDenied(int index, byte controlledByte)
        {
            switch (index)
            {
                case 1:
                    return ((controlledByte & 0x01) > 0);
                case 2:
                    return ((controlledByte & 0x02) > 0);
                case 3:
                    return ((controlledByte & 0x04) > 0);
                case 4:
                    return ((controlledByte & 0x08) > 0);
                case 5:
                    return ((controlledByte & 0x10) > 0);
                case 6:
                    return ((controlledByte & 0x20) > 0);
                case 7:
                    return ((controlledByte & 0x40) > 0);
                case 8:
                    return ((controlledByte & 0x80) > 0);
                // Indexes outside 1 to 8 have no bit and count as not denied.
                default:
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// Queues the archive delete, which Send serves after every other queued request.
        /// </summary>
        public void DeleteArchive()
        {
            ev_deleteArchive.Set();
        }
        
    }
}
