/*
 * Gives observable settings, looked up either by runtime type or by generic type.
 */
namespace Evolution.Platform.Core.Parameters
{
    using System;

    public interface IReactiveSettings
    {
        IObservable<object> GetObservable(Type type);
        IObservable<T> GetObservable<T>();
    }
}
