/*
 * UI message with a value, a settable callback and a boolean confirmation callback.
 */
using System;

namespace Minimod.MVVM
{
    public interface IUiCallbackMessage<T> : IUiMessage<T>
    {
        Action<T> Callback { get; set; }
        Func<T, bool> ConfirmationCallback { get; set; }
    }
}
