/*
 * Typed step that selects one server Uri with a timeout.
 */
using System;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureServerAddress<T, R>
    {
        IServerAddressSelected<T, R> ServerAddress(Uri server, TimeSpan timeout);
    }
}
