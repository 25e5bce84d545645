namespace JalveTix.Types.Activities.Dialog.Command
{
    using System;

    /// <summary>
    /// Represents a request to delete dialogs by Deleted Campaign Id.
    /// </summary>
    public class DeleteDialogsRequest
    {
        /// <summary>
        /// Gets or sets the campaign id.
        /// </summary>
        public long CampaignId { get; set; }

        /// <summary>
        /// Gets or sets the Max date to delete
        /// </summary>
        public DateTime MaxDate { get; set; }
    }

    /// <summary>
    /// Represents a response to delete dialogs by Deleted Campaign Id.
    /// </summary>
    public class DeleteDialogsResponse
    {
        /// <summary>
        /// Gets or sets the total number of transactionrelations deleted.
        /// </summary>
        public long DeletedTransactionRelations { get; set; }

        /// <summary>
        /// Gets or sets the total number of dialogs deleted.
        /// </summary>
        public long DeletedDialogs { get; set; }

        /// <summary>
        /// Gets or sets the total number of messages deleted.
        /// </summary>
        public long DeletedMessages { get; set; }
    }

    /// <summary>
    /// Represents a request to delete dialogs by Null Campaign Id.
    /// </summary>
    public class PagedDeleteDialogsWithoutCampaignRequest
    {
        /// <summary>
        /// Gets or sets the last dialog id.
        /// </summary>
        public string LastDialogId { get; set; }

        /// <summary>
        /// Gets or sets the Max Date
        /// </summary>
        public DateTime MaxDate { get; set; }
    }

    /// <summary>
    /// Represents a reponse to remove dialogs by NULL Campaign Id.
    /// </summary>
    public class PagedDeleteDialogsWithoutCampaignResponse
    {
        /// <summary>
        /// Gets or sets the total number of transactionrelations deleted.
        /// </summary>
        public long DeletedTransactionRelationsCount { get; set; }

        /// <summary>
        /// Gets or sets the total number of dialogs deleted.
        /// </summary>
        public long DeletedDialogsCount { get; set; }

        /// <summary>
        /// Gets or sets the total number of messages deleted.
        /// </summary>
        public long DeletedMessagesCount { get; set; }

        /// <summary>
        /// Gets or sets the Last dialog id on this paginated Deleteion.
        /// </summary>
        public string LastDialogId { get; set; }

        /// <summary>
        /// Gets or sets if deletion is completed.
        /// </summary>
        public bool IsCompleted { get; set; }
    }

    /// <summary>
    /// Represents a request to delete dialogs by Campaign Id .
    /// </summary>
    public class PagedDeleteDialogsForCampaignRequest
    {
        /// <summary>
        /// Gets or sets the last dialog id.
        /// </summary>
        public string LastDialogId { get; set; }

        /// <summary>
        /// Gets or sets the campaign id.
        /// </summary>
        public long CampaignId { get; set; }

        /// <summary>
        /// Gets or sets the Max Date
        /// </summary>
        public DateTime MaxDate { get; set; }
    }

    /// <summary>
    /// Represents a reponse to remove dialogs by Campaign Id.
    /// </summary>
    public class PagedDeleteDialogsForCampaignResponse
    {
        /// <summary>
        /// Gets or sets the total number of transactionrelations deleted.
        /// </summary>
        public long DeletedTransactionRelationsCount { get; set; }

        /// <summary>
        /// Gets or sets the total number of dialogs deleted.
        /// </summary>
        public long DeletedDialogsCount { get; set; }

        /// <summary>
        /// Gets or sets the total number of messages deleted.
        /// </summary>
        public long DeletedMessagesCount { get; set; }

        /// <summary>
        /// Gets or sets the Last dialog id on this paginated Deleteion.
        /// </summary>
        public string LastDialogId { get; set; }

        /// <summary>
        /// Gets or sets if deletion is completed.
        /// </summary>
        public bool IsCompleted { get; set; }
    }
}
