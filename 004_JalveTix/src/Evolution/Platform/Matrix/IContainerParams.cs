/*
 * Read-only container settings: folder names and paths, config file names, the root path, whether
 * a new process job is needed, log limits, and a precedence held as a single string rather than an
 * array.
 */
namespace Evolution.Platform.Matrix
{
    using System;

    public interface IContainerParams
    {
        String ContainerFolderName { get; }
        String ContainerFolderFullPath { get; }
        string ConfigName { get; }
        string ConfigNameWithExtension { get; }
        string ConfigFullFileName { get; }
        string ContainersRootPath { get; }
        bool NewProcessJobRequired { get; }

        Int32 LogTraceLevel { get; }
        Int32 LogBytes { get; }
        Int32 LogMaxFiles { get; }

        String Precedence { get; }
    }
}
