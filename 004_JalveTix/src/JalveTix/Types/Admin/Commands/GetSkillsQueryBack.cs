/*
 * Envelope over GetSkillsQuery that is itself an IQuery returning List<Skill>.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Customers;
    using JalveTix.Types.Admin.DTO;
    using System.Collections.Generic;
    public class GetSkillsQueryBack : NetworkRequest<GetSkillsQuery, List<Skill>>, IQuery<List<Skill>>
    {
    }
}
