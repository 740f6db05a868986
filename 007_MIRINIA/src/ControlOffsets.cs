namespace MIRINIA
{
	/// <summary>
	/// Summary description for ConrolOffsets.
	/// </summary>
	public class ControlOffsets
	{
		/// <summary>
		/// Shared layout measures for placing controls in rows.
		/// </summary>
		public const int CONTROL_HEIGHT = 18;
		public const int CONTROL_WIDTH = 170;
		public const int X_GAP = 18;
		public const int Y_GAP = 5;
	}
}
