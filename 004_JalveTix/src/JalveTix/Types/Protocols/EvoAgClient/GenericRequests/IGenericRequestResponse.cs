using JalveTix.Types.Activities.Transaction;
using JalveTix.Types.Presence;

using JalveTix.Types.Activities.Recording;
using JalveTix.Types.Protocols.EvoAgClient.GenericRequests;

namespace JalveTix.Types.Protocols.EvoAgClient.GenericRequests
{
    /// <summary>
    /// Result is 0 on success and negative on failure; CauseCode is nullable so its absence is
    /// distinct from a code of 0.
    /// </summary>
    public interface IGenericRequestResponse<T> where T : IGenericResponse
    {
        T Content { get; set; }    // string for general GenericRequests, TransactionDTO for TransactionGenericRequests, AgentState for PresenceGenericRequests

        /// <summary>
        /// Result of the request, 0 OK, negative values are cause of failures
        /// </summary>
        int Result { get; set; }   // 0 == ALL OK

        int? CauseCode { get; set; }

        string Cause { get; set; }
    }
}
