/*
 * Describes three database maintenance jobs and when each one runs. MaintenanceConfig creates one
 * instance of each job. Every job inherits a list of daily run times, a list of fixed intervals
 * and an optional row limit. Among the shown jobs, only GenericPerformanceCheck sets the row limit
 * (50) and adds an output format. All three jobs also implement ICommand.
 */
using System;
using System.Collections.Generic;
using JalveTix.Command;
using JalveTix.Maintenance;
using JalveTix.Settings.Attributes;
using System.ComponentModel.Design;

namespace JalveTix.Settings.DatabaseMaintenance {
    [AdvancedEditableConfigurationAttributte]
    public class MaintenanceConfig {
        [ConvertAsExpandableObject]        
        public GenericPerformanceCheck GenericPerformanceCheck { get; set; }

        [ConvertAsExpandableObject]        
        public UpdateStatistics UpdateStatistics { get; set; }

        [ConvertAsExpandableObject]       
        public RebuildIndexes RebuildIndexes { get; set; }

        public MaintenanceConfig() {
            GenericPerformanceCheck = new GenericPerformanceCheck();
            UpdateStatistics = new UpdateStatistics();
            RebuildIndexes = new RebuildIndexes();
        }
    }

    public abstract class DatabaseMaintenanceFeature {
        public List<EveryDay> EveryDayTasks { get; set; }
        public List<OnTimeInterval> OnTimeIntervalTasks { get; set; }
        /// <summary>
        /// This value is nullable. It stays null for UpdateStatistics and RebuildIndexes, because
        /// their constructors leave it unset.
        /// </summary>
        public Nullable<int> MaxRows { get; set; }

        /// <summary>
        /// Both schedule lists start empty, so a new job has no schedule entries until some are
        /// added.
        /// </summary>
        public DatabaseMaintenanceFeature() {
            EveryDayTasks = new List<EveryDay>();
            OnTimeIntervalTasks = new List<OnTimeInterval>();
        }
    }

    public class GenericPerformanceCheck : DatabaseMaintenanceFeature, ICommand {
        [ConvertAsExpandableObject]
        public OutputFormat OutputFormat { get; set; }

        public GenericPerformanceCheck() {
            MaxRows = 50;
            // Written with global:: so the name resolves to the type in JalveTix.Maintenance
            // rather than to the property of the same name.
            OutputFormat = new global::JalveTix.Maintenance.OutputFormat();
        }
    }


    public class UpdateStatistics : DatabaseMaintenanceFeature, ICommand {
        public UpdateStatistics() {
        }
    }

    public class RebuildIndexes : DatabaseMaintenanceFeature, ICommand {
        public RebuildIndexes() {
        }
    }

    /// <summary>
    /// An empty abstract base. Its only role is to give EveryDay and OnTimeInterval a common type.
    /// </summary>
    public abstract class TaskSchedule {
    }

    public class EveryDay : TaskSchedule {
        public TimeSpan TimeOfDay { get; set; }

        public EveryDay()
        {
            // Zero minutes, which is midnight when the value is read as a time of day.
            TimeOfDay = TimeSpan.FromMinutes(0);
        }
    }

    public class OnTimeInterval: TaskSchedule {
        public TimeSpan IntervalDuration { get; set; }

        public OnTimeInterval() {
            // The default interval between runs is 15 minutes.
            IntervalDuration = TimeSpan.FromMinutes(15);
        }
    }

}
