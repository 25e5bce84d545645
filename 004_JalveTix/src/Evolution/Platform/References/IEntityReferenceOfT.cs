namespace Evolution.Platform.References
{
    /// <summary>
    /// Reference to an entity whose id is a T, carried as its string value.
    /// </summary>
    public interface IEntityReference<T> : IEntityReference
    {
    }

    /// <summary>
    /// Marker of the groups that can be assigned (to a service).
    /// </summary>
    public interface IsAssignableGroup
    {
    }
}
