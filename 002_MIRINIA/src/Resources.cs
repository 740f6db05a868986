/*
 * Gives the rest of the application one place to get its localized user-interface text. Each
 * public constant holds a dotted resource key, and callers pass it to getString to get the display
 * text for a caption, menu item, button, column or message. getString looks the key up through one
 * ResourceManager that is shared by all calls. That manager is created on the first call, so no
 * setup call is needed before looking up text. The class cannot be instantiated and holds only
 * constants and static members.
 */
namespace MIRINIA
{
  using Cysatro.Utilities;
  using System.Resources;

  /// <summary>
  /// constants to access the resources of the application
  /// </summary>
  public sealed class Resources
  {
    /// <summary>
    /// Each value must exactly match the name of an entry in the resource file, or getString will
    /// not find the text. These are const strings, so the compiler copies their values into every
    /// caller's code. If a value is changed here, the code that uses it must be rebuilt to see the
    /// new key.
    /// </summary>
    public const string FORM_CAPTION = "form.caption";
    public const string TOOL_BUTTON_OPEN = "tool.button.open";
    public const string TOOL_BUTTON_CLOSE = "tool.button.close";
    public const string MENU_FILE = "menu.file";
    public const string MENU_FILE_OPEN = "menu.file.open";
    public const string MENU_FILE_EXIT = "menu.file.exit";
    public const string SELECT_COMMAND_CAPTION = "select.command.caption";
    public const string CLOSE_CONNECTION_MESSAGE =
      "close.connection.message";
    public const string CLOSE_CONNECTION_CAPTION =
      "close.connection.caption";
    public const string ERROR_INPUT_MESSAGE =
      "error.input.message";
    public const string ERROR_INPUT_CAPTION =
      "error.input.caption";
    public const string MENU_EDIT = "menu.edit";
    public const string MENU_EDIT_SERIAL_PORT =
      "menu.edit.serial.port";
    public const string MENU_EDIT_FIRE_STATION =
      "menu.edit.fire.station";
    public const string MENU_EDIT_LANGUAGE = "menu.edit.language";
    /// <summary>
    /// These two keys are for the application's own language menu. The central-panel language keys
    /// further down are separate entries with their own values, so changing one set does not affect
    /// the other.
    /// </summary>
    public const string MENU_EDIT_LANGUAGE_BG = "menu.edit.language.bg";
    public const string MENU_EDIT_LANGUAGE_EN = "menu.edit.language.en";
    public const string MENU_HELP = "menu.help";

    /// <summary>
    /// Keys for the selection dialog's caption, its buttons and its five list column headers. The
    /// select button has a second key for its edit-mode label.
    /// </summary>
    public const string SELECT_FORM_CAPTION = "select.form.caption";
    public const string SELECT_FORM_SELECT_BUTTON =
      "select.form.select.button";
    public const string SELECT_FORM_SELECT_BUTTON_EDIT =
      "select.form.select.button.edit";
    public const string SELECT_FORM_CANCEL_BUTTON =
      "select.form.cancel.button";
    public const string SELECT_FORM_NEW_BUTTON = "select.form.new.button";
    public const string SELECT_FORM_LIST_NAME_COLUMN =
      "select.form.list.name.column";
    public const string SELECT_FORM_LIST_TYPE_COLUMN =
      "select.form.list.type.column";
    public const string SELECT_FORM_LIST_LINE_COLUMN =
      "select.form.list.line.column";
    public const string SELECT_FORM_LIST_OUTPUT_COLUMN =
      "select.form.list.output.column";
    public const string SELECT_FORM_LIST_RELAY_COLUMN =
      "select.form.list.relay.column";

    /// <summary>
    /// Keys for the labels and buttons of the edit form, one constant for each field it shows.
    /// </summary>
    public const string FORM_EDIT_CAPTION = "form.edit.caption";
    public const string FORM_EDIT_NAME = "form.edit.name";
    public const string FORM_EDIT_ADDRESS = "form.edit.address";
    public const string FORM_EDIT_TYPE = "form.edit.type";
    public const string FORM_EDIT_MODULES = "form.edit.modules";
    public const string FORM_EDIT_NOTES = "form.edit.notes";
    public const string FORM_EDIT_BUTTON_SAVE = "form.edit.button.save";
    public const string FORM_EDIT_BUTTON_CANCEL = "form.edit.button.cancel";

    /// <summary>
    /// The numbers in these two keys are part of the key text itself. The resource entries must
    /// carry the same digits for the lookup to succeed.
    /// </summary>
    public const string FORM_EDIT_CHECK_5101 = "form.edit.check.5101";
    public const string FORM_EDIT_CHECK_5102 = "form.edit.check.5102";
    /// <summary>
    /// Item texts, such as choose and all, are shown in selection lists of send and read
    /// operations. Each entry is looked up separately, so adding a list item needs both a constant
    /// here and a matching resource entry.
    /// </summary>
    public const string CHOOSE_ITEM_TEXT = "choose.item.text";
    public const string ALL_ITEM_TEXT = "all.item.text";
    public const string WRITE_LINES_ITEM_TEXT = "write.lines.item.text";
    public const string DENY_ALLOW_LINES_ITEM_TEXT =
      "deny.allow.lines.item.text";
    public const string SEND_TEXT_ITEM_TEXT = "send.text.item.text";
    public const string SEND_TEL_ITEM_TEXT = "send.tel.item.text";
    public const string READ_TEXT_ITEM_TEXT = "read.text.item.text";
    public const string READ_TEL_ITEM_TEXT="read.tel.item.text";
    public const string READ_ID_ITEM_TEXT = "read.id.item.text";
    public const string SEND_CO_ITEM_TEXT = "send.co.item.text";
    public const string SEND_ALLOW_DENY_CO_ITEM_TEXT =
      "send.allow.deny.co.item.text";
    public const string SEND_ID_TEXT = "send.id.text";
    /// <summary>
    /// The message text for when the port cannot be opened. It is looked up like any other key.
    /// </summary>
    public const string MESSAGE_CANNOT_OPEN_PORT = "message.cannot.open.port";
    /// <summary>
    /// The labels for the main panel's toolbar buttons. Connect and disconnect, and remote and stop
    /// remote, are separate keys, so each state of a button can have its own text.
    /// </summary>
    public const string MAIN_PANEL_TOOL_BUTTON_DEFAULT =
      "main.panel.tool.button.default";
    public const string MAIN_PANEL_TOOL_BUTTON_LOAD =
      "main.panel.tool.button.load";
    public const string MAIN_PANEL_TOOL_BUTTON_SAVE =
      "main.panel.tool.button.save";
    public const string MAIN_PANEL_TOOL_BUTTON_READ =
      "main.panel.tool.button.read";
    public const string MAIN_PANEL_TOOL_BUTTON_CONNECT =
      "main.panel.tool.button.connect";
    public const string MAIN_PANEL_TOOL_BUTTON_WRITE =
      "main.panel.tool.button.write";
    public const string MAIN_PANEL_TOOL_BUTTON_STOP_REMOTE =
      "main.panel.tool.button.stop.remote";
    public const string MAIN_PANEL_TOOL_BUTTON_REMOTE =
      "main.panel.tool.button.remote";
    public const string MAIN_PANEL_TOOL_BUTTON_DISCONNECT =
      "main.panel.tool.button.disconnect";



    /// <summary>
    /// Two short status words. They are kept apart from the menu groups around them.
    /// </summary>
    public const string EXECUTED = "executed";
    public const string TIME_OUT = "time.out";
    /// <summary>
    /// The labels for the items of the main panel's read menu. Every key starts with the same
    /// main.panel.menu.read prefix.
    /// </summary>
    public const string MAIN_PANEL_MENU_READ_LINE =
      "main.panel.menu.read.line";

    public const string MAIN_PANEL_MENU_READ_ALL_LINES =
      "main.panel.menu.read.all.lines";
    public const string MAIN_PANEL_MENU_READ_DENIED_OUTPUTS =
      "main.panel.menu.read.denied.outputs";
    public const string MAIN_PANEL_MENU_READ_CENTRAL =
      "main.panel.menu.read.central";
    public const string MAIN_PANEL_MENU_READ_ALL =
      "main.panel.menu.read.all";
    public const string MAIN_PANEL_MENU_READ_ADD_ONS =
      "main.panel.menu.read.add.ons";
    public const string MAIN_PANEL_MENU_READ_CLOCK =
      "main.panel.menu.read.clock";
    public const string MAIN_PANEL_MENU_READ_ARCHIVE =
      "main.panel.menu.read.archive";
    public const string MAIN_PANEL_MENU_READ_FIRE_COUNTER =
      "main.panel.menu.read.fire.counter";
    public const string MAIN_PANEL_MENU_READ_TESTLINES =
      "main.panel.menu.read.testlines";
    public const string MAIN_PANEL_MENU_READ_DISABLELINES =
      "main.panel.menu.read.disablelines";
    public const string MAIN_PANEL_MENU_READ_LINES_FIRE1 =
      "main.panel.menu.read.lines.fire1";
    public const string MAIN_PANEL_MENU_READ_LINES_FIRE2 =
      "main.panel.menu.read.lines.fire2";
    public const string MAIN_PANEL_MENU_READ_FAULTS =
      "main.panel.menu.read.faults";
    public const string MAIN_PANEL_MENU_READ_LINES_STAT =
      "main.panel.menu.read.lines.stat";
    public const string MAIN_PANEL_MENU_READ_OUTPUT_STAT =
      "main.panel.menu.read.output.stat";
    public const string MAIN_PANEL_MENU_READ_SEQ_LINES =
      "main.panel.menu.read.seq.lines";
    public const string MAIN_PANEL_MENU_READ_TEL =
      "main.panel.menu.read.tel";
    public const string MAIN_PANEL_MENU_READ_TEXT =
      "main.panel.menu.read.text";
    public const string MAIN_PANEL_MENU_READ_TELEPHONE =
      "main.panel.menu.read.telephone";
    public const string MAIN_PANEL_MENU_READ_ID =
      "main.panel.menu.read.id";


    /// <summary>
    /// The labels for the main panel's write menu. These keys use the main.panel.menu.write prefix,
    /// which sets them apart from the read keys above.
    /// </summary>
    public const string MAIN_PANEL_MENU_WRITE_ID_COMMAND =
      "main.panel.menu.write.id.command";

    public const string MAIN_PANEL_MENU_WRITE_SEND_LINE =
      "main.panel.menu.write.send.line";
    public const string MAIN_PANEL_MENU_WRITE_DENY_LINE =
      "main.panel.menu.write.deny.line";
    public const string MAIN_PANEL_MENU_WRITE_ALLOW_LINE =
      "main.panel.menu.write.allow.line";
    public const string MAIN_PANEL_MENU_WRITE_NULL_LINE =
      "main.panel.menu.write.null.line";
    public const string MAIN_PANEL_MENU_WRITE_STOP_ALARM =
      "main.panel.menu.write.stop.alarm";
    public const string MAIN_PANEL_MENU_WRITE_START_ALARM =
      "main.panel.menu.write.start.alarm";
    public const string MAIN_PANEL_MENU_WRITE_COMMON_COMMAND =
      "main.panel.menu.write.common.command";
    public const string MAIN_PANEL_MENU_WRITE_CENTRAL_SETTINGS =
      "main.panel.menu.write.central.settings";
    public const string MAIN_PANEL_MENU_WRITE_ALL_LINES =
      "main.panel.menu.write.all.lines";
    public const string MAIN_PANEL_MENU_WRITE_ALLOW_OUTPUT =
      "main.panel.menu.write.allow.output";
    public const string MAIN_PANEL_MENU_WRITE_DENY_OUTPUT =
      "main.panel.menu.write.deny.output";
    public const string MAIN_PANEL_MENU_WRITE_SEND_ALL =
      "main.panel.menu.write.send.all";
    public const string MAIN_PANEL_MENU_WRITE_CLOCK =
      "main.panel.menu.write.clock";
    public const string MAIN_PANEL_MENU_WRITE_CLOCK_CONST =
      "main.panel.menu.write.clock.const";
    public const string MAIN_PANEL_MENU_WRITE_TEL =
      "main.panel.menu.write.tel";
    public const string MAIN_PANEL_MENU_WRITE_SYS_DEF =
      "main.panel.menu.write.sys.def";
    /// <summary>
    /// The clear button and the delete-archive menu item come at the end of the main panel keys.
    /// </summary>
    public const string CLEAR_BUTTON = "clear.button";
    public const string MAIN_PANEL_MENU_DELETE_ARCHIVE =
      "main.panel.menu.delete.archive";
		
    /// <summary>
    /// The labels for the central settings panel. They cover identification, communication, date
    /// and time, language and the four telephone entries.
    /// </summary>
    public const string CENTRAL_PANEL_GROUP = "central.panel.group";
    public const string CENTRAL_PANEL_RECOGNITION =
      "central.panel.recognition";
    public const string CENTRAL_PANEL_ID = "central.panel.id";
    public const string CENTRAL_PANEL_BAUD = "central.panel.baud";
    public const string CENTRAL_PANEL_OUTPUTS = "central.panel.outputs";
    public const string CENTRAL_PANEL_MODEM_PRESENT =
      "central.panel.modem.present";
    public const string CENTRAL_PANEL_DATE = "central.panel.date";
    public const string CENTRAL_PANEL_TIME = "central.panel.time";
    public const string CENTRAL_PANEL_LANGUAGE = "central.panel.language";
    public const string CENTRAL_PANEL_LANGUAGE_ENG =
      "central.panel.language.eng";
    public const string CENTRAL_PANEL_LANGUAGE_BG =
      "central.panel.language.bg";
    public const string CENTRAL_PANEL_LANGUAGE_RUS =
      "central.panel.language.rus";
    /// <summary>
    /// There are four telephone keys, numbered 1 to 4. A fifth entry would need both a new constant
    /// and a new resource entry.
    /// </summary>
    public const string CENTRAL_PANEL_TEL_1 = "central.panel.tel.1";
    public const string CENTRAL_PANEL_TEL_2 = "central.panel.tel.2";
    public const string CENTRAL_PANEL_TEL_3 = "central.panel.tel.3";
    public const string CENTRAL_PANEL_TEL_4 = "central.panel.tel.4";
    public const string CENTRAL_PANEL_CONST = "central.panel.const";
    public const string CENTRAL_PANEL_COUNT = "central.panel.count";

    /// <summary>
    /// The caption of the all-lines group and its tab page.
    /// </summary>
    public const string ALL_LINES_GROUP = "all.lines.group";
    public const string ALL_LINES_TAB_PAGE = "all.lines.tab.page";


    /// <summary>
    /// The labels for the per-line settings panel. Each threshold, output and state field has its
    /// own key. Keys are used exactly as spelled, so the resource entries must be spelled the same
    /// way.
    /// </summary>
    public const string LINE_PANEL_NUMBER_OF_CHECKS =
      "line.panel.number.of.checks";
    public const string LINE_PANEL_CHECK_REMOVED_PI =
      "line.panel.check.removed.pi";
    public const string LINE_PANEL_TIME_1_TO_2 = "line.panel.time.1.to.2";
    public const string LINE_PANEL_TRESHHOLD_1 =
      "line.panel.treshhold.1";
    public const string LINE_PANEL_TRESHHOLD_2 =
      "line.panel.treshhold.2";
    public const string LINE_PANEL_TRESHHOLD_SHORT_CIRCUIT =
      "line.panel.treshhold.short.circuit";
    public const string LINE_PANEL_TRESHHOLD_BROKEN_LINE =
      "line.panel.treshhold.broken.line";
    public const string LINE_PANEL_LOGICAL_AND_LINE =
      "line.panel.logical.and.line";
    public const string LINE_PANEL_CONTROLLED_OUTPUTS_1 =
      "line.panel.controlled.outputs.1";
    public const string LINE_PANEL_CONTROLLED_OUTPUTS_2 =
      "line.panel.controlled.outputs.2";
    public const string LINE_PANEL_RELAY_OUTPUTS_1 =
      "line.panel.relay.outputs.1";
    public const string LINE_PANEL_RELAY_OUTPUTS_2 =
      "line.panel.relay.outputs.2";
    public const string LINE_PANEL_LINE_DISABLED =
      "line.panel.line.disabled";
    public const string LINE_PANEL_LINE_TESTED =
      "line.panel.line.tested";
    public const string LINE_PANEL_TEXT_LABEL = "line.panel.text.label";

    /// <summary>
    /// The caption and message for the fire mismatch notice. The settings mismatch message and file
    /// error texts follow.
    /// </summary>
    public const string FIRE_NOT_CORRESPOND_CAPTION =
      "fire.not.correspond.caption";
		public const string FIRE_NOT_CORRESPOND_MESSAGE =
			"fire.not.correspond.message";

    public const string SETTINGS_NOT_CORRESPOND_MESSAGE =
      "settings.not.correspond.message";
    public const string FILE_ERROR_CAPTION = "file.error.caption";
    public const string FILE_ERROR_MESSAGE = "file.error.message";

    /// <summary>
    /// The two remaining list texts, for the command and the status.
    /// </summary>
    public const string LIST_COMMAND_TEXT = "list.command.text";
    public const string LIST_STATUS_TEXT = "list.status.text";

    /// <summary>
    /// This one manager is shared by every getString call. It is assigned only by the static
    /// constructor and is never replaced afterward.
    /// </summary>
    private static ResourceManager s_resManager;

    /// <summary>
    /// The static constructor runs once, the first time a static member that is not a constant is
    /// used. Reading a const does not run it, because its value is copied into the caller. So in
    /// practice the manager is created on the first getString call.
    /// </summary>
    static Resources()
    {
      // Passing typeof(Resources) makes ResourceManager use this type's full name,
      // MIRINIA.Resources, as the resource base name, and search this type's assembly for it. If
      // the class or the namespace is renamed, the embedded resources must be renamed too, or
      // lookups will fail.
      s_resManager = new ResourceManager(typeof (Resources));
    }

    /// <summary>
    /// Passes the key and the shared manager to ResourceUtilities.getString and returns its result
    /// unchanged. Which culture is used, and what comes back for an unknown key, are decided inside
    /// that helper.
    /// </summary>
    public static string getString(string key)
    {
      return ResourceUtilities.getString(key, s_resManager);
    }

    /// <summary>
    /// The private constructor, together with sealed, means the class cannot be instantiated or
    /// subclassed. It is used only through its constants and getString.
    /// </summary>
    private Resources()
    {
    }
  }
}
