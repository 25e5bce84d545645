/*
 * Read-only capability interfaces with one property each, so a type can declare which customer
 * fields it carries: segment attribute and id, requester user, campaign, customer, time window,
 * and required skill attribute.
 */
namespace JalveTix.Customers
{
    #region Segmentation (segmentAttribute & segmentId) Interfaces

    public interface IHaveSegmentAttribute
    {
        string SegmentAttribute { get; }
    }

    public interface IHaveSegmentId
    {
        long SegmentId { get; }
    }
    #endregion

    public interface IHaveRequesterUserId
    {
        long RequesterUserId { get; }
    }

    public interface IHaveCampaignId
    {
        long CampaignId { get; }
    }

    public interface IHaveCustomerId
    {
        long CustomerId { get; }
    }

    public interface IHaveTimeWindow
    {
        TimeWindow TimeWindow { get; }
    }

    public interface IHaveARequiredSkillAttribute
    {
        string RequiredSkillAttribute { get; }
    }
}
