namespace JalveTix.Command
{
    /// <summary>
    /// Marker of a command without a response.
    /// </summary>
    public interface ICommand
    {
    }

    /// <summary>
    /// Marker of a command that answers with a TResponse; it stands apart from ICommand so a
    /// dispatcher can tell the two kinds of send apart.
    /// </summary>
    public interface ICommand<TResponse>
    {
    }
}
