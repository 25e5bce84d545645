/*
 * A command that runs against one aggregate, located by Identifier, and returns a typed response.
 */
using JalveTix.Types.Aggregates;

namespace JalveTix.Command
{
    public interface IAggregateCommand<TEntity, TResponse> : ICommand<TResponse> where TEntity : IAggregate
    {
        object Identifier { get; }

        TResponse Execute(TEntity entity);
    }
}
