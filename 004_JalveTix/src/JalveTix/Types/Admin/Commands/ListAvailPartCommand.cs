/*
 * Command carrying a user id. Unlike most user commands here, it does not implement IHaveUserId.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;

    public class ListAvailPartCommand : ICommand
    {
        public long UserId
        {
            get;
            set;
        }
    }
}
