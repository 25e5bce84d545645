/*
 * Domain event with a customer's new required skill, named "RequiredSkillChanged" rather than
 * after the class. With no parameterless constructor, both values must always be supplied.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerRequiredSkillChanged : DomainEventBase, IHaveCustomerId
    {
        public long CustomerId { get; set; }

        public string RequiredSkill { get; set; }

        public CustomerRequiredSkillChanged(long customer_id, string required_skill_attribute)
        {
            EventName = "RequiredSkillChanged";
            CustomerId = customer_id;
            RequiredSkill = required_skill_attribute;
        }
    }
}
