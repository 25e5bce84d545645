/*
 * Pairs a numeric group id with a group name string.
 */
namespace JalveTix.Types.Users
{
    public class EvolutionUserGroup
    {
        public long GroupId { get; set; }

        public string GroupName { get; set; }
    }
}
