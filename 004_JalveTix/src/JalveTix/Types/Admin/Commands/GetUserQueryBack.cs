/*
 * Envelope over GetUserQuery that is itself an IQuery returning User.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;

    public class GetUserQueryBack : NetworkRequest<GetUserQuery, User>, IQuery<User>
    {
       
    }
}
