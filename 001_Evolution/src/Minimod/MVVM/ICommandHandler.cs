/*
 * Handler contract that executes a command message of contravariant type T.
 */
namespace Minimod.MVVM
{
    public interface ICommandHandler<in T>
    {
        void Execute(T commandMessage);
    }
}
