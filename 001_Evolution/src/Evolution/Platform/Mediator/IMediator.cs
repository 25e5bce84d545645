using System.Collections.Generic;
using System.Threading.Tasks;
using JalveTix.Command;
using JalveTix.Query;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Message;

namespace Evolution.Platform.Mediator
{
    /// <summary>
    /// What a handler sees of one mediated call: the mediator itself and a bag of named values.
    /// </summary>
    public interface IMediatorContext
    {
        IMediator Mediator { get; }

        Dictionary<string, object> Data { get; set; }
    }

    /// <summary>
    /// Sends commands to their one handler, queries and services to their one invoker, and
    /// notifications to every registered handler.
    /// </summary>
    public interface IMediator<TContext> where TContext : IMediatorContext
    {
        void Send(ICommand message);

        void Send<TCommand>(TCommand message) where TCommand : ICommand;

        void Send(TContext context, ICommand message);

        void Send<TCommand>(TContext context, TCommand message) where TCommand : ICommand;

        Task<R> SendAsync<R>(IQuery<R> message);

        Task<R> SendAsync<R>(ICommand<R> message);

        Task<R> SendAsync<T, R>(T message);

        void NotifyAll(object message);

        void NotifyAll(TContext context, object message);
    }

    /// <summary>
    /// Registers the handlers, services and notifiers a mediator routes to.
    /// </summary>
    public interface IMediatorRegistry<TContext> where TContext : IMediatorContext
    {
        void Register<TCommand>(ICommandHandler<TCommand> handler) where TCommand : ICommand;

        void Register<TCommand>(ICommandHandler<TContext, TCommand> handler) where TCommand : ICommand;

        void RegisterService<TCommand, TResult>(IService<TCommand, TResult> service);

        void RegisterService<TCommand, TResult>(System.Func<IService<TCommand, TResult>> service_factory);

        void RegisterQueryHandler<TQuery, TResponse>(IQueryHandler<TQuery, TResponse> query_handler) where TQuery : IQuery<TResponse>;

        void Register<TMessage>(IMessageHandler<TMessage> notifier) where TMessage : IMessage;

        void Register<TMessage>(IMessageHandler<TContext, TMessage> notifier) where TMessage : IMessage;
    }

    public interface IMediator : IMediator<IMediatorContext>
    {
    }

    public interface IMediatorRegistry : IMediatorRegistry<IMediatorContext>
    {
    }
}
