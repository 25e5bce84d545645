/*
 * Plain message classes for containers. Their names pair requests (listing, detailing, starting,
 * deploying, closing, restarting or shutting down containers, and editing a catalog) with results
 * saying a container started, restarted, closed or deployed. Several classes have no members at
 * all, so only their type tells them apart. Inheritance reuses fields: RemoveCatalogItem and
 * ContainerDeployed add nothing to Path and Configuration_name, RestartMatrixContainer reuses
 * ContainerId and changes only its text, and MatrixContainerRestarted can be built from a
 * MatrixContainerStarted.
 */
using System;
using System.Collections.Generic;
using JalveTix.Types.Platform.ServiceDiscovery;
using Evolution.Platform.Matrix;

namespace JalveTix.Types.Platform.Matrix
{
    //----------------------------------------------------
    public class GetListOfMatrixContainers
    {
    }

    //----------------------------------------------------
    public class DetailMatrixContainer
    {
        public string ContainerId;
    }

    //----------------------------------------------------
    public class AddCatalogItem
    {
        public string Path { get; set; }
        public string Configuration_name { get;set; }

        /// <summary>
        /// Leaves both values null. RemoveCatalogItem and ContainerDeployed declare no
        /// constructors, so their implicit ones chain here and start the same way.
        /// </summary>
        public AddCatalogItem()
        {
            this.Path = null;
            this.Configuration_name = null;
        }
        /// <summary>
        /// Takes Path from ContainerFolderFullPath and Configuration_name from ConfigName; pars
        /// must be non-null.
        /// </summary>
        public AddCatalogItem(IContainerParams pars)
        {
            this.Path = pars.ContainerFolderFullPath;
            this.Configuration_name = pars.ConfigName;
        }
    }

    //----------------------------------------------------
    public class RemoveCatalogItem : AddCatalogItem
    {
    }

    //----------------------------------------------------
    public class ContainerDeployed : AddCatalogItem 
    {
    }

    //----------------------------------------------------
    public class GetAllContainersInCatalog
    {    
    }
    
    //----------------------------------------------------
    public class GetAllContainers
    {
    }

    //----------------------------------------------------
    public class MatrixContainerDetails
    {
        public string ContainerId;
        public string ContainerName;
        public MatrixContainerDescriptor MatrixContainerDescriptor;
    }

    //----------------------------------------------------
    public class StartMatrixContainer
    {
        public string Path;
        public string ConfigFileName;

        public string ToString()
        {
            return string.Format("StartMatrixContainer Path:{0} ConfigFileName:{1}", Path, ConfigFileName);
        }
    }
    
    //----------------------------------------------------
    public class StartMatrixContainerWith
    {
        public string Path;
        public MatrixContainerDescriptor MatrixContainerDescriptor;
    }

    //----------------------------------------------------
    public class MatrixContainerStarted
    {
        public string StartedContainerId;
        public string StartedContainerName;
        public MatrixContainerDescriptor MatrixContainerDescriptor;
        /// <summary>
        /// Starts as an empty list, so a new message reports no running services instead of a null
        /// list.
        /// </summary>
        public List<string> RunningServices = new List<string>();
    }

    //----------------------------------------------------
    public class DeployMatrixContainer
    {
        public string Repository;
        public string Name;
        public string Version;
        public bool Force;
    }

    //----------------------------------------------------
    public class MatrixContainerDeployed
    {
        public bool DeployedSuccesfully;
        public int ErrorCode;
        public string ErrorMessage;
    }

    //----------------------------------------------------
    public class CloseMatrixContainer
    {
        public string ContainerId;

        /// <summary>
        /// The text includes only ContainerId, followed by a trailing space.
        /// </summary>
        public override string ToString()
        {
            return string.Format("CloseMatrixContainer ContainerId:{0} ", ContainerId);
        }
    }

    //----------------------------------------------------
    public class RestartMatrixContainer : CloseMatrixContainer
    {
        /// <summary>
        /// Inherits ContainerId from CloseMatrixContainer and changes only the label in the text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("RestartMatrixContainer ContainerId:{0} ", ContainerId);
        }
    }

    //----------------------------------------------------
    public class MatrixContainerRestarted : MatrixContainerStarted
    {
        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so it is declared
        /// here to keep new MatrixContainerRestarted() valid.
        /// </summary>
        public MatrixContainerRestarted() { }
        /// <summary>
        /// Copies all four members from started. RunningServices is assigned by reference, so both
        /// messages share one list and a change made through either shows in the other.
        /// </summary>
        public MatrixContainerRestarted(MatrixContainerStarted started)
        {
            this.MatrixContainerDescriptor = started.MatrixContainerDescriptor;
            this.RunningServices = started.RunningServices;
            this.StartedContainerId = started.StartedContainerId;
            this.StartedContainerName = started.StartedContainerName;
        }
    }
    
    //----------------------------------------------------
    public class MatrixContainerClosed
    {
        public string Message;
        public string ClosedContainerId;
        public string ClosedContainerName;
    }

    //----------------------------------------------------
    public class ShutdownMatrixContainer
    {
    }
    //----------------------------------------------------
    public class GetAllServices : object
    {
    }

    //----------------------------------------------------
}
