/*
 * Event types for a campaign import. Each derives from DomainEventBase and so carries its
 * Identifier and Hash, which nothing here sets. ImportCampaign_Requested holds the import
 * settings: user, campaign, address, date window, try limit, hour range, a named time range and
 * TZAssignOptions. The other three record a CampaignId and a CreationTime. ImportCampaign_Failed
 * adds error details, and ImportCampaign_Completed adds per-category counters as public fields
 * rather than properties.
 */
using System;
using JalveTix.Types.Event;
using JalveTix.Types.TZ;

namespace JalveTix.Types.ImportCampaign
{
    public class ImportCampaign_Requested : DomainEventBase
    {
        public DateTime CreationTime { get; set; }
        public long UserId { get; set; }
        public long CampaignId { get; set; }
        public string IPAddress { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int MaxNumTries { get; set; }
        public int HCallFrom { get; set; }
        public int HCallTo { get; set; }
        public string TimeRangeName { get; set; }
        public TZAssignOptions OptionsTZ { get; set; }
        public bool UpdateRowsWithJobId { get; set; }
    }

    public class ImportCampaign_Started : DomainEventBase
    {
        public DateTime CreationTime { get; set; }
        public long CampaignId { get; set; }
    }

    public class ImportCampaign_Failed : DomainEventBase
    {
        public DateTime CreationTime { get; set; }
        public long CampaignId { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        public string StackTrace { get; set; }
    }

    public class ImportCampaign_Completed : DomainEventBase
    {
        public DateTime CreationTime { get; set; }
        public long CampaignId { get; set; }
        public long NewRecords;
        public long Processed;
        public long UpdatedRecords;
        public long WithoutTZ;
        public long NotInsertedRecords;
        public long ErrorPhoneNumber;
        public long ErrorTZNotFound;
        public long ErrorOther;

        public override string ToString()
        {
            // The format indexes are out of argument order so that each label meets its own value:
            // Processed uses {4} and NewRecords uses {3}, and WithoutTZ, passed last as argument
            // 10, is printed right after UpdatedRecords.
            return string.Format("ImportCampaign_Completed. Id: {0}, CampaignId: {1}, CreationTime: {2}, Processed: {4}, NewRecords: {3},  " +
                                            "UpdatedRecords: {5}, WithoutTZ: {10},  NotInsertedRecords: {6}, ErrorPhoneNumber: {7}, ErrorTZNotFound: {8}, ErrorOther: {9}",
                this.Identifier, this.CampaignId, this.CreationTime, this.NewRecords, this.Processed, this.UpdatedRecords,
                                                         this.NotInsertedRecords, this.ErrorPhoneNumber, this.ErrorTZNotFound, this.ErrorOther, WithoutTZ);
        }
    }

}
