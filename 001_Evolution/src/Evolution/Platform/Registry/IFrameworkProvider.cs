/*
 * Starts a service by name and version and returns a Uri.
 */
using System;

namespace Evolution.Platform.Registry
{
    public interface IFrameworkProvider
    {
        Uri Start(string serviceName, string version);
    }
}
