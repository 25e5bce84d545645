/*
 * This mirrors the call variant, but the request carries a DBRConnectorId instead of a dialer
 * device and transaction ids.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
	public class GetOrAddDocDialogRequest
	{
		public NewDialogContact NewDialogContact { get; set; }
		public long DBRConnectorId { get; set; }
	}

    public class GetOrAddDocDialogResponse
    {
        public bool DialogAdded { get; set; }
        public NewDialogContact NewDialogContact { get; set; }
    }
}
