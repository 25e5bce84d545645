/*
 * Describes one named service: its name, its input and output Types, and an untyped resolver.
 */
using System;
using ZALTEVAN.Core;

namespace Evolution.Platform.Services
{
    public interface INamedServiceFactory
    {
        string ServiceName { get; }
        Type InputType { get; }
        Type OutputType { get; }
        IService<object, object> ResolveService();
    }
}
