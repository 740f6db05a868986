/*
 * Gives names to the FS5100 command codes in three enums: read commands, write commands and
 * connection commands. Each member takes its value straight from an FS5100Constants constant, so a
 * raw code cast to one of these enums matches by number, and editing a constant there changes the
 * member here as well. Unlike the FS5200 enums, these have no text-line read or write member.
 */
using MIRINIA.Constants;

namespace MIRINIA.FS5100Communicator
{
    /// <summary>
    /// Codes of the FS5100 read commands, as FS5100Comm reports them in CommandStatusEventArgs.
    /// </summary>
    public enum FS5100ReadCommandsCodes
    {
        /// <summary>
        /// Enum members need compile-time values, so every constant used here must be a const of an
        /// integral type in FS5100Constants.
        /// </summary>
        READARCHIVE = FS5100Constants.CMDREADARCH,
        READ_FIRE_COUNT = FS5100Constants.CMD_READ_FIRECOUNTER,
        READ_CLOCK = FS5100Constants.CMD_READ_CLOCK,
        READ_LINE = FS5100Constants.CMDREADLINE,
        READ_CENTRAL_SETTINGS = FS5100Constants.CMDREADCENTR,
        READ_LINES_IN_TEST = FS5100Constants.CMDREADLINESINTEST,
        READ_DISABLED_LINES = FS5100Constants.CMDREADDISABLEDLINES,
        READ_CONTROLLED_OUTPUTS = FS5100Constants.CMDREADDISABLEDOUTPS,
        READ_ADDONS = FS5100Constants.CMDREADADDONS,
        READ_TELEPHONE = FS5100Constants.CMDREADTELEPHONE
    }

    /// <summary>
    /// Codes of the FS5100 write commands.
    /// </summary>
    public enum FS5100WriteCommandsCodes
    {
        /// <summary>
        /// Casting an int to this enum is not checked: a number that matches no constant still
        /// converts, and Enum.IsDefined tells whether it names a member.
        /// </summary>
        NULL_LINE = FS5100Constants.CMDZEROLINE,
        STOP_ALARM_COMMAND = FS5100Constants.CMD_STOP_ALARM,
        START_ALARM_COMMAND = FS5100Constants.CMD_START_ALARM,
        ALLOW_LINE = FS5100Constants.CMDALLOWLINE,
        DENY_LINE = FS5100Constants.CMDDENYLINE,
        ALLOW_CONTROLLED_OUTPUT = FS5100Constants.CMDOUTPUTENABLE,
        DENY_CONTROLLED_OUTPUT = FS5100Constants.CMDOUTPUTDISABLE,
        WRITE_LINE = FS5100Constants.CMDWRLINE,
        CENTRAL_SETTINGS = FS5100Constants.CMDWRCENT,
        DELETEARCHIVE = FS5100Constants.CMD_DEL_ARCHIVE,
        WRITE_CLOCK = FS5100Constants.CMD_WRITE_CLOCK,
        SET_CONSTANT = FS5100Constants.CMD_WRITE_CLOCKCONST,
        WRITE_TELEPHONE = FS5100Constants.CMDWRTELEPHONE
    }

    /// <summary>
    /// Codes of the FS5100 connection commands.
    /// </summary>
    public enum FS5100CCommandCodes
    {
        /// <summary>
        /// STOP_REMOTE_CONTROL holds CMDWRSYSDEF, whose name differs from the member's, so search
        /// for the constant when tracing where this code is sent.
        /// </summary>
        COMMAND = FS5100Constants.CMDCOMMON,
        SET_ID = FS5100Constants.CMDNEWID,
        STOP_REMOTE_CONTROL = FS5100Constants.CMDWRSYSDEF
    }
}
