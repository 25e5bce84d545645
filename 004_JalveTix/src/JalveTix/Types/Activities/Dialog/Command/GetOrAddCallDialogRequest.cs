/*
 * Shapes for getting or adding a dialog for a call. The request carries a NewDialogContact, a
 * dialer device and two long ids. The response returns a NewDialogContact with a DialogAdded flag.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
	public class GetOrAddCallDialogRequest
    {
        public NewDialogContact NewDialogContact { get; set; }
        public string DialerDevice { get; set; }
        public long idTransaccion { get; set; }
        public long idTransOriginal { get; set; }
    }

    public class GetOrAddCallDialogResponse
    {
        public bool DialogAdded { get; set; }
        public NewDialogContact NewDialogContact { get; set; }
    }
}
