/*
 * Runs any query, with the result type inferred from IQuery<TResult>, either synchronously or as a
 * task.
 */
using System.Threading.Tasks;

namespace JalveTix.Query
{
    public interface IQueryProcessor
    {
        TResult Process<TResult>(IQuery<TResult> query);
    }

    public interface IQueryProcessorAsync
    {
        Task<TResult> ProcessAsync<TResult>(IQuery<TResult> query);
    }
}
