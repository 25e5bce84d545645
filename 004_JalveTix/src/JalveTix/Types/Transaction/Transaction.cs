using System.Collections.Generic;
using JalveTix.Types.Activities.Recording;

namespace JalveTix.Types.Transaction
{
    /// <summary>
    /// Members after EOT_UNDEFINED take implicit values 1 to 7 by position, so inserting or
    /// reordering one changes every stored value after it.
    /// </summary>
    public enum EOrigenTransaccion
    {
        EOT_UNDEFINED = 0,
        EOT_INBOUND_SWITCH,
        EOT_INBOUND_DBR,
        EOT_PRESENCIAL,
        EOT_VISTA_PREVIA,
        EOT_MARCADOR,
        EOT_REQUEUE,
        EOT_CUSTOMER_FORCED
    }


    /// <summary>
    /// Explicit values keep stored statuses stable; only NOT_REQUIRED is zero, so an unset field
    /// reads as not required.
    /// </summary>
    public enum ETransactionValidationStatus { ETVS_NOT_REQUIRED = 0, ETVS_STARTED = 1, ETVS_VALIDATED = 2, ETVS_DENIED = 3, ETVS_TIMEOUT = 4 }

}
namespace JalveTix.Types.Activities.Transaction
{
    /// <summary>
    /// Read-only view of one transaction: its id, status summary, stored key/value pairs and
    /// recordings made during it.
    /// </summary>
    public interface ITransactionContext
    {
        long TransactionId { get; }
        TransactionDTO Transaction { get; } // summary of current transaction status
        IEnumerable<TransactionDataDTO> TransactionData { get; }  // key/value pairs stored during the transaction
        System.Collections.Generic.IEnumerable<RecordingDTO> Recordings { get; }  // any recordings that have taken place in this transaction
        object Logger { get; }
    }

}
