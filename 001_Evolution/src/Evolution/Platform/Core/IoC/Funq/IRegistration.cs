namespace Evolution.Platform.Core.IoC.Funq
{
    /// <summary>
    /// Fluent handle on a registration, returned by Container.Register.
    /// </summary>
    public interface IRegistration
    {
        /// <summary>
        /// Sets how long the built instance is kept; returns the same registration.
        /// </summary>
        IRegistration ReusedWithin(ReuseScope scope);
    }

    public interface IRegistration<TService> : IRegistration
    {
        new IRegistration<TService> ReusedWithin(ReuseScope scope);
    }
}
