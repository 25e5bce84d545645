/*
 * Resolves a handler for a given type, returned untyped as object.
 */
namespace JalveTix.Command
{
    public interface ICommandHandlerFactory
    {
        object TryResolve(System.Type type);
    }
}
