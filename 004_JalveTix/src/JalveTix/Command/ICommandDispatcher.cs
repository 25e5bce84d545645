/*
 * Sends a command of any ICommand type to be handled.
 */
namespace JalveTix.Command
{
    public interface ICommandDispatcher
    {
        void Send<TCommand>(TCommand command) where TCommand : ICommand;
    }
}
