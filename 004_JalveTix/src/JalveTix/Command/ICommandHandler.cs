namespace JalveTix.Command
{
    /// <summary>
    /// A command handler, for handling an independent command.
    /// </summary>
    public interface ICommandHandler<TCommand> where TCommand : ICommand
    {
        /// <summary>
        /// Handles a command without returning a result.
        /// </summary>
        void Handle(TCommand command);
    }

    /// <summary>
    /// Same as above, with a context passed to the handler.
    /// </summary>
    public interface ICommandHandler<TContext, TCommand> where TCommand : ICommand
    {
        void Handle(TContext context, TCommand command);
    }
}
