/*
 * Gives names to the FS5200 command codes in the same three groups as the FS5100 enums, plus a
 * text-line read and write, and gives FS5200CommandBulder its own private table of the same codes.
 * Every value is taken from FS5200Constants, so a code the builder uses and a code reported
 * through the public enums compare equal as integers. FS5200CommandBulder is partial, so the
 * private ComSequence and OpCode declared here are visible to the rest of that class.
 */
using MIRINIA.Constants;

namespace MIRINIA.FS5200Communicator
{
    /// <summary>
    /// Codes of the FS5200 read commands, as FS5100Comm reports them in CommandStatusEventArgs.
    /// </summary>
    public enum FS5200ReadCommandCodes
    {
        /// <summary>
        /// The names match the FS5100 read enum, but the numbers come from FS5200Constants, so a
        /// value of one enum should not be cast to the other unless both constant sets agree for
        /// that code.
        /// </summary>
        READARCHIVE = FS5200Constants.CMDREADARCH,
        READ_FIRE_COUNT = FS5200Constants.CMD_READ_FIRECOUNTER,
        READ_CLOCK = FS5200Constants.CMD_READ_CLOCK,
        READ_LINE = FS5200Constants.CMDREADLINE,
        READ_CENTRAL_SETTINGS = FS5200Constants.CMDREADCENTR,
        READ_LINES_IN_TEST = FS5200Constants.CMDREADLINESINTEST,
        READ_DISABLED_LINES = FS5200Constants.CMDREADDISABLEDLINES,
        READ_CONTROLLED_OUTPUTS = FS5200Constants.CMDREADDISABLEDOUTPS,
        READ_ADDONS = FS5200Constants.CMDREADADDONS,
        /// <summary>
        /// READ_TEXT exists only for the FS5200; FS5100ReadCommandsCodes has no counterpart.
        /// </summary>
        READ_TEXT = FS5200Constants.CMDREADTEXTLINE,
        READ_TELEPHONE = FS5200Constants.CMDREADTELEPHONE
    }

    /// <summary>
    /// Codes of the FS5200 write commands.
    /// </summary>
    public enum FS5200WriteCommandCodes
    {
        /// <summary>
        /// As with the read codes, casting an arbitrary int to this enum is not checked;
        /// Enum.IsDefined tells whether it names a member.
        /// </summary>
        NULL_LINE = FS5200Constants.CMDZEROLINE,
        STOP_ALARM_COMMAND = FS5200Constants.CMD_STOP_ALARM,
        START_ALARM_COMMAND = FS5200Constants.CMD_START_ALARM,
        ALLOW_LINE = FS5200Constants.CMDALLOWLINE,
        DENY_LINE = FS5200Constants.CMDDENYLINE,
        ALLOW_CONTROLLED_OUTPUT = FS5200Constants.CMDOUTPUTENABLE,
        DENY_CONTROLLED_OUTPUT = FS5200Constants.CMDOUTPUTDISABLE,
        WRITE_LINE = FS5200Constants.CMDWRLINE,
        CENTRAL_SETTINGS = FS5200Constants.CMDWRCENT,
        /// <summary>
        /// WRITE_TEXT pairs with READ_TEXT; both exist only for the FS5200.
        /// </summary>
        WRITE_TEXT = FS5200Constants.CMDWRTEXTLINE,
        DELETEARCHIVE = FS5200Constants.CMD_DEL_ARCHIVE,
        WRITE_CLOCK = FS5200Constants.CMD_WRITE_CLOCK,
        SET_CONSTANT = FS5200Constants.CMD_WRITE_CLOCKCONST,
        WRITE_TELEPHONE = FS5200Constants.CMDWRTELEPHONE
    }

    /// <summary>
    /// Codes of the FS5200 connection commands.
    /// </summary>
    public enum FS5200CCommandCodes
    {
        /// <summary>
        /// These three share their constants with ComSequence.ID_NUMBER, WRITE_NEW_ID and
        /// REMOTE_END, so the builder's frames and these enums carry the same numbers.
        /// </summary>
        COMMAND = FS5200Constants.CMDCOMMON,
        SET_ID = FS5200Constants.CMDNEWID,
        STOP_REMOTE_CONTROL = FS5200Constants.CMDWRSYSDEF
    }

    public partial class FS5200CommandBulder
    {
        /// <summary>
        /// Command codes of the frames this builder sends and parses.
        /// </summary>
        private static class ComSequence
        {
            /// <summary>
            /// ComSequence repeats the enum values under the builder's own names, and several names
            /// differ from the constants they hold: READ_DATE is CMD_READ_CLOCK, WRITE_CONSTANT is
            /// CMD_WRITE_CLOCKCONST and ID_NUMBER is CMDCOMMON.
            /// </summary>
            public const int ID_NUMBER = FS5200Constants.CMDCOMMON;
            public const int WRITE_NEW_ID = FS5200Constants.CMDNEWID;
            public const int NULL_LINE = FS5200Constants.CMDZEROLINE;
            public const int STOP_ALARM = FS5200Constants.CMD_STOP_ALARM;
            public const int START_ALARM = FS5200Constants.CMD_START_ALARM;
            public const int ALLOW_LINE = FS5200Constants.CMDALLOWLINE;
            public const int DENY_LINE = FS5200Constants.CMDDENYLINE;
            public const int ALLOW_RELAY_ON_LINE = FS5200Constants.CMDOUTPUTENABLE;
            public const int DENY_RELAY_ON_LINE = FS5200Constants.CMDOUTPUTDISABLE;
            public const int WRITE_LINE = FS5200Constants.CMDWRLINE;
            public const int WRITE_CENTRAL = FS5200Constants.CMDWRCENT;
            public const int WRITE_LINE_MESSAGE = FS5200Constants.CMDWRTEXTLINE;
            public const int READ_ARCHIVE = FS5200Constants.CMDREADARCH;
            public const int READ_FIRE_COUNT = FS5200Constants.CMD_READ_FIRECOUNTER;
            public const int DELETE_ARCHIVE = FS5200Constants.CMD_DEL_ARCHIVE;
            public const int READ_DATE = FS5200Constants.CMD_READ_CLOCK;
            public const int WRITE_DATE = FS5200Constants.CMD_WRITE_CLOCK;
            public const int WRITE_CONSTANT = FS5200Constants.CMD_WRITE_CLOCKCONST;
            public const int READ_LINE = FS5200Constants.CMDREADLINE;
            public const int READ_CENTRAL = FS5200Constants.CMDREADCENTR;
            public const int READ_LINE_IN_TEST = FS5200Constants.CMDREADLINESINTEST;
            /// <summary>
            /// READ_AVAILABLE and OUTPUT_ON_END hold the disabled-lines and disabled-outputs read
            /// codes, the same numbers as READ_DISABLED_LINES and READ_CONTROLLED_OUTPUTS in
            /// FS5200ReadCommandCodes.
            /// </summary>
            public const int READ_AVAILABLE = FS5200Constants.CMDREADDISABLEDLINES;
            public const int OUTPUT_ON_END = FS5200Constants.CMDREADDISABLEDOUTPS;
            public const int READ_ADD_ON = FS5200Constants.CMDREADADDONS;
            public const int READ_LINE_MESSAGE = FS5200Constants.CMDREADTEXTLINE;
            /// <summary>
            /// WRITE_REMOTE and READ_REMOTE are the telephone codes, and REMOTE_END is the
            /// stop-remote-control code, CMDWRSYSDEF.
            /// </summary>
            public const int WRITE_REMOTE = FS5200Constants.CMDWRTELEPHONE;
            public const int READ_REMOTE = FS5200Constants.CMDREADTELEPHONE;
            public const int REMOTE_END = FS5200Constants.CMDWRSYSDEF;
        }

        /// <summary>
        /// Outcome of GetAnswerAndInfoMessage.
        /// </summary>
        private enum OpCode
        {
            /// <summary>
            /// Only BUSY is negative and OP_SUCCESS is zero; READ_SUCCESS is a separate value, so a
            /// read that returned data is told apart from a plain successful operation.
            /// </summary>
            BUSY = -1,
            OP_SUCCESS = 0,
            FAIL = 1,
            READ_SUCCESS = 2
        }
    }
}
