/*
 * WfNewRuleTagDTO holds a rule tag's rule id and value before it has an Id; ToWfRuleTagDTO copies
 * both into a WfRuleTagDTO with the given Id.
 */
namespace JalveTix.Types.WorkFlow.DTO
{
    public class WfNewRuleTagDTO
    {
        public long RuleId { get; set; }
        public string Value { get; set; }

        public WfRuleTagDTO ToWfRuleTagDTO(long Id)
        {
            return new WfRuleTagDTO { Id = Id, RuleId = RuleId, Value = Value };
        }
    }
    public class WfRuleTagDTO : WfNewRuleTagDTO
    {
        public long Id { get; set; }
    }
}
