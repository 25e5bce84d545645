/*
 * The asynchronous form of the aggregate command: it identifies its aggregate and returns the
 * response as a task.
 */
using JalveTix.Types.Aggregates;
using System.Threading.Tasks;
namespace JalveTix.Command
{
    public interface IAggregateCommandAsync<TEntity, TResponse> : ICommand<TResponse> where TEntity : IAggregate
    {
        object Identifier { get; }

        Task<TResponse> ExecuteAsync(TEntity entity);
    }
}
