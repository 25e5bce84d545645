/*
 * Describes a report: its id, name, description, definition text and ReportSqlType, a detail flag,
 * its run parameters, a results view name and its categories.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class ReportDefinition
    {
        public long IdReport { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public ReportSqlType Type { get; set; }
        public bool IsDetail { get; set; }
        public List<ReportRunParameter> Parameters { get; set; }
        public string ResultsView { get; set; }
        public List<Category> CategoryList { get; set; }

        /// <summary>
        /// Parameters and CategoryList start empty, not null. Other fields keep their defaults.
        /// </summary>
        public ReportDefinition()
        {
            Parameters = new List<ReportRunParameter>();
            CategoryList = new List<Category>();
        }
    }
}
