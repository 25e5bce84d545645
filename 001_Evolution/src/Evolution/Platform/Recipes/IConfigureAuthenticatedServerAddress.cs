/*
 * Typed configuration step that selects a server either by username and password or by token, each
 * with a timeout.
 */
using System;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureAuthenticatedServerAddress<T, R>
    {
        IServerAddressSelected<T, R> AuthenticatedServerAddress(Uri server, string username, string password, TimeSpan timeout);
        IServerAddressSelected<T, R> UseToken(Uri server, string token, TimeSpan timeout);
    }
}
