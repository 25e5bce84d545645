/*
 * Reads a setting object, looked up either by runtime type or by generic type.
 */
namespace Evolution.Platform.Core.Parameters
{
    using System;

    public interface ISettings
    {
        object Get(Type type);
        T Get<T>();
    }
}
