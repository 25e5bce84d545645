/*
 * Envelope over CreateUserQuery that is itself an IQuery returning User.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;

    public class CreateUserQueryBack : NetworkRequest<CreateUserQuery, User>, IQuery<User>
    {
       
    }
}
