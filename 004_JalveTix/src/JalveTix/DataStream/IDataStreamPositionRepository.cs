/*
 * Asynchronously reads, saves and removes the last sequence number kept for each named sequence.
 */
using System.Threading.Tasks;

namespace JalveTix.DataStream
{
    public interface IDataStreamPositionRepository
    {        
        Task<long> GetLastSequenceNumberFor(string sequenceName);
        Task SaveLastSequenceNumberFor(string sequenceName, long lastSeqNo);

        Task RemoveSequenceNumberFor (string sequenceName);
    }
}
