/*
 * Paged query for the customer info of one campaign, with a filter string, start row and batch
 * size exposed through IPagedQuery.
 */
using System.Collections.Generic;

using JalveTix.Query;

namespace JalveTix.Customers.Queries
{
    public class QueryCustomersOfCampaign :
        IQuery<IEnumerable<CustomerInfoDTO>>
        , IPagedQuery
    {
        public long CampaignId { get; set; }
        public string Filters { get; set; }
        public long? StartRow { get; set; }
        public int BatchSize { get; set; }

        #region CONSTRUCTORS
        /// <summary>
        /// Starts at row 1 with batches of 100 for campaign 0, and leaves Filters null.
        /// </summary>
        public QueryCustomersOfCampaign()
        {
            StartRow = 1;
            CampaignId = 0;
            BatchSize = 100;
        }

        /// <summary>
        /// Unlike the campaign activities query, every paging value must be passed here because
        /// none has a default.
        /// </summary>
        public QueryCustomersOfCampaign(long campaignId, string filters, long start_row, int batch_size)
        {
            CampaignId = campaignId;
            Filters = filters;
            StartRow = start_row;
            BatchSize = batch_size;
        }
        #endregion
    }
}
