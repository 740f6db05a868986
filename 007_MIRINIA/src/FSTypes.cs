namespace MIRINIA.FSTypes
{
	/// <summary>
	/// Panel models; the value is the Type stored for a station in fs.data.
	/// </summary>
	public enum FSTypes
	{
		_FS_5100 = 0,
		_FS_5200 = 1
	}
}
