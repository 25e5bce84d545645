/*
 * Data carriers for dialogs, their context data and their transaction relations, built as an
 * inheritance chain where each level adds fields and a copy method. DialogToAddBase holds what a
 * new dialog needs, and DialogBase adds the stored id and timestamps. DialogDBDTO, DialogDTO and
 * DialogWithHistoryDTO differ only in how the context data is held. Context data is a two-level
 * map from namespace to variable name; DataWithHistoryDTO keeps every timestamped value per
 * variable, and ToDataDTO flattens that to one value each. The file also holds the fast-transfer
 * notification events and EndFastTransfer, which copies from one of them.
 */
using Evolution.Platform.Core;
using JalveTix.Types.Event;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveTix.Types.Activities.Dialog
{
    // El objetivo de esta cadena de clases es simplificar traslado de información entre capas.

    #region class DialogToAddBase
    public class DialogToAddBase : IAmDumpable
    {
        public string User { get; set; }
        public string UserDisplayName { get; set; }
        public string ProviderId { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Copies the four base fields from dtab by plain assignment. A null dtab throws
        /// NullReferenceException on the first read.
        /// </summary>
        public void CopyFromDialogToAddBase(DialogToAddBase dtab) {
            User = dtab.User;
            UserDisplayName=dtab.UserDisplayName;
            ProviderId = dtab.ProviderId;
            CreatedOn = dtab.CreatedOn;
        }
        /// <summary>
        /// Returns the object itself rather than a copy, so a dump reflects later changes to it.
        /// </summary>
        public object GetDump() { return this; }

    }
    #endregion

    #region class DialogToAddDTO
    public class DialogToAddDTO : DialogToAddBase {

        public string DialogContextNamespace { get; set; }
        public Dictionary<string, object> DialogContextUpdate { get; set; }
    }
    #endregion

    #region class DialogBase
    public class DialogBase : DialogToAddBase {
        public int Id { get; set; }
        public string DialogId { get; set; }
        public DateTime CreatedOnUTC { get; set; }
        public DateTime? DisposedOn { get; set; }
        public DateTime? DisposedOnUTC { get; set; }

        /// <summary>
        /// Copies the five fields declared here, then calls CopyFromDialogToAddBase, so the result
        /// matches db on all nine fields. The order does not matter because the two sets do not
        /// overlap.
        /// </summary>
        public void CopyFromDialogBase(DialogBase db) {
            Id = db.Id;
            DialogId = db.DialogId;
            CreatedOnUTC = db.CreatedOnUTC;
            DisposedOn = db.DisposedOn;
            DisposedOnUTC = db.DisposedOnUTC;
            CopyFromDialogToAddBase(db);
        }
    }
    #endregion


    #region class DialogDBDTO
    public class DialogDBDTO : DialogBase {
        /// <summary>
        /// Context data held as strings, where DialogDTO holds it as a DataDTO.
        /// </summary>
        public string Data { get; set; }
        public string CurrentData { get; set; }
    }
    #endregion


    #region class DialogDTO
    public class DialogDTO : DialogBase
    {
        public DataDTO Data { get; set; }
    }
    #endregion
    #region class DialogWithHistoryDTO
    public class DialogWithHistoryDTO : DialogBase
    {
        public DataWithHistoryDTO DataWithHistory { get; set; }

        /// <summary>
        /// Starts with an empty history, so DataWithHistory is not null after construction unless a
        /// caller sets it to null.
        /// </summary>
        public DialogWithHistoryDTO() { DataWithHistory = new DataWithHistoryDTO(); }
    }
    #endregion

    #region FastTransfers
    public class FastTransferMadeNotification : DomainEventBase
    {
        public FastTransferMadeNotification()
        {
        }

        /// <summary>
        /// Stores dialogContactId in two places: in the base, together with MakeHash of it, and in
        /// its own DialogContactId property, which EndFastTransfer reads.
        /// </summary>
        public FastTransferMadeNotification(string dialogContactId, string callGuid, DateTime startTimeUTC, string origin, string destination, bool wasSuccessful)
            : base("FastTransferMadeNotification", dialogContactId, MakeHash(dialogContactId))
        {
            DialogContactId = dialogContactId;
            StartTimeUTC = startTimeUTC;
            CallGuid = callGuid;
            Origin = origin;
            Destination = destination;
            WasSuccessful = wasSuccessful;
        }

        public DateTime StartTimeUTC { get; set; }

        public string DialogContactId { get; set; }

        public string Origin { get; set; }

        public string Destination { get; set; }

        public string CallGuid { get; set; }

        public bool WasSuccessful { get; set; }
    }

    public class FastTransferRequestedNotification : DomainEventBase
    {
        public FastTransferRequestedNotification()
        {
        }

        public FastTransferRequestedNotification(string dialogContactId, string callGuid, DateTime startTimeUTC)
            : base("FastTransferRequestedNotification", dialogContactId, MakeHash(dialogContactId))
        {
            DialogContactId = dialogContactId;
            StartTimeUTC = startTimeUTC;
            CallGuid = callGuid;
        }

        public DateTime StartTimeUTC
        {
            get;
            set;
        }

        public string DialogContactId
        {
            get;
            set;
        }

        public string CallGuid
        {
            get;
            set;
        }

    }

    [Serializable]
    public class FastTransferCallMade : PendingCalls.CallMade
    {
        /// <summary>
        /// Holds a TransferMadeNotification, which is a different type from
        /// FastTransferMadeNotification above. The call GUID and both ids go to the CallMade base.
        /// </summary>
        public TransferMadeNotification Tmn { get; set; }

        public FastTransferCallMade(TransferMadeNotification tmn, string callGuid, string dialogContactId, string dialogId)
            : base(callGuid, dialogContactId, dialogId)
        {
            Tmn = tmn;
        }
    }

    public class EndFastTransfer
    {
        public DateTime StartTimeUTC
        {
            get;
            set;
        }

        public string DialogContactId
        {
            get;
            set;
        }

        public string CallGuid
        {
            get;
            set;
        }

        public bool WasSuccessful
        {
            get;
            set;
        }

        public EndFastTransfer()
        {
        }

        /// <summary>
        /// Copies four of the notification's fields; Origin and Destination are not carried over. A
        /// null argument throws NullReferenceException.
        /// </summary>
        public EndFastTransfer(FastTransferMadeNotification ftrm)
        {
            StartTimeUTC = ftrm.StartTimeUTC;
            DialogContactId = ftrm.DialogContactId;
            CallGuid = ftrm.CallGuid;
            WasSuccessful = ftrm.WasSuccessful;
        }
    }
    #endregion

    #region class DataDTO
    public class DataDTO {
        //Root Context
        public Dictionary<string, Dictionary<string, object>> DialogContext { get; set; }

        /// <summary>
        /// Starts with an empty namespace map so callers can add entries without a null check.
        /// </summary>
        public DataDTO() {
            DialogContext = new Dictionary<string, Dictionary<string, object>>();
        }
    }
    #endregion
    #region class DataWithHistoryDTO
    public class DataWithHistoryDTO
    {
        public Dictionary<string, Dictionary<string, List<DialogContextValueDTO>>> DialogContextWithHistory { get; set; }
        public DataWithHistoryDTO() { DialogContextWithHistory = new Dictionary<string, Dictionary<string, List<DialogContextValueDTO>>>(); }
        /// <summary>
        /// Builds a new DataDTO with one namespace entry per history namespace and one value per
        /// variable. Example: {"ctx": {"a": [1 at 10:00, 2 at 09:00], "b": []}} gives {"ctx": {"a":
        /// 2, "b": null}}. The input is left unchanged, but the value objects are shared, not
        /// copied.
        /// </summary>
        public DataDTO ToDataDTO() {
            DataDTO dataDTO = new DataDTO();
            foreach (KeyValuePair<string, Dictionary<string, List<DialogContextValueDTO>>> nsdict in DialogContextWithHistory) {
                //add context
                string ns = nsdict.Key;
                // Each namespace gets its own dictionary, added before it is filled. Add cannot
                // meet a duplicate here because the keys come from a dictionary.
                Dictionary<string, object> dNamespaceValues = new Dictionary<string, object>();
                dataDTO.DialogContext.Add(ns, dNamespaceValues);
                //add namespace values
                foreach (KeyValuePair<string, List<DialogContextValueDTO>> varhist in nsdict.Value) {
                    // An empty history list gives null; the last entry by list order wins, not by TStamp.
                    dNamespaceValues.Add(varhist.Key, varhist.Value.LastOrDefault()?.Value);
                }
            }
            return dataDTO;
        }
    }
    /// <summary>
    /// One timestamped value in a variable's history.
    /// </summary>
    public class DialogContextValueDTO
    {
        public object Value { get; set; }
        public DateTime TStamp { get; set; }
    }
    #endregion

    #region class DialogTransactionRelationDTO
    public class DialogTransactionRelationToAddDTO
    {
        public string DialogId { get; set; }
        public long TransactionId { get; set; }
        public DateTime CreatedOn { get; set; }
    }

    /// <summary>
    /// Stored form of a transaction relation. It adds an id, state, campaign, a UTC creation time
    /// and disposal times to the fields needed to add one.
    /// </summary>
    public class DialogTransactionRelationDTO : DialogTransactionRelationToAddDTO
    {
        public long Id { get; set; }
        public string TransactionState { get; set; }
        public long CampaignId { get; set; }
        public DateTime CreatedOnUTC { get; set; }
        public DateTime? DisposedOn { get; set; }
        public DateTime? DisposedOnUTC { get; set; }
    }
    #endregion

}
