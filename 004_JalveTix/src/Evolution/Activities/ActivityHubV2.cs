/*
 * Payloads for subscribing to and unsubscribing from activity event topics. Both constructors
 * start with an empty topic list, so callers can add topics without a null check.
 */
namespace Evolution.Activities
{
    public class SubscribeActivitiesDto
    {
        public System.Collections.Generic.List<string> ActivitiesEventTopics { get; set; }

        public SubscribeActivitiesDto()
        {
            ActivitiesEventTopics = new System.Collections.Generic.List<string>();
        }
    }

    public class UnsubscribeActivitiesDto
    {
        public System.Collections.Generic.List<string> ActivitiesEventTopics { get; set; }

        public UnsubscribeActivitiesDto()
        {
            ActivitiesEventTopics = new System.Collections.Generic.List<string>();
        }
    }
}
