/*
 * Records one customer that an import job skipped: the job and customer ids, name, last name,
 * phone and a reason string.
 */
namespace JalveTix.Types.DTO
{
    public class ImportedCustomerNotProcessed
    {
        public string jobId { get; set; }
        public string customerId { get; set; }
        public string customerName { get; set; }
        public string customerLastname { get; set; }
        public string customerPhone { get; set; }
        public string reason { get; set; }
    }
}
