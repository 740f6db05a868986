namespace MIRINIA.Properties
{
	/// <summary>
	/// The user's settings of the program, kept between runs.
	/// </summary>
	internal sealed class Settings : System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// The culture of the interface texts (en-US, bg-BG or tr-TR).
		/// </summary>
		[System.Configuration.UserScopedSettingAttribute()]
		[System.Configuration.DefaultSettingValueAttribute("en-US")]
		public string UICultureSetting
		{
			get { return ((string)(this["UICultureSetting"])); }
			set { this["UICultureSetting"] = value; }
		}
	}
}
