namespace Evolution.Platform.Http
{
    /// <summary>
    /// Marker of the builder handed to IPluginRegistry.Configure.
    /// </summary>
    public interface IPluginBuilder
    {
    }
}
