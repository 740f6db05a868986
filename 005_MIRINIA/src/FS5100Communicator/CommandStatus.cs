namespace MIRINIA.FS5100Communicator
{
	/// <summary>
	/// CommandStatus is class that implements emun value for command status
	/// </summary>
	public enum CommandStatus 
	{
		/// <summary>
		/// Outcome of a sent command. The values are explicit, and 2 is not assigned.
		/// </summary>
		Executed = 0,
		TimeOut = 1,
		Error = 3
	}
}
