using System;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// A customer's activity in a campaign (English projection of the ISC row: IDCAMPANYA, nEstado,
    /// nLista, IdSegmento, atributoSkill).
    /// </summary>
    [Serializable]
    public class CustomerActivity : CustomerBase
    {
        public long CampaignId { get; set; }
        public long? SegmentId { get; set; }
        public string RequiredSkillAttribute { get; set; }
        public int List { get; set; }
        public int Status { get; set; }

        public CustomerActivity()
        {
        }

        /// <summary>
        /// Values of Status. The code does not give the numbers: these are plain distinct values.
        /// </summary>
        public class StatusEnum
        {
            public static int InQueue = 0;
            public static int NoPlan = 1;
            public static int Paused = 2;
            public static int ClosedByUser = 3;
            public static int ClosedBySYS = 4;
            public static int ClosedByBLACKLIST = 5;
            public static int ClosedByCAMPAIGNSTATUS = 6;
        }
    }

    /// <summary>
    /// Base of the customer rows; holds the list kinds.
    /// </summary>
    [Serializable]
    public class CustomerBase
    {
        /// <summary>
        /// Values of List, as ScheduledCallList (NO_PLAN_0, PLAN_SIST_1, PLAN_AG_10).
        /// </summary>
        public class ListTypeEnum
        {
            public static int ListNoPlan = 0;
            public static int ListSystemPlan = 1;
            public static int ListAgentPlan = 10;
        }
    }
}
