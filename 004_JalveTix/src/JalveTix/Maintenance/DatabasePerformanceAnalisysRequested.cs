/*
 * Defines the shared base for performance analysis requests and the request for a full database
 * analysis. The base fixes the correlation id in its constructor, either by generating a new GUID
 * string or by taking a given GUID or string. Derived requests pass a caller's id through
 * base(...) and otherwise get a new one. The analysis request limits output to ten rows by default
 * and may carry output formatting choices.
 */
using Evolution.Orchestrations;
using System;
using Evolution.Platform.Core;
using JalveTix.Query;

namespace JalveTix.Maintenance
{
    public abstract class AbstractPerformanceAnalisysRequested: IHaveCorrelationId, IOrchestrationMessage
    {
        public string CorrelationId { get; set; }

        public AbstractPerformanceAnalisysRequested()
        {
            CorrelationId = Guid.NewGuid().ToString();
        }

        public AbstractPerformanceAnalisysRequested(Guid correlationId)
        {
            CorrelationId = correlationId.ToString();
        }

        public AbstractPerformanceAnalisysRequested(string correlationId)
        {
            CorrelationId = correlationId;
        }
    }

    public class OutputFormat{
        public bool IsVerbose { get; set; }
        public bool LogOutput { get; set; }
        public string Format { get; set; }
        public OutputFormat(){
            IsVerbose = false;
            LogOutput = true;
            Format = "json";
        }
    }

    public class DatabasePerformanceAnalisysRequested : AbstractPerformanceAnalisysRequested, IOrchestrationInitialMessage, IQuery<DatabasePerformanceAnalisysResult>
    {
        public int? MaxRows { get; set; }

        /// <summary>
        /// No constructor sets this, so it stays null unless it is assigned.
        /// </summary>
        public OutputFormat OutputFormat {get;set;}
        public DatabasePerformanceAnalisysRequested()
        {
            MaxRows = 10;
        }

        public DatabasePerformanceAnalisysRequested(Guid correlationId) : base(correlationId)
        {
            MaxRows = 10;
        }

        public DatabasePerformanceAnalisysRequested(string correlationId): base(correlationId)
        {
            MaxRows = 10;
        }

        public override string ToString()
        {
            // OutputFormat is left out of the text, and a null MaxRows prints as an empty slot.
            return String.Format("CorrelationId: {0}, MaxRows: {1}",CorrelationId, MaxRows);
        }
    }

}
