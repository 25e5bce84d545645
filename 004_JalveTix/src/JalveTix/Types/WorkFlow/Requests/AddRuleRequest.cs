/*
 * Request messages for rule operations. Add carries a WfNewRuleDTO with no Id, update carries a
 * WfRuleDTO with one, and get or remove carry only the Id.
 */
using JalveTix.Types.WorkFlow.DTO;
using System;

namespace JalveTix.Types.WorkFlow.Requests
{
    public class GetRuleRequest
    {
        public Int64 Id { get; set; }
    }

    public class GetRulesByTagRequest
    {
        public String Tag { get; set; }
    }

    public class AddRuleRequest
    {
        public WfNewRuleDTO Rule { get; set; }
    }

    public class RemoveRuleRequest
    {
        public Int64 Id { get; set; }
    }

    public class UpdateRuleRequest
    {
        public WfRuleDTO Rule { get; set; }
    }

    public class AddRuleTagRequest
    {
        public WfNewRuleTagDTO RuleTag { get; set; }
    }
}
