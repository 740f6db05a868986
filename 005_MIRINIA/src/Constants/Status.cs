/*
 * Lists three status values with fixed underlying integers 0, 1 and 2.
 */
namespace MIRINIA.Constants
{
	public enum Status 
	{
		OK = 0,
		Busy = 1,
		Unknown = 2
		
	};

}
