/*
 * Builds one row of values for an entity, with its id and name.
 */
using System.Collections.Generic;

namespace JalveTix.Types.DTO
{
    /// <summary>
    /// NO Mover de namespace
    /// </summary>
    public class MeasuresDataRow
    {
        public long EntityId { get; set; }
        public string EntityName { get; set; }
        public List<object> Row { get; set; }

        public MeasuresDataRow()
        {
            Row = new List<object>();
        }

        /// <summary>
        /// Appends to the end, so the order of calls fixes the column order.
        /// </summary>
        public void Add(object value)
        {
            Row.Add(value);
        }
    }
}
