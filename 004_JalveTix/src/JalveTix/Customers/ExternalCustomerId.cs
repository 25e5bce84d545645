/*
 * Identifies a customer by an external id of at most 36 characters within a campaign. It gives
 * that pair value equality, hashing, ordering and a text form.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace JalveTix.Customers
{
    public class ExternalCustomerId : IEquatable<ExternalCustomerId>, IHaveCampaignId
    {
        [Required]
        [StringLength(36)]
        public string ExternalId { get; set; }

        [Required]
        public long CampaignId { get; set; }

        public ExternalCustomerId(string externalId, long campaignId)
        {
            ExternalId = externalId;
            CampaignId = campaignId;
        }

        /// <summary>
        /// ExternalId starts as an empty string, not null, so Equals, GetHashCode and CompareTo
        /// don't dereference null on a default instance.
        /// </summary>
        public ExternalCustomerId()
        {
            ExternalId = "";
            CampaignId = 0;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ExternalCustomerId);
        }

        public bool Equals(ExternalCustomerId other)
        {
            if (other == null)
            {
                return false;
            }
            // Uses string.Equals, so the match is ordinal and case-sensitive: "ab"/1 and "AB"/1
            // differ.
            return ExternalId.Equals(other.ExternalId) && CampaignId == other.CampaignId;
        }

        public override int GetHashCode()
        {
            // Equal pairs give equal sums and so equal hashes. The int sum wraps on overflow in
            // the default unchecked context before halving.
            return (ExternalId.GetHashCode() + CampaignId.GetHashCode())/2;
        }

        /// <summary>
        /// Orders by ExternalId first and by CampaignId only on a tie. ("A",2) against ("A",5) is
        /// negative, while ("B",1) against ("A",9) is positive.
        /// </summary>
        public int CompareTo(ExternalCustomerId other)
        {
            var ext_id_cmp = ExternalId.CompareTo(other.ExternalId);
            if (ext_id_cmp == 0)
            {
                return CampaignId.CompareTo(other.CampaignId);
            }
            return ext_id_cmp;
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", ExternalId, CampaignId);
        }
    }
}
