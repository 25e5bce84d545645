/*
 * Serializable domain event for the router closing a transaction on a dialog contact. It carries a
 * final id, quota, interval, schedule text and exit code.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{
    [Serializable]
    public class RouterCloseTransaction : DomainEventBase
    {
        public RouterCloseTransaction()
        {
        }

        /// <summary>
        /// Maps idTransaccion to the nullable TransactionId and scheduleon to ScheduleOn. Unlike
        /// most events here, no Reason is recorded. The contact id and MakeHash of it go to
        /// DomainEventBase.
        /// </summary>
        public RouterCloseTransaction(string dialogContactId, DateTime startTimeUTC, long? idTransaccion, long idFinal, long quota, long interval, string scheduleon, long exitCode)
            : base("RouterCloseTransaction", dialogContactId, MakeHash(dialogContactId))
        {            
            StartTimeUTC = startTimeUTC;
            TransactionId = idTransaccion;
            IdFinal = idFinal;
            Quota = quota;
            Interval = interval;
            ScheduleOn = scheduleon;
            ExitCode = exitCode;
        }

        public DateTime StartTimeUTC
        {
            get;
            set;
        }

        public long? TransactionId
        {
            get;
            set;
        }

        public long IdFinal
        {
            get;
            set;
        }

        public long Quota
        {
            get;
            set;
        }

        public long Interval
        {
            get;
            set;
        }

        public string ScheduleOn
        {
            get;
            set;
        }
        public long ExitCode
        {
            get; set;
        }
    }
}
