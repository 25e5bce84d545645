/*
 * Declares enumerations for a list action, a record's outcome and result, and a request's state.
 * Each starts at 1, so a default zero matches no member.
 */
using System.ComponentModel.DataAnnotations;


namespace JalveTix.Types.DNC.Contracts.V1
{
    public enum EDNCAction
    {
        Add = 1,
        Remove = 2
    }

    public enum RecordAction
    {
        Inserted = 1,
        Updated = 2,
        Deleted = 3
    }

    public enum RecordResult
    {
        Success = 1,
        Failed = 2
    }

    public enum DNCRequestStates
    {
        Running = 1,
        Completed = 2,
        Failed = 3
    }


}
