/*
 * Contracts for batch streaming: sources read DataSnapshot batches by query, and the sink
 * repository saves a snapshot batch and returns the resulting DataChange items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JalveTix.DataStream
{
    public interface IDataStreamSourceRepository<TResult>
    {
        Task<IEnumerable<DataSnapshot<TResult>>> ReadStream(IBatchQuerySpecification<TResult> query);
    }

    /// <summary>
    /// Shares its name with JalveTix.Data.Sources.IQuerySpecification but has SeqNo instead of
    /// Position; a file importing both namespaces must qualify it.
    /// </summary>
    public interface IQuerySpecification<R>
    {
        long SeqNo { get; }
        long Count { get; }
        string TableName { get; }
        string KeyName { get; }
    }

    /// <summary>
    /// SeqNo is settable while Count is read-only, so a query can be repositioned without changing
    /// its batch size.
    /// </summary>
    public interface IBatchQuerySpecification<TResult> : JalveTix.Query.IQuery<IEnumerable<DataSnapshot<TResult>>>
    {
        long SeqNo { get; set; }
        long Count { get; }
    }

    public interface IBatchQuerySource<TWhere, TResult> 
        where TWhere : IBatchQuery<TResult>
        where TResult : IHavePositionNumber
    {
        Task<IEnumerable<TResult>> ReadStream(TWhere query);
    }

    public interface IBatchQuery<TResult> : JalveTix.Query.IQuery<IEnumerable<TResult>>
    {
        long Position { get; set; }
        long BatchSize { get; }
    }

    public interface IDataStreamSinkRepository<T>
    {
        Task<IEnumerable<DataChange<T>>> SaveActivityChangesBatch(IEnumerable<DataSnapshot<T>> changes);
    }
}
