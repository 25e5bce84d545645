/*
 * Runs a query by finding, at run time, the handler registered in the Funq container for its
 * concrete type and result type, then calling it with a fresh database context. Each call creates
 * its own DbContext from the factory and disposes it when the handler returns, so nothing is
 * shared between calls. When metrics are supplied, each call is timed in a histogram named after
 * the query type. The async method runs the same synchronous path on the thread pool.
 */
using System;
using System.Threading.Tasks;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using JalveTix.Query;
using JalveTix.Types.Data.MsSql;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using DapperV2;

namespace Evolution.Platform.QueryProcessor
{
    public class QueryProcessor : IQueryProcessor, IQueryProcessorAsync
    {
        private readonly ZALTEVAN.Core.Logging.ILogger _logger;
        private readonly Evolution.Platform.Core.IoC.Funq.Container _container;
        private readonly IMetrics _metrics;
        private readonly IDbContextFactory _context_factory;

        public QueryProcessor(Container container, ILogger logger, IDbContextFactory dbContextFactory)
        {
            // Without this overload's metrics argument _metrics stays null, and Process then skips
            // timing.
            this._logger = logger.Safe();

            this._container = container;

            _context_factory = dbContextFactory;

            this._metrics = null;
        }

        public QueryProcessor(Container container, ILogger logger, IMetrics metrics, IDbContextFactory dbContextFactory)
        {
            this._logger = logger.Safe();

            this._container = container;
            _context_factory = dbContextFactory;

            this._metrics = metrics;
        }

        public TResult Process<TResult>(IQuery<TResult> query)
        {
            return _logger.WithGuard("QueryProcessor::Process", logger =>
                {
                    logger.TraceObject(query);
                    // The runtime type is used, not TResult's query interface: a
                    // FindUserIdentityById passed as IQuery<USUARIO_AUTH> resolves
                    // IQueryHandler<DbContext, FindUserIdentityById, USUARIO_AUTH>.
                    var command_type = query.GetType();
                    var result_type = typeof(TResult);
                    var db_context_type = typeof(DapperV2.DbContext);

                    var handler_type = typeof(IQueryHandler<,,>).MakeGenericType(db_context_type, command_type, result_type);

                    // Dynamic call because the handler type is only known at run time; the query
                    // goes in as dynamic too, so Handle binds to the overload of its runtime type.
                    dynamic handler = _container.TryResolve(handler_type);

                    // A missing registration is logged and turned into a plain Exception naming
                    // the handler type that was looked up.
                    if(handler == null)
                    {
                        string message_error = string.Format("Process error, handler not found: {0}\r\n{1}", handler_type.ToString(), handler_type.FullName);
                        _logger.Error(message_error);

                        throw new Exception(message_error);
                    }

                    logger.TraceObject(string.Format("queryType: {0}, resultType: {1}, handler: {2}", command_type.Name, result_type.Name, handler_type.Name));

                    string histoname = string.Format("query:{0} (ms)", command_type.Name);

                    // A using on null is legal and disposes nothing, so metrics stay optional; the
                    // timer wraps the context's creation and disposal as well as the handler.
                    using (_metrics == null ? null : (IDisposable)_metrics.CreateHistogram(histoname).StartCrono()) 
                    {

                        using (var context = this._context_factory.CreateDbContext())
                        {

                            // The context is disposed as soon as Handle returns, so the returned
                            // value must already hold its data rather than read from the context
                            // later.
                            return (TResult)handler.Handle(context, (dynamic)query);
                        }
                    }
                });
        }

        public Task<TResult> ProcessAsync<TResult>(IQuery<TResult> query)
        {
            // Exceptions from Process surface through the returned task instead of at the call.
            return Task.Run(() => this.Process(query));
        }
        
    }

}
