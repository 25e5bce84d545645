/*
 * UI message carrying a settable Value of type T.
 */
namespace Minimod.MVVM
{
    public interface IUiMessage<T>
    {
        T Value { get; set; }
    }
}
