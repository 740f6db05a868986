namespace MIRINIA
{
	using System.Windows.Forms;

	/// <summary>
	/// Static path helpers only; the private constructor prevents instances.
	/// </summary>
	public sealed class Configuration
	{
		private const string FIRE_STATION_FILE = "fs.data";
		private const string SERIAL_PORT_FILE = "serial.config";
		private const string FS_5100_DEFAULT_PATH = "FS5100";
		private const string FS_5100_DEFAULT_SETTINGS = "FS5100_Default.xml";
        private const string FS_5200_DEFAULT_PATH = "FS5200";

		private Configuration()
		{
		}

		public static string getApplicationPath()
		{
            // Settings live in an MIRINIA subfolder of the startup folder, e.g.
            // startup\MIRINIA\serial.config.
            return Application.StartupPath + "\\MIRINIA";
		}
		public static string getSerialPortSettingsFileName()
		{
			return getApplicationPath() + "\\" + SERIAL_PORT_FILE;
		}

		public static string getFireStationFileName()
		{
			// The station data file sits directly in the startup folder, not in the MIRINIA subfolder.
			return Application.StartupPath + "\\" + FIRE_STATION_FILE;
		}

		public static string getFSDefaultPathName()
		{
			return getApplicationPath() + "\\" + FS_5100_DEFAULT_PATH;
		}
        public static string getFS5200DefaultPathName()
        {
            return getApplicationPath() + "\\" + FS_5200_DEFAULT_PATH;
        }

        public static string getFSDefaultSettingsFileName()
		{
			// For example startup\MIRINIA\FS5100\FS5100_Default.xml.
			string file = getFSDefaultPathName() + "\\" + FS_5100_DEFAULT_SETTINGS;
			return file;
		}
	}
}
