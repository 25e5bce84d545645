/*
 * Configures plugins through a callback that receives a plugin builder.
 */
namespace Evolution.Platform.Http
{
    using System;

    public interface IPluginRegistry
    {
        void Configure(Action<IPluginBuilder> config);
    }
}
