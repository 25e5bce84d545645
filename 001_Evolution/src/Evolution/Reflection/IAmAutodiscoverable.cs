namespace Evolution.Reflection
{
    /// <summary>
    /// Marks a type that may be found and registered by type discovery (e.g. a named service).
    /// </summary>
    public interface IAmAutodiscoverable
    {
    }
}
