/*
 * Describes a running container instance through its id, its module descriptor and its health
 * registration point.
 */
namespace Evolution.Platform.Matrix
{
    using Evolution.Platform.Protocols;
    using JalveTix.Types.Platform.Matrix;
    using System;

    public interface IContainerInstanceInfo
    {
        String ContainerId { get; }
        MatrixModuleDescriptor MatrixModuleDescriptor { get;}
        IHealth Health { get; }
    }
}
