/*
 * Holds the settings for a transaction job run on an interval: a marker key, a concurrency level,
 * a run interval, a script path, a compatibility flag, and a PendingTransactionsSelector. The
 * selector limits which transactions are picked, using a row cap, campaign and disposition id
 * filters and an optional start and end time.
 */
using System;
using System.Collections.Generic;
using JalveTix.Settings.Attributes;

namespace JalveTix.Settings.TransactionManager {
    public class ActivitiesTransactionManagerConfig {
        public string MarkerKey { get; set; }
        public int Concurrency { get; set; }
        public TimeSpan RunInterval { get; set; }
        public string ScriptPath { get; set; }
        public bool EnableV106Compat { get; set; }
        public PendingTransactionsSelector PendingTransactionsSelector { get; set; }

        /// <summary>
        /// Every property is set here, so RecordingExtractorConfig, which derives from this class,
        /// already has these values before its own constructor runs.
        /// </summary>
        public ActivitiesTransactionManagerConfig()
        {
            MarkerKey = "RecordingCreated";
            Concurrency = 16;
            RunInterval = TimeSpan.FromMinutes(30);
            ScriptPath = "ExtractRecording.ps1";
            EnableV106Compat = true;
            PendingTransactionsSelector = new PendingTransactionsSelector();
        }
    }

    public class PendingTransactionsSelector {
        public int Top { get; set; }
        public List<long> CampaignsFilter { get; set; }
        public List<long> DispositionsFilter { get; set; }
        /// <summary>
        /// Both ends of the window start as null. DateTime? lets an unset end be told apart from
        /// any real date.
        /// </summary>
        public DateTime? StartTimeWindow { get; set; }
        public DateTime? EndTimeWindow { get; set; }

        public PendingTransactionsSelector() {
            // Top defaults to 1000, and both filter lists start empty.
            Top = 1000;
            CampaignsFilter = new List<long>();
            DispositionsFilter = new List<long>();
            StartTimeWindow = null;
            EndTimeWindow = null;
        }
    }
}
