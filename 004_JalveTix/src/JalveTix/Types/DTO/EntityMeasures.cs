/*
 * Pairs an entity id and name with its Measures. EntityMeasuresSet wraps a list of these, and its
 * Count is read live from the list.
 */
using System.Collections.Generic;
using System.Linq;

namespace JalveTix.Types.DTO
{
    /// <summary>
    /// NO Mover de namespace
    /// </summary>
    public class EntityMeasures
    {
        public uint EntityId { get; set; }
        public string EntityName { get; set; }
        public Measures Measures { get; set; }

        public EntityMeasures(uint id, string entityName, Measures measures)
        {
            EntityId = id;
            EntityName = entityName;
            Measures = measures;
        }
    }

    public class EntityMeasuresSet
    {
        public List<EntityMeasures> Items { get; set; }
        /// <summary>
        /// Computed on every read, so it stays in step with Items. It needs Items to be non-null.
        /// </summary>
        public int Count { get { return Items.Count(); } }

        public EntityMeasuresSet()
        {
            Items = new List<EntityMeasures>();
        }

        /// <summary>
        /// Stores the given list itself, not a copy, so later changes to that list show through
        /// Items and Count. A null list is stored as is.
        /// </summary>
        public EntityMeasuresSet(List<EntityMeasures> entityMeasures)
        {
            Items = entityMeasures;
        }
    }
}
