/*
 * One row of index fragmentation data: where the index lives (database, schema, object, index and
 * their types), its partition, page count and average fragmentation percent, which
 * FragmentationSummary reads.
 */
namespace JalveTix.Maintenance.Database
{
   public class FragmentationData
   {
        public string DatabaseName { get; set; }

        public string SchemaName { get; set; }

        public string ObjectName { get; set; }
        
        public string IndexName { get; set; }
        
        public string ObjectType { get; set; }
        
        public string IndexType { get; set; }
        
        public long PartitionNumber { get; set; }
       
        public long PageCount { get; set; }
      
        public float AvgFragmentationInPercent { get; set; }

        
    }
}
