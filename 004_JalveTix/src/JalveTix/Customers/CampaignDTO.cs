/*
 * Declares an empty type with no members or behaviour.
 */
namespace JalveTix.Customers
{
    public class CampaignDTO
    {
    }
}
