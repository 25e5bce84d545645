/*
 * Query with no parameters, typed to return a list of Skill.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.DTO;

    public class GetSkillsQuery : IQuery<List<Skill>>
    {
    }
}
