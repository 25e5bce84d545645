namespace Evolution.Platform.Core.IoC.Funq
{
    /// <summary>
    /// How long an instance built by a registration is kept.
    /// </summary>
    public enum ReuseScope
    {
        /// <summary>
        /// One instance for the container that holds the registration and all its children (the default).
        /// </summary>
        Hierarchy,
        /// <summary>
        /// One instance per container: a child container builds its own.
        /// </summary>
        Container,
        /// <summary>
        /// A new instance on every resolve.
        /// </summary>
        None,
    }
}
