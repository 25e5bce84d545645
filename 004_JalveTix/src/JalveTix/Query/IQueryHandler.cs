/*
 * Handles a query and returns the result type the query declares, in a plain form or with a
 * context.
 */
namespace JalveTix.Query
{
    public interface IQueryHandler<TQuery, TResult>
        where TQuery : IQuery<TResult>
    {
        TResult Handle(TQuery query);
    }

    public interface IQueryHandler<TContext, TQuery, TResult>
        where TQuery : IQuery<TResult>
    {
        TResult Handle(TContext context, TQuery query);
    }
}
