/*
 * Envelope over CreateGroupQuery that is itself an IQuery returning Group.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;

    public class CreateGroupQueryBack : NetworkRequest<CreateGroupQuery, Group>, IQuery<Group>
    {
    }
}
