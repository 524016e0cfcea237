namespace Talrovel.VDI_Blatt6
{
	/// <summary>
	/// Outcome of an import: Ok, or the message telling why it failed.
	/// </summary>
	public class ImportResult
	{
		public ImportResult(bool ok, string message)
		{
			Ok = ok;
			Message = message;
		}

		public bool Ok { get; }

		public string Message { get; }
	}
}
