/*
 * Reads a typed sequence from a source described by a start position, count, table name and key
 * name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JalveTix.Data.Sources
{
    public interface IDataSourcesRepository
    {
        Task<System.Collections.Generic.IEnumerable<R>> ReadStream<R>(IQuerySpecification<R> query);
    }

    public interface IQuerySpecification<R>
    {
        long Position { get; }
        long Count { get; }
        string TableName { get; }
        string KeyName { get; }
    }
}
