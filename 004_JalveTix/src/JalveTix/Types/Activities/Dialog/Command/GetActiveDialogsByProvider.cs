/*
 * The request carries a provider id. The response's Dialogs list has no initializer, so it stays
 * null until something sets it.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    using System.Collections.Generic;

    public class GetActiveDialogsByProviderRequest
    {
        public string ProviderId { get; set; }
    }

    public class GetActiveDialogsByProviderResponse
    {
        public List<DialogDTO> Dialogs { get; set; }
    }
}
