/*
 * Wraps plain delegates as ICommandHandler<TCommand> so that a lambda or method can be used
 * wherever a command handler is expected. The static From overloads choose the adapter by the
 * delegate's shape. A synchronous Action is called directly. A Task-returning Func is started and
 * then blocked on until it finishes.
 */
using System;
using System.Threading.Tasks;

namespace JalveTix.Command
{
    public class CommandHandlerAdapter
    {
        public static ICommandHandler<TCommand> From<TCommand>(Action<TCommand> action)
        where TCommand : ICommand
        {
            return new CommandHandlerAdapter<TCommand>(action);
        }

        public static ICommandHandler<TCommand> From<TCommand>(Func<TCommand, Task> serv)
        where TCommand : ICommand
        {
            return new CommandHandlerTaskAdapter<TCommand>(serv);
        }
    }

    internal class CommandHandlerAdapter<TCommand> : ICommandHandler<TCommand>
    where TCommand : ICommand
    {
        private Action<TCommand> _action;

        public CommandHandlerAdapter(Action<TCommand> action)
        {
            _action = action;
        }

        public void Handle(TCommand command)
        {
           _action(command);
        }
    }

    internal class CommandHandlerTaskAdapter<TCommand> : ICommandHandler<TCommand>
    where TCommand : ICommand
    {
        private Func<TCommand, Task> _func;

        public CommandHandlerTaskAdapter(Func<TCommand, Task> func)
        {
            _func = func;
        }

        public void Handle(TCommand command)
        {
            // Wait blocks the calling thread until the task completes, and a fault inside the task
            // comes out here as an AggregateException.
            _func(command).Wait();
        }
    }
}
