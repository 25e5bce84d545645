/*
 * A plugin identified by its name.
 */
namespace Evolution.Platform.Http
{
    public interface IHttpPlugin
    {
        string Name { get; }
    }
}
