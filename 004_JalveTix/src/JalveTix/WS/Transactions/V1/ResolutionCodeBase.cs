using System;
using JalveTix.Types.Utils;

namespace JalveTix.WS.Transactions.V1
{
    /// <summary>
    /// Base type for Apply Resolution Code methods
    /// </summary>
    [Serializable]
    public class ResolutionCodeBase
    {
        /// <summary>
        /// Campaign Id.
        /// </summary>
        public Int64 CampaignId { get; set; }

        /// <summary>
        /// External Identification number of the transaction. for NO_CONTACTs and LIVES 
        /// is the SFTP system Id.  RQRSGateway determines what to do with the Original Id based on the transaction type.
        /// </summary>
        public string OriginalId { get; set; }

        /// <summary>
        /// Optional. If not supplied, will use Current Skill "Skill 1" for the session agent.
        /// </summary>
        public Int64? SkillId { get; set; }

        /// <summary>
        /// ExisResolutionCode Id
        /// </summary>
        public Int64 ResolutionCode { get; set; }


        /// <summary>
        /// 7 = WebService == Default
        /// </summary>
        public int? TransactionOrigin { get; set; }

        /// <summary>
        /// Optional 
        /// </summary>
        public DateTime? ProxContact { get; set; }


        /// <summary>
        /// 0 = Next Attempt, 1 = Game Over
        /// </summary>
        public int? Interval { get; set; }

        /// <summary>
        /// Locator Identification
        /// </summary>
        public Int64? LocatorId { get; set; }


        /// <summary>
        /// Origin defaults to 7; the other optional values stay null.
        /// </summary>
        public ResolutionCodeBase()
        {
            this.TransactionOrigin = 7;
        }
        /// <summary>
        /// Copies all properties of obj, which must not be null.
        /// </summary>
        public ResolutionCodeBase(ResolutionCodeBase obj)
        {
            ObjAction.Copy(obj, this);
        }
    }
}
