/*
 * Settings that map partition ids to physical storage paths and name the partition to use when
 * none is given.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace JalveTix.Settings {
    public class FilePartition {
        [Description("Partition Id, typically a meaningful name. Should be unique!")]
        public string PartitionId { get; set; }

        [Description("Phisical path for this partition")]
        public string Path { get; set; }
    }

    [AdvancedEditableConfigurationAttributte]
    public class FileRepositorySettings {
        [Description("PartitionId to use when no partitionId is specified")]
        public string DefaultPartitionId { get; set; }

        [Description("Partition list")]
        public List<FilePartition> Partitions { get; set; }

        /// <summary>
        /// Starts with DefaultPartitionId "Default" but an empty partition list, so the default
        /// names no partition until one with that id is added.
        /// </summary>
        public FileRepositorySettings() {
            this.DefaultPartitionId = "Default";
            this.Partitions = new List<FilePartition>();
        }
    }
}
