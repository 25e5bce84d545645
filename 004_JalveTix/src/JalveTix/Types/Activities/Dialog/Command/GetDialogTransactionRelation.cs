/*
 * The request names a dialog by id. The response's Relations list has no initializer and stays
 * null until it is set.
 */
namespace JalveTix.Types.Activities.Dialog.Command
{
    using System.Collections.Generic;

    public class GetDialogTransactionRelationRequest
    {
        public string DialogId { get; set; }
    }

    public class GetDialogTransactionRelationResponse
    {
        public List<DialogTransactionRelationDTO> Relations { get; set; }
    }
}
