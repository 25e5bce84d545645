/*
 * Groups a container id, the module descriptor it was started from and the health source that
 * reports on it. The constructor sets all three values. The protected setters mean only subclasses
 * can change them afterwards.
 */
using Evolution.Platform.Matrix;
using JalveTix.Types.Platform.Matrix;

namespace Evolution.Platform.Core
{
    public class ContainerInstanceInfo : IContainerInstanceInfo
    {
        public string ContainerId { get; protected set; }
        public IHealth Health { get; protected set; }
        public MatrixModuleDescriptor MatrixModuleDescriptor { get; protected set; }

        public ContainerInstanceInfo(string container_id, MatrixModuleDescriptor module_descriptor, IHealth health)
        {
            this.ContainerId = container_id;
            this.MatrixModuleDescriptor = module_descriptor;
            this.Health = health;
        }
    }
}
