/*
 * Extends the transaction manager settings with an Overrides dictionary of its own type. Its
 * constructor assigns the same values that the base class constructor already set.
 */
using System.Collections.Generic;
using JalveTix.Settings.TransactionManager;
using System;

namespace JalveTix.Settings.Recording {
    public class RecordingExtractorConfig : ActivitiesTransactionManagerConfig, IOverridable<RecordingExtractorConfig> {
        public Dictionary<string, RecordingExtractorConfig> Overrides { get; set; }

        /// <summary>
        /// The base constructor runs first and sets these same values. After both run, Concurrency
        /// is still 16 and RunInterval is still 30 minutes, but PendingTransactionsSelector is a
        /// second, newly created object.
        /// </summary>
        public RecordingExtractorConfig()
        {
            MarkerKey = "RecordingCreated";
            Concurrency = 16;
            RunInterval = TimeSpan.FromMinutes(30);
            ScriptPath = "ExtractRecording.ps1";
            EnableV106Compat = true;
            PendingTransactionsSelector = new PendingTransactionsSelector();
        }
    }
}
