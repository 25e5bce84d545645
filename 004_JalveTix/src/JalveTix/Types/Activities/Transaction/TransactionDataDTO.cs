/*
 * One versioned key and value pair tied to a transaction id.
 */
namespace JalveTix.Types.Activities.Transaction
{
    public class TransactionDataDTO
    {
        public long Id;
        public long trasactionId;
        public string Key;
        public string Value;
        public int Version;
    }
}
