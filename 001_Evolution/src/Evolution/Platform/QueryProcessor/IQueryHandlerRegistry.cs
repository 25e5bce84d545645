/*
 * Defines a registry whose only job is to create query handler processors.
 */
namespace Evolution.Platform.QueryProcessor
{
    public interface IQueryHandlerRegistry
    {
        IQueryHandlerProcessor CreateProcessor();
    }
}
