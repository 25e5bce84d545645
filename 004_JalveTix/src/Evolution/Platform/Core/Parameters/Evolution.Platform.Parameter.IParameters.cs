/*
 * Reads typed parameters, either the default one or one by name, or a raw string by name; T needs
 * a parameterless constructor.
 */
namespace Evolution.Platform.Core.Parameters
{
    public interface IParameters
    {
        T Get<T>() where T : IParameter, new();
        T Get<T>(string name) where T : IParameter, new();
        string Get(string name);
    }
}
