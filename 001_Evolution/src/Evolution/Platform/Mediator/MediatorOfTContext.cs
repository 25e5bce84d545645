using Evolution.Platform.Core.Extensions;
using Evolution.Platform.Core.IoC.Funq;
using ZALTEVAN;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Message;
using JalveTix.Command;
using JalveTix.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Evolution.Platform.Mediator
{
    /// <summary>
    /// Routes each message to handlers kept in two catalogs: the single catalog holds exactly one
    /// delegate per message type for commands, queries and services, and the broadcast catalog
    /// holds the notification handlers.
    /// </summary>
    public class Mediator<TContext> : IMediator<TContext>, IMediatorRegistry<TContext>
        where TContext : IMediatorContext
    {

        private Container _single_invoker_catalog;
        private Container _broadcast_invoker_catalog;

        public Mediator()
        {
            _single_invoker_catalog   = new Container();
            _broadcast_invoker_catalog = new Container();
        }

        public Mediator(Container invokers, Container broadcast)
        {
            // Child containers keep registrations made here out of the supplied containers, while
            // lookups can still reach what the parents already hold.
            _single_invoker_catalog    = invokers.CreateChildContainer();
            _broadcast_invoker_catalog = broadcast.CreateChildContainer();
        }
        /// <summary>
        /// Sends the specified command.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <exception cref="System.ArgumentNullException">message</exception>
        public void Send(ICommand message)
        {
            if (message == null) throw new ArgumentNullException("message");

            // The key is built from the runtime type, so a handler registered for a base class or
            // interface of the message is not found.
            dynamic handler = _single_invoker_catalog.TryResolve(
                typeof(Action<>).MakeGenericType(message.GetType()));

            if (handler == null) throw new InvalidOperationException(string.Format("no handler found for {0}", message.ToString()));

            // Dynamic dispatch binds Invoke at run time against the resolved delegate's parameter
            // type.
            handler.Invoke((dynamic)message);
        }

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <typeparam name="TCommand">The type of the command.</typeparam>
        /// <param name="message">The message.</param>
        public void Send<TCommand>(TCommand message)
      where TCommand : ICommand
        {
            if (message == null) throw new ArgumentNullException("message");

            // This overload keys on the static type TCommand, not the runtime type, so a derived
            // message sent as its base type reaches the base type's handler.
            dynamic handler = _single_invoker_catalog.TryResolve<Action<TCommand>>();

            if (handler == null) throw new InvalidOperationException(string.Format("no handler found for {0}", message.ToString()));

            handler.Invoke(message);
        }

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="message">The message.</param>
        public void Send(TContext context, ICommand message)
        {
            if (message == null) throw new ArgumentNullException("message");

            // The lookup key is Action<TContext, T> built from the message's runtime type,
            // so it only finds a delegate registered under exactly that closed type.
            dynamic handler = _single_invoker_catalog
                        .TryResolve(
                            typeof(Action<,>)
                            .MakeGenericType(typeof(TContext), message.GetType()));

            if (handler == null) throw new InvalidOperationException(string.Format("no handler found for {0}", message.ToString()));

            handler.Invoke(context,(dynamic)message);
        }

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <typeparam name="TCommand">The type of the command.</typeparam>
        /// <param name="context">The context.</param>
        /// <param name="message">The message.</param>
        public void Send<TCommand>(TContext context, TCommand message)
        where TCommand : ICommand
        {
            if (message == null) throw new ArgumentNullException("message");

            // Unlike the other Send overloads, this one returns quietly when no handler is
            // registered, so sending with a context to an unhandled command is not an error here.
            dynamic handler = _single_invoker_catalog
                        .TryResolve(
                            typeof(Action<,>)
                            .MakeGenericType(typeof(TContext),message.GetType()));

            if (handler == null) return;

            handler.Invoke(context,message);
        }

        /// <summary>
        /// Sends the query.
        /// </summary>
        /// <param name="message">The message.</param>
        public Task<R> SendAsync<R>(IQuery<R> message)
        {
           // Forwards with T fixed to the interface; the handler lookup still uses the message's
           // runtime type.
           return SendAsync<IQuery<R>, R>(message);
        }

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="message">The message.</param>
        public Task<R> SendAsync<R>(ICommand<R> message)
        {
           return SendAsync<ICommand<R>, R>(message);
        }

        /// <summary>
        /// Sends the query.
        /// </summary>
        /// <param name="message">The message.</param>
        public Task<R> SendAsync<T,R>(T message)
        {
            if (message == null) throw new ArgumentNullException("message");

            // Builds Func<runtime message type, Task<R>>, which matches what RegisterQueryHandler
            // and RegisterService store when TQuery or TCommand is the message's concrete type.
            var task   = typeof(Task<>).MakeGenericType(typeof(R));
            var func   = typeof(Func<,>).MakeGenericType(message.GetType(), task);
            var handle = _single_invoker_catalog.TryResolve(func);

            if (handle == null) throw new NotImplementedException(
                string.Format("Mediator SendAsync failed because messageInvoker has not been registered for: {0}",
                func.FullName));

            // Invoke is found by reflection on the delegate, so T only has to be known at run
            // time.
            var result = handle.InvokeMethod("Invoke", message);

            return (Task<R>)result;
        }

        /// <summary>
        /// Notifies all.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <exception cref="System.ArgumentNullException">message</exception>
        public void NotifyAll(object message)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            // A notification with no handler registered is ignored rather than treated as an
            // error.
            foreach (NotificationHandlerWrapper handler in GetOrCreate(message.GetType()).Handlers.ToList())
                handler.Handle(null, (IMessage)message);
        }

        /// <summary>
        /// Notifies all.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="message">The message.</param>
        /// <exception cref="System.ArgumentNullException">message</exception>
        public void NotifyAll(TContext context, object message)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            foreach (NotificationHandlerWrapper handler in GetOrCreate(message.GetType()).Handlers.ToList())
                handler.Handle(context, (IMessage)message);
        }

        /// <summary>
        /// Registers the command handler.
        /// </summary>
        /// <typeparam name="TCommand">The type of the command.</typeparam>
        /// <param name="handler">The handler.</param>
        public void Register<TCommand>(ICommandHandler<TCommand> handler)
          where TCommand : ICommand
        {
            // Adapts the handler to Action<TCommand> so Send can call it without knowing the
            // handler interface.
            Action<TCommand> action = (p) => handler.Handle(p);

            _single_invoker_catalog
                .Register<Action<TCommand>>(action);
        }

        /// <summary>
        /// Registers the service.
        /// </summary>
        /// <typeparam name="TCommand">The type of the command.</typeparam>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="service">The service.</param>
        public void RegisterService<TCommand, TResult>(IService<TCommand, TResult> service)
        {
            // Wraps the instance in a factory that always returns the same object, so every
            // resolution shares it.
            RegisterService<TCommand, TResult>(() => { return service; });
        }

        /// <summary>
        /// Registers the query handler.
        /// </summary>
        /// <typeparam name="TQuery">The type of the query.</typeparam>
        /// <typeparam name="TResponse">The type of the response.</typeparam>
        /// <param name="query_handler">The handler.</param>
        public void RegisterQueryHandler<TQuery, TResponse>(IQueryHandler<TQuery, TResponse> query_handler)
            where TQuery : IQuery<TResponse>
        {
            // The handler runs synchronously inside the returned delegate and its result is
            // wrapped in a completed task. An exception from Handle is thrown from the call itself
            // instead of being stored in the task.
            _single_invoker_catalog
                .Register<Func<TQuery, Task<TResponse>>>(
                    (c) =>
                    {
                        Func<TQuery, Task<TResponse>> f = 
                            (TQuery req) =>
                            ZALTEVAN.Core.Tasks.FromResult(query_handler.Handle(req));

                        return f;
                    });
        }

        /// <summary>
        /// Registers the service.
        /// </summary>
        /// <typeparam name="TCommand">The type of the command.</typeparam>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="service_factory">The service factory.</param>
        public void RegisterService<TCommand, TResult>(Func<IService<TCommand, TResult>> service_factory)
        {
            _single_invoker_catalog
                .Register<Func<TCommand, Task<TResult>>>(
                    (c) =>
                    {
                        // service_factory runs each time the container executes this registration,
                        // and every call of the returned delegate uses that one service instance.
                        var service = service_factory();
                        Func<TCommand, Task<TResult>> f = (p) => service.Apply(p);
                        return f;
                    });
        }

        /// <summary>
        /// Registers the command handler.
        /// </summary>
        /// <typeparam name="TCommand">The type of the command.</typeparam>
        /// <param name="handler">The handler.</param>
        public void Register<TCommand>(ICommandHandler<TContext, TCommand> handler)
           where TCommand : ICommand
        {

            // Registered under Action<TContext, TCommand>.
            Action<TContext, TCommand> action = (ctx,p) => handler.Handle(ctx,p);

            _single_invoker_catalog
                .Register(action);
        }
        protected MultiInstanceHandlers<TMessage> GetOrCreate<TMessage>()
        {
            // The lock makes the check and the registration one step, so concurrent registrations
            // for one message type share a single holder. Adding to Handlers afterwards happens
            // outside the lock.
            lock(_broadcast_invoker_catalog)
            {
                var result = _broadcast_invoker_catalog.TryResolve<MultiInstanceHandlers<TMessage>>();

                if (result == null)
                {
                    result = new MultiInstanceHandlers<TMessage>();
                    _broadcast_invoker_catalog.Register<MultiInstanceHandlers<TMessage>>(result);
                }

                return result;
            }
        }
        /// <summary>
        /// Closes the generic GetOrCreate over a type known only at run time, through reflection.
        /// </summary>
        private MultiInstanceHandlers GetOrCreate(Type message_type)
        {
            return (MultiInstanceHandlers)InvokeGenericMethod(this, "GetOrCreate", message_type);
        }

        /// <summary>
        /// Registers the notifier.
        /// </summary>
        /// <typeparam name="TMessage">The type of the message.</typeparam>
        /// <param name="notifier">The notifier.</param>
        public void Register<TMessage>(IMessageHandler<TMessage> notifier)
         where TMessage : IMessage
        {
            // Every handler is appended, so registering the same handler twice makes it appear
            // twice.
            var holder  = GetOrCreate<TMessage>();
            NotificationHandlerWrapper wrapper = new NotificationHandlerWrapper<TMessage>(notifier);

            holder.Handlers.Add(wrapper);
        }

        /// <summary>
        /// Registers the notifier.
        /// </summary>
        /// <typeparam name="TMessage">The type of the message.</typeparam>
        /// <param name="notifier">The notifier.</param>
        public void Register<TMessage>(IMessageHandler<TContext, TMessage> notifier)
         where TMessage : IMessage
        {
            var holder  = GetOrCreate<TMessage>();
            // Context-aware handlers share the same per-message holder as context-free ones and
            // are told apart only by their wrapper type.
            NotificationHandlerWrapper wrapper = new NotificationHandlerWrapper<TContext, TMessage>(notifier);

            holder.Handlers.Add(wrapper);
        }

        private IEnumerable<NotificationHandlerWrapper> GetNotificationHandlers(IMessage notification)
        {
            return GetNotificationHandlers<NotificationHandlerWrapper>(notification, typeof(IMessageHandler<>), typeof(NotificationHandlerWrapper<>));
        }

        private IEnumerable<TWrapper> GetNotificationHandlers<TWrapper>(object notification, Type handlerType, Type wrapperType)
        {
            var notificationType       = notification.GetType();
            var genericHandlerType     = handlerType.MakeGenericType(notificationType);
            var genericWrapperType     = wrapperType.MakeGenericType(notificationType);

            // ToList creates the wrappers once here, so later enumeration does not create new
            // wrapper instances.
            return GetNotificationHandlers(notification, genericHandlerType)
                    .Select(handler => Activator.CreateInstance(genericWrapperType, handler))
                    .Cast<TWrapper>()
                    .ToList();
        }

        private IEnumerable<object> GetNotificationHandlers(object notification, Type handlerType)
        {
            // Any failure while looking up the holder is rethrown as an InvalidOperationException
            // naming the notification's type, with the original kept as the inner exception.
            try
            {
                var multi_etf = GetOrCreate(notification.GetType());
                return multi_etf.Handlers;
            }
            catch (Exception exc)
            {
                throw BuildException(notification, exc);
            }
        }

        private static InvalidOperationException BuildException(object message, Exception inner)
        {
            return new InvalidOperationException("Handler was not found for request of type " + message.GetType() + ".\r\nContainer or service locator not configured properly or handlers not registered with your container.", inner);
        }

        /// <summary>
        /// Looks up the generic instance method by name, public or not, and closes it over one type
        /// argument; parameters are passed unchanged.
        /// </summary>
        internal static object InvokeGenericMethod(object invocationTarget, string methodName, Type genericParameterType, params object[] parameters)
        {
            var type        = invocationTarget.GetType();
            var method      = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(m => m.Name == methodName && m.IsGenericMethodDefinition);
            var genericMeth = method.MakeGenericMethod(genericParameterType);
            return genericMeth.Invoke(invocationTarget, parameters);
        }

        internal static object InvokeMethod(object invocationTarget, string methodName, object parameter)
        {
            var type   = invocationTarget.GetType();
            // A method matches only when its first parameter type equals the argument's runtime
            // type exactly. A derived or interface type does not match, and a same-named method
            // with no parameters makes First throw.
            var method = type.GetMethods()
                         .Where(m => m.Name == methodName)
                         .FirstOrDefault(m => m.GetParameters().First().ParameterType == parameter.GetType());
            if (method == null)
            {
                throw new ArgumentException(
                    string.Format("Unable to find method {0} with parameter type {1}",
                    methodName, parameter.GetType().Name));
            }
            return method.Invoke(invocationTarget, new object[] { parameter });
        }
    }
}
