/*
 * Carries changes to a customer's campaign activity and applies them to DTOs.
 * CampaignActivityUpdated wraps a CampaignActivityChangeBase together with a customer id. The
 * mapper extensions copy onto an existing object only the fields a change set carries: nullable
 * values with HasValue, references that are non-null and strings that are non-empty. Each mapper
 * mutates the object passed in and returns that same instance, so calls can be chained. A field
 * can't be cleared through these methods, because null or empty means leave it as it is.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CampaignActivityUpdated : DomainEventBase
    {
        public long CustomerId { get; set; }

        public CampaignActivityChangeBase Event { get; set; }

        /// <summary>
        /// For the JSON reader of stored events; the fields come from the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        protected CampaignActivityUpdated()
        {
        }

        public CampaignActivityUpdated(long campaign_id, long customer_id)
        {
            CustomerId = customer_id;
            Event = new CampaignActivityChangeBase(campaign_id);
        }

        /// <summary>
        /// The customer id is read from the reader once, here, so later changes to the reader don't
        /// reach this event.
        /// </summary>
        public CampaignActivityUpdated(IHaveCampaignId campaign_id_reader, IHaveCustomerId customer_id_reader)
        {
            CustomerId = customer_id_reader.CustomerId;
            Event = new CampaignActivityChangeBase(campaign_id_reader);
        }

        /// <summary>
        /// Stores the given change set by reference, so any later mutation of changes is visible
        /// through Event.
        /// </summary>
        public CampaignActivityUpdated(CampaignActivityChangeBase changes, long customer_id)
        {
            CustomerId = customer_id;
            Event = changes;
        }
    }

    public static class CustomerActivityUpdatedMapper
    {
        /// <summary>
        /// Merges a change set into a DTO. Example: changes with CampaignId 7, CustomerId 0, Status
        /// set and all else empty keep dto.CustomerId, set CampaignId to 7, set Status, and leave
        /// every other field unchanged.
        /// </summary>
        public static CustomerCampaignActivityDTO UpdateFromChanges(this CustomerCampaignActivityDTO dto,
            CampaignActivityChangeBase changes)
        {
            // The campaign id is always overwritten, even when no other field is set. The customer
            // id is overwritten only when the change set carries one.
            if (changes.CustomerId != 0)
            {
                dto.CustomerId = changes.CustomerId;
            }
            dto.CampaignId = changes.CampaignId;

            if (changes.AssignedAgentId.HasValue)
            {
                if (changes.AssignedAgentId.HasValue)
                {
                    dto.AssignedAgentId = changes.AssignedAgentId.Value;
                }
            }

            if (changes.List.HasValue)
            {
                if (changes.List.HasValue)
                {
                    dto.List = changes.List.Value;
                }
            }

            if (changes.Status.HasValue)
            {
                if (changes.Status.HasValue)
                {
                    dto.Status = changes.Status.Value;
                }
            }

            // The schedule goes through the ActivitySchedule constructor here, whereas the
            // overload for AddNewCampaignActivityBase assigns it as is.
            if (changes.ActivitySchedule != null)
            {
                dto.ActivitySchedule = new ActivitySchedule(changes.ActivitySchedule);
            }

            if (changes.TimeWindow != null)
            {
                dto.TimeWindow = changes.TimeWindow;
            }

            if (changes.MaxContacts.HasValue)
            {
                if (changes.MaxContacts.HasValue)
                {
                    dto.MaxContacts = changes.MaxContacts.Value;
                }
            }

            if (changes.ValidFromDateTime.HasValue)
            {
                dto.ValidFromDateTime = changes.ValidFromDateTime.Value;
            }

            if (changes.ValidUntilDateTime.HasValue)
            {
                dto.ValidUntilDateTime = changes.ValidUntilDateTime.Value;
            }
            // An empty skill attribute counts as absent, so this path can't set the attribute to
            // an empty string.
            if (!string.IsNullOrEmpty(changes.RequiredSkillAttribute))
            {
                dto.RequiredSkillAttribute = changes.RequiredSkillAttribute;
            }
            return dto;
        }

        /// <summary>
        /// Applies an update event to a pending add request. It touches neither CampaignId,
        /// CustomerId, Status nor RequiredSkillAttribute. From the schedule it takes only
        /// ScheduledOn, writing it into the request's existing ActivitySchedule, which must
        /// therefore be non-null. The request's other schedule fields stay as they are.
        /// </summary>
        public static AddNewCampaignActivityRequest UpdateFromChanges(this AddNewCampaignActivityRequest dto,
            CampaignActivityUpdated changes)
        {
            if (changes.Event.AssignedAgentId.HasValue)
            {
                dto.AssignedAgentId = changes.Event.AssignedAgentId.Value;
            }
            if (changes.Event.List.HasValue)
            {
                dto.List = changes.Event.List.Value;
            }
            if (changes.Event.ActivitySchedule != null)
            {
                dto.ActivitySchedule.ScheduledOn = changes.Event.ActivitySchedule.ScheduledOn;
            }
            if (changes.Event.TimeWindow != null)
            {
                dto.TimeWindow = changes.Event.TimeWindow;
            }
            if (changes.Event.MaxContacts.HasValue)
            {
                dto.MaxContacts = changes.Event.MaxContacts.Value;
            }
            if (changes.Event.ValidFromDateTime.HasValue)
            {
                dto.ValidFromDateTime = changes.Event.ValidFromDateTime.Value;
            }
            if (changes.Event.ValidUntilDateTime.HasValue)
            {
                dto.ValidUntilDateTime = changes.Event.ValidUntilDateTime.Value;
            }

            return dto;
        }


        /// <summary>
        /// Copies an add event onto a DTO: CampaignId always, the other fields only when present.
        /// Status, MaxContacts and CustomerId are not read, so the DTO keeps its own values for
        /// them.
        /// </summary>
        public static CustomerCampaignActivityDTO UpdateFromChanges(this CustomerCampaignActivityDTO dto,
            AddNewCampaignActivityBase changes)
        {
            dto.CampaignId = changes.CampaignId;
            if (changes.AssignedAgentId.HasValue)
            {
                dto.AssignedAgentId = changes.AssignedAgentId.Value;
            }
            if (changes.List.HasValue)
            {
                dto.List = changes.List.Value;
            }
            if (changes.ActivitySchedule != null)
            {
                dto.ActivitySchedule = changes.ActivitySchedule;
            }
            if (changes.TimeWindow != null)
            {
                dto.TimeWindow = changes.TimeWindow;
            }
            if (changes.ValidFromDateTime.HasValue)
            {
                dto.ValidFromDateTime = changes.ValidFromDateTime.Value;
            }
            if (changes.ValidUntilDateTime.HasValue)
            {
                dto.ValidUntilDateTime = changes.ValidUntilDateTime.Value;
            }
            if (!string.IsNullOrEmpty(changes.RequiredSkillAttribute))
            {
                dto.RequiredSkillAttribute = changes.RequiredSkillAttribute;
            }
            return dto;
        }
    }
}
