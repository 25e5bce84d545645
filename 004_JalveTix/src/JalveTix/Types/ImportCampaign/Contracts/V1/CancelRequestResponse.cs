namespace JalveTix.Types.ImportCampaign.Contracts.V1
{
	/// <summary>
	/// Operation to request the cancellation of a Process.
	/// </summary>
	public class ImportingCampaign_CancelRequest
	{
		/// <summary>
		/// Id of the import job to cancel.
		/// </summary>
		public string jobId;
	}

	/// <summary>
	/// Operation response to request the cancellation of a Process.
	/// </summary>
	public class ImportingCampaign_CancelResponse
	{
		/// <summary>
		/// OK = true, ERROR = false
		/// </summary>
		public bool Result;

		/// <summary>
		/// Useful as a debugging aid, it can not be used to determine success or failure. Internal use only.
		/// </summary>
		public string Description;
	}
}
