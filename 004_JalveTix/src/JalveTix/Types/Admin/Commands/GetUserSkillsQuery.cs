/*
 * Query keyed by a user id through IHaveUserId. It returns a list of UserSkill, and each entry
 * also carries a UserId.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Admin.DTO;

    public class GetUserSkillsQuery : IQuery<List<UserSkill>>, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }

    }
}
