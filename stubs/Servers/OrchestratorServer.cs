// Stands in for the orchestrator (not in this repository) that 001 OrchestratorServices calls
// through the registry (UseOrchestratorClient). POST + JSON, an in-memory list of containers:
//   v1/containers/deployed {Path, Configuration_name}  -> Nothing ({}); records a deployed container
//   v1/allcontainers       {}                          -> [ExtendedMatrixContainerDescriptor]
//   v1/containers/start    {Path, ConfigFileName}      -> MatrixContainerStarted (new container id, IsStarted)
//   v1/containers/close    {ContainerId}               -> MatrixContainerClosed; unknown id -> 500
// No process is started: a started container has ProcessId 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Evolution.Platform.Services.Orchestrator;

namespace Stubs.Servers
{
    public class OrchestratorServer : StubHttpServer
    {
        public static readonly string[] Routes = { "v1/containers/deployed", "v1/allcontainers", "v1/containers/start", "v1/containers/close" };

        readonly List<ExtendedMatrixContainerDescriptor> _containers = new List<ExtendedMatrixContainerDescriptor>();

        public OrchestratorServer(int port) : base(port) { }

        protected override Reply Handle(string method, string path, string body, Func<string, string> header)
        {
            if (method != "POST")
                return null;
            lock (_containers)
                switch (path)
                {
                    case "v1/containers/deployed":
                        var dep = Read<SetDeployedContainer>(body);
                        if (!_containers.Any(c => c.Folder == dep.Path && c.ConfigName == dep.Configuration_name))
                            _containers.Add(Describe(dep.Path, dep.Configuration_name));
                        return Ok(new { });
                    case "v1/allcontainers":
                        return Ok(_containers);
                    case "v1/containers/start":
                        var start = Read<StartMatrixContainer>(body);
                        var c = _containers.FirstOrDefault(x => x.Folder == start.Path && x.ConfigName == start.ConfigFileName && !x.IsStarted);
                        if (c == null)
                            _containers.Add(c = Describe(start.Path, start.ConfigFileName));
                        c.ContainerId = Guid.NewGuid();
                        c.IsStarted = true;
                        return Ok(new MatrixContainerStarted
                        {
                            StartedContainerId = c.ContainerId.ToString(),
                            StartedContainerName = c.MatrixModuleDescriptor.ModuleName,
                            MatrixContainerDescriptor = new MatrixContainerDescriptor
                            {
                                ContainerId = c.ContainerId, ContainerName = c.MatrixModuleDescriptor.ModuleName,
                                ConfigName = c.ConfigName, Folder = c.Folder,
                            },
                        });
                    case "v1/containers/close":
                        var close = Read<CloseMatrixContainer>(body);
                        var running = _containers.FirstOrDefault(x => x.IsStarted && x.ContainerId.ToString() == close.ContainerId)
                                      ?? throw new KeyNotFoundException($"no running container '{close.ContainerId}'");
                        running.IsStarted = false;
                        return Ok(new MatrixContainerClosed
                        {
                            ClosedContainerId = close.ContainerId, ClosedContainerName = running.MatrixModuleDescriptor.ModuleName,
                            Message = "closed",
                        });
                    default:
                        return null;
                }
        }

        static ExtendedMatrixContainerDescriptor Describe(string folder, string config)
        {
            return new ExtendedMatrixContainerDescriptor(new MatrixModuleDescriptor
            {
                ModuleName = Path.GetFileName((folder ?? "").TrimEnd('/', '\\')),
                Services = new MatrixServiceDescriptor[0],
            })
            { Folder = folder, ConfigName = config };
        }
    }
}
