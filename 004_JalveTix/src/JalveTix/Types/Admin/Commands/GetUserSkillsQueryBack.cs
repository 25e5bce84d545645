/*
 * Envelope over GetUserSkillsQuery that is also an IQuery returning List<UserSkill>.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;
    using System.Collections.Generic;

    public class GetUserSkillsQueryBack : NetworkRequest<GetUserSkillsQuery, List<UserSkill>>, IQuery<List<UserSkill>>
    {
    }
}
