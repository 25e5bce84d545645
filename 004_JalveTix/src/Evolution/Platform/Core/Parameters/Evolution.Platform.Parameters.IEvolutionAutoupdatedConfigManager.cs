/*
 * Configuration manager that refreshes on a settable interval and streams updated values by type.
 */
namespace Evolution.Platform.Core.Parameters
{
    using System;

    public interface IEvolutionAutoupdatedConfigManager : IEvolutionConfigManager, ISettings
    {
        TimeSpan Interval { get; set; }

        IObservable<T> SubscribeToUpdates<T>();
        IObservable<object> SubscribeToUpdates(Type type);
    }
}
