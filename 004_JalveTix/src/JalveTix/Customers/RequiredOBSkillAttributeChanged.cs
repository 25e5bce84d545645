/*
 * Domain event recording that a customer's required skill attribute in a campaign changed, with
 * the old value kept beside the new one. Both constructors set EventName, so an instance built
 * through the parameterless one is named too.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class RequiredOBSkillAttributeChanged : DomainEventBase, IHaveARequiredSkillAttribute, IHaveCustomerId,
        IHaveCampaignId
    {
        public long CampaignId { get; set; }

        public long CustomerId { get; set; }

        public string RequiredSkillAttribute { get; set; }

        public string OldRequiredSkillAttribute { get; set; }


        public RequiredOBSkillAttributeChanged()
        {
            EventName = "RequiredOBSkillAttributeChanged";
        }


        public RequiredOBSkillAttributeChanged(long campaign_id,
            long customer_id, string required_skill_attribute, string old_required_skill_attribute)
        {
            EventName = "RequiredOBSkillAttributeChanged";
            CampaignId = campaign_id;
            CustomerId = customer_id;
            RequiredSkillAttribute = required_skill_attribute;
            OldRequiredSkillAttribute = old_required_skill_attribute;
        }
    }
}
