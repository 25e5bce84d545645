/*
 * Holds two parallel filter lists: row names and integer entity ids.
 */
using System.Collections.Generic;

namespace JalveTix.Types.DTO
{
    public class DashboardFilter
    {
        public List<string> RowName { get; set; }
        public List<int> EntityId { get; set; }
    }
}
