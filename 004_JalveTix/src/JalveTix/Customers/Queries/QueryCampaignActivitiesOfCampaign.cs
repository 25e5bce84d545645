/*
 * Paged query for the activities of one campaign. Through IPagedQuery it carries a filter string,
 * a nullable start row and a batch size.
 */
using System.Collections.Generic;
using JalveTix.Query;
using JalveTix.Customers.V3;

namespace JalveTix.Customers.Queries
{
    /// Devuelve la lista de actividades para esa campaña
    public class QueryCampaignActivitiesOfCampaign
        : IQuery<IEnumerable<CustomerCampaignActivityDTO>>
        , IPagedQuery
    {
        public long CampaignId { get; set; }
        public string Filters { get;  set; }
        public long? StartRow { get; set; }
        public int BatchSize { get; set; }

        #region CONSTRUCTORS

        /// <summary>
        /// Starts at row 1 with batches of 100, and leaves Filters null.
        /// </summary>
        public QueryCampaignActivitiesOfCampaign()
        {
            CampaignId = 0;
            StartRow = 1;
            BatchSize = 100;
        }

        /// <summary>
        /// The optional parameters default to the same row 1 and batch size 100 as the
        /// parameterless constructor.
        /// </summary>
        public QueryCampaignActivitiesOfCampaign(long campaignId, string filters, long start_row=1, int batch_size=100)
        {
            CampaignId = campaignId;
            Filters = filters;
            StartRow = start_row;
            BatchSize = batch_size;
        }

        #endregion
    }
}
