namespace MIRINIA
{
	/// <summary>
	/// A form or panel whose texts are set again from the resources when the interface
	/// language changes.
	/// </summary>
	public interface IChangeLanguage
	{
		void changeLanguage();
	}
}
