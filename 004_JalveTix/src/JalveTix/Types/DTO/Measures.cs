/*
 * Holds header names with a list of Measure items. Both lists start empty unless they are given.
 */
using System.Collections.Generic;

namespace JalveTix.Types.DTO
{
    /// <summary>
    /// NO Mover de namespace
    /// </summary>
    public class Measures
    {
        public List<string> Headers { get; set; }
        public List<Measure> Items { get; set; }

        public Measures()
        {
            Headers = new List<string>();
            Items = new List<Measure>();
        }

        /// <summary>
        /// Stores both lists as given. Nothing checks that their lengths match.
        /// </summary>
        public Measures(List<string> headers, List<Measure> measures)
        {
            Headers = headers;
            Items = measures;
        }
    }
}
