/*
 * Declares asynchronous container management: recording a deployed container, listing all
 * containers, starting one from a folder and config name, and stopping one by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evolution.Platform.Services.Orchestrator
{
    public enum StartType
    {
        None
        , OnBoot
    }

    public interface IOrchestratorServices
    {
        Task SetDeployedContainer(SetDeployedContainer req);

        Task<IList<ExtendedMatrixContainerDescriptor>> GetAllContainers();

        Task<MatrixContainerStarted> StartContainer(string full_folder_name, string config_name);

        Task<MatrixContainerClosed> StopContainer(string container_id);
    }
}
