/*
 * Serializable bag of settings for running a matrix container: configuration file, folder names,
 * module descriptor, assembly location and directory, containers root and trace level.
 */
using System;
using JalveTix.Types.Platform.Matrix;

namespace Evolution.Platform.Matrix
{
    [Serializable]
    public class MatrixRunContext
    {
        public string ConfigurationFilename { get; set; }
        public string ContainerFolderName { get; set; }
        public MatrixModuleDescriptor MatrixModuleDescriptor { get; set; }
        public string CurrentAssemblyLocation { get; set; }
        public string CurrentAssemblyDirectory { get; set; }
        public string ContainersRootPath { get; set; }
        public int TraceLevel { get; set; }
    }
}
