/*
 * Serializable event disposing of a dialog contact, plus string constants for two disposal
 * reasons.
 */
using System;
using JalveTix.Types.Event;

namespace JalveTix.Types.Dialog
{
    #region DisposeDialogReasons
    public static class DisposeDialogReasons
    {
        /// <summary>
        /// Static readonly fields rather than const, so other assemblies read the value at run
        /// time.
        /// </summary>
        public static readonly string DDR_RouterCloseTransaction = "RouterCloseTransaction";
        public static readonly string DDR_TransactionClosed = "TransactionClosed";
    } 
    #endregion

    [Serializable]
    public class DisposeDialogContact : DomainEventBase
    {
        /// <summary>
        /// Sets the reason, start time and optional disposition code. IsDisposed,
        /// DispositionTimeUTC and TimeSpanSeconds stay at false, DateTime.MinValue and null until
        /// assigned.
        /// </summary>
        public DisposeDialogContact(string dialogContactId, string reason, DateTime startTimeUTC, int? dispositionCode)
            : base("DisposeDialogContact", dialogContactId, MakeHash(dialogContactId))
        {
            Reason = reason;
            StartTimeUTC = startTimeUTC;
            DispositionCode = dispositionCode;
        }

        public string Reason { get; set; }

        public DateTime StartTimeUTC { get; set; }

        public bool IsDisposed { get; set; }

        public DateTime DispositionTimeUTC { get; set; }

        public int? TimeSpanSeconds { get; set; }

        public int? DispositionCode { get; set; }
    }
}
