using System;
using System.Collections.Generic;
using System.Linq;
using JalveTix.Types.Activities.Dialog;

namespace JalveTix.Types.Activities.Dialog
{
    // For a given hardware Phone Device, all dialog's CONTACT states are evaluted to obtain the hardware Phone Device state.
    public enum EDialogContactState
    {
        /// <summary>
        /// Only two contact states exist; a device's state is derived from all of its dialogs'
        /// contact states.
        /// </summary>
        Created = 0,    // The initial state is Created.
        Disposed = 1,   // A Dialog Contact is in this state when the primary media is accepted and the callcontrol signals have arrived
    }

    // Inside a given dialog, the states algorithm are determined by overal dialog
    public enum EDialogState
    {
        /// <summary>
        /// Numeric order does not follow the lifecycle: Disposed is 4 yet DeliveringToAgent and
        /// HandledByAnAgent come after it, so states must not be compared with less-than to judge
        /// progress.
        /// </summary>
        Created = 0, // The transaction is created. Emited by REassemble. The initial state is Created.
        Started = 1, // The transaction has started. The primary call is accepted by the hardware phone device. Emited by the Bandserver. Signaling state.
        InDBR = 2, // The transaction is in the routing engine. The transaction has passed validation. Routing is in progress. Emited by the Router
        Queued = 3, // Going to a group. The transaction has been assigned to an agent group. The transaction is waiting on the agent group queue. Emited by the DataServer. Control state.
        Disposed = 4, // Logically completed. For preview dialer, the call has been disposed by the agent. Valid for final states.
        DeliveringToAgent = 5, // An available agent has been found. The transaction is being delivered down to the agent. Emited by the DataServer.
        HandledByAnAgent = 6, // and agent has accepted the transaction. The transaction is now joined to the agent's phone device. Emited by the AgentServer.
        Transferred = 7, //Transfering the call
        OnHold = 8, //Supervision only
        OutboundAlerting = 9, //Outbound alerting.
        InboundAlerting = 10, //Inbound alerting.
    }

    /// <summary>
    /// FastTransferRequested applies only to IM dialogs; CallEndedReceived marks a transfer whose
    /// call has already ended.
    /// </summary>
    public enum EDialogTransferState
    {
        NotInTransfer = 0,
        TransferRequested = 1,
        FastTransferRequested = 2,      // Only for IM
        CallEndedReceived = 3
    }


    /// <summary>
    ///  * A domain representation of an dialog on a given device
    ///  * As the dialog goes through it's lifecycle clients may register 
    ///  * to recieve events as represented by the various transitions 
    ///  * on this interface
    /// </summary>
    public interface IDialog
    {
        /// <summary>
        /// The current state of the dialog
        /// </summary>
        EDialogState State { get; set; }

        /// <summary>
        /// The time the Dialog was started at - this may be DateTime.MinValue in the 
        /// event that the dialog wasnt started, such wont typically be the case
        /// </summary>
        DateTime StartTimeUTC { get; set; }

        /// <summary>
        /// The Reason set on the dialog as it transitions into the most recent state
        /// </summary>
        string Reason { get; set; }

        /// <summary>
        /// channel-type
        /// </summary> 
        string Type { get; set; }

        /// <summary>
        /// Channel is a plain index starting at 0.
        /// </summary>
        int Channel { get; set; } // 0,1,2..[>3]

        /// <summary>
        /// Who this dialog is from, this may be an individual device
        /// or it could be the DBR if this is a queued dialog
        /// </summary>
        string From { get; set; }

        /// <summary>
        /// To phone number (usually used with the outbound transaction)
        /// </summary>
        string To { get; set; }

        /// <summary>
        /// This is the AggregateDialogId for the given dialog, Aggregate dialogs could 
        /// express transitions "for the duration in state X for task id A called in campaign B"
        /// and would each have their own distinct ID, each of which would express this field set to the 
        /// Recording Id. This may be NULL in the event that no Aggregated dialogs are being captured
        /// </summary>
        string DialogId { get; set; }

        /// <summary>
        /// Read-only; these ids identify the activity detail currently in progress.
        /// </summary>
        string CurrentActivityDetailId { get; }

        string CurrentActivityId { get; }

        /// <summary>
        /// If the dialog has been completed this value 
        /// represents the duration in seconds of the dialog
        /// </summary>

        int? TimeSpanSeconds { get; set; }

        /// <summary>
        /// One entry per state change of the dialog's activities, each with its own start and
        /// disposition times.
        /// </summary>
        IList<IDialogActivityDetail> DetailActivities { get; set; }

        /// <summary>
        /// Is a local dialog? If TRUE means that this Dialog results on an invocation from SipClientAgent or a WebClient
        // And, when Completed, should not to generate a dialog (aggregated) with Record
        /// </summary>
        bool IsALocalDialog { get; set; }
    }

    /// <summary>
    /// An activity detail represents a change of state for the supplied activitiy 
    /// the detail may represent the changes that occur with respect to a transaction 
    /// or a connection
    /// </summary>
    public interface IDialogActivityDetail
    {
        /// <summary>
        /// The Id for the reqruired Activity (e.g. the specific Recording) 
        /// This must allways be set.  
        /// </summary>
        string ActivityId { get; set; }

        /// <summary>
        /// The Id for the consuming activity detail
        /// </summary>
        string ActivityDetailId { get; set; }

        /// <summary>
        /// The id of the aggregate dialog - which in this case lists the transitions (dialog states, per Recording) 
        /// "for the duration [StartTime |1> DispositionTime]  in state Created for task id A called in campaign B"
        /// would each have their own distinct ID, each of which would express this field set to the 
        /// AggregateDialog Id. This may be NULL in the event that no Aggregated dialogs are being captured
        /// </summary>
        string AggregateDialogId { get; set; }

        /// <summary>
        /// The time at which processing began.
        /// </summary>
        DateTime StartTimeUTC { get; set; }

        /// <summary>
        /// Indicates that processing has completed, this is set when this activity hasnt
        /// been disposed but is not required to be potential extension point for future implementation.
        /// </summary>
        bool IsDisposed { get; set; }

        /// <summary>
        /// When the Activity was disposed.
        /// </summary>
        DateTime DispositionTimeUTC { get; set; }

        /// <summary>
        /// If the processing has completed this value represents the duration in seconds of the 
        /// interaction between the dialog is offered and the activity enters a disposed state 
        /// </summary>
        int? TimeSpanSeconds { get; set; }

        /// <summary>
        /// When IsDisposed is true, this field should express the disposition reason
        /// </summary>
        string Reason { get; set; }
    }
}
