/*
 * Handler contract that handles an event message of contravariant type T.
 */
namespace Minimod.MVVM 
{
    public interface IEventHandler<in T>
    {
        void Handle(T eventMessage);
    }
}
