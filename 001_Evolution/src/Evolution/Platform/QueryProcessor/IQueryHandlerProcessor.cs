/*
 * Defines how queries are run and how the objects that answer them are registered. Process takes
 * either a query object or a registered name, optionally with a context, and returns that query's
 * TResult. Register, RegisterQuery and RegisterHandler accept ready instances or factories that
 * are given the Funq Container.
 */
using System;

using Evolution.Platform.Core.IoC.Funq;
using JalveTix.Query;

namespace Evolution.Platform.QueryProcessor
{
    public interface IQueryHandlerProcessor
    {
        TResult Process<TResult>(IQuery<TResult> query);
        /// <summary>
        /// A context must be IDisposable; the contract does not say who disposes it.
        /// </summary>
        TResult Process<TContext, TResult>(TContext context, IQuery<TResult> query) where TContext : IDisposable;
        TResult Process<TResult>(string name);
        TResult Process<TContext, TResult>(TContext context, string name) where TContext : IDisposable;

        void Register<T>(T obj);

        void RegisterQuery<TResult>(IQuery<TResult> query);
        void RegisterQuery<TResult>(Func<Container, IQuery<TResult>> query_factory);
        void RegisterQuery<TResult>(string name, IQuery<TResult> query);
        void RegisterQuery<TResult>(string name, Func<Container, IQuery<TResult>> query_factory);

        /// <summary>
        /// The TQuery constraint ties each handler's result type to its query's TResult.
        /// </summary>
        void RegisterHandler<TContext, TQuery, TResult>(IQueryHandler<TContext, TQuery, TResult> query_handler)
            where TQuery : IQuery<TResult>;
        void RegisterHandler<TContext, TQuery, TResult>(Func<Container, IQueryHandler<TContext, TQuery, TResult>> query_handler_factory)
            where TQuery : IQuery<TResult>;
        void RegisterHandler<TQuery, TResult>(Func<Container, IQueryHandler<TQuery, TResult>> query_handler_factory)
            where TQuery : IQuery<TResult>;
        void RegisterHandler<TQuery, TResult>(Func<IQueryHandler<TQuery, TResult>> query_handler_factory)
            where TQuery : IQuery<TResult>;
    }
}
