/*
 * Registers handler objects with a mediator through reflection, so callers can pass runtime Type
 * values instead of generic arguments. Handlers are resolved from a Funq container, and the
 * message type is read from the handler's generic interfaces or taken from a given type. The code
 * then finds a public generic Register, RegisterService or RegisterQueryHandler method on
 * Mediator, closes it over those types and invokes it with the handler. Small adapters turn a
 * mediator into a service or register a service instance or factory, and MultiInstanceHandlers
 * holds a plain list of handler objects.
 */
using ZALTEVAN.Core;

namespace Evolution.Platform.Mediator
{
    using Platform.Core.IoC.Funq;
    using JalveTix.Command;
    using JalveTix.Query;
    using ZALTEVAN.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive;
    using System.Reactive.Subjects;
    using System.Reflection;
    using ZALTEVAN.Core.Message;

    public static class MediatorExtensions
    {
        /// <summary>
        /// Picks the Register overload whose single parameter's generic interface the handler
        /// implements, then closes it over type_to_register. If no overload matches, First throws
        /// InvalidOperationException.
        /// </summary>
        public static void RegisterType<T>(this IMediatorRegistry<T> mediator, Type type_to_register, object handler) where T : IMediatorContext
        {
            var method_info =
                typeof(Mediator).GetMethods(BindingFlags.Instance | BindingFlags.Public).First(x =>
                        x.Name == "Register" && x.GetGenericArguments().Length == 1 && x.GetParameters().Length == 1 &&
                        x.GetParameters().Select(p => Accepts(p, handler)).Any(b => b)
                    );

            var generic = method_info.MakeGenericMethod(type_to_register);
            // The method comes from typeof(Mediator), so the mediator instance must be a Mediator
            // for Invoke to accept it as the target.
            generic.Invoke(mediator, new []{handler});
        }

        /// <summary>
        /// True when the handler implements the (open) generic interface the parameter takes.
        /// </summary>
        private static bool Accepts(ParameterInfo p, object handler)
        {
            // Only generic type definitions are compared, so a handler of ICommandHandler<Foo>
            // matches a parameter typed ICommandHandler<Bar>; the type arguments come later from
            // MakeGenericMethod.
            return handler.GetType().GetInterfaces().Any(i => i.IsGenericType && p.ParameterType.IsGenericType
                                                            && i.GetGenericTypeDefinition() == p.ParameterType.GetGenericTypeDefinition());
        }

        /// <summary>
        /// Same lookup as RegisterType, but for the two-type-argument RegisterService overloads.
        /// </summary>
        public static void RegisterServiceType<T>(this IMediatorRegistry<T> mediator, Type service_type, object handler) where T : IMediatorContext
        {
            var method_info =
                typeof(Mediator).GetMethods(BindingFlags.Instance | BindingFlags.Public).First(x =>
                        x.Name == "RegisterService" && x.GetGenericArguments().Length == 2 && x.GetParameters().Length == 1 &&
                        x.GetParameters().Select(p => Accepts(p, handler)).Any(b => b)
                    );
            var request_response_types = service_type.GetGenericArguments();
            // service_type must be closed with at least two type arguments: for X<Req, Res>, this
            // calls RegisterService<Req, Res>(handler).
            var generic = method_info.MakeGenericMethod(request_response_types[0], request_response_types[1]);
            generic.Invoke(mediator, new[] { handler });
        }


        /// <summary>
        /// The container must be loaded correctly so all the commands can be resolved correctly
        /// </summary>
        public static void RegisterAllCommandHandlersFor<TContext>(this Mediator<TContext> mediator, IEnumerable<Type> commands, Container autowirer_container) where TContext : IMediatorContext
        {
            foreach (var cmd_type in commands)
            {
                // For a command type Foo, this builds ICommandHandler<Foo>, which is the key
                // looked up in the container.
                var handler_type = typeof(ICommandHandler<>).MakeGenericType(cmd_type);
                var handler = autowirer_container.TryResolve(handler_type);
                mediator.RegisterType<TContext>(cmd_type, handler);
            }
        }

        public static void RegisterAllEventHandlersOf<TContext>(this Mediator<TContext> mediator, IEnumerable<Type> handlers, Container autowirer_container)
            where TContext : IMediatorContext
        {
            foreach (var cmd_type in handlers)
            {
                // Event handlers are resolved by their own handler type and registered under the
                // message type they handle.
                var handler = autowirer_container.TryResolve(cmd_type);
                // The message type comes from the handler's interfaces, not from the loop
                // variable, which here holds handler types.
                mediator.RegisterType<TContext>(MessageTypeOf(cmd_type), handler);
            }
        }

        /// <summary>
        /// The message type a handler type handles: the last type argument of its ICommandHandler&lt;&gt;,
        /// IMessageHandler&lt;&gt; or IMessageHandler&lt;,&gt; (the handler type itself may be one of these).
        /// </summary>
        private static Type MessageTypeOf(Type handler_type)
        {
            // The handler type itself is checked before its interfaces, so an interface type such
            // as IMessageHandler<A, B> passed directly works and yields B. The last type argument
            // is taken, and First throws if the type matches none of the three definitions.
            return new[] { handler_type }.Concat(handler_type.GetInterfaces()).First(i => i.IsGenericType &&
                (i.GetGenericTypeDefinition() == typeof(ICommandHandler<>) || i.GetGenericTypeDefinition() == typeof(IMessageHandler<>) || i.GetGenericTypeDefinition() == typeof(IMessageHandler<,>)))
                .GetGenericArguments().Last();
        }


        /// <summary>
        /// Returns the registry so calls can be chained.
        /// </summary>
        public static IMediatorRegistry RegisterTypeFrom<TService>(this IMediatorRegistry mr, Container c)
        {
            mr.RegisterType<IMediatorContext>(MessageTypeOf(typeof (TService)), c.TryResolve<TService>());
            return mr;
        }

        public static IMediatorRegistry RegisterTypeFrom(this IMediatorRegistry mr, Type type,  Container c)
        {
            mr.RegisterType<IMediatorContext>(MessageTypeOf(type), c.TryResolve(type));
            return mr;
        }

        public static IMediatorRegistry RegisterQueryHandlerTypeFrom(this IMediatorRegistry mr, Type type, Container c)
        {
            // Same as RegisterTypeFrom, but the query handler is keyed by the request and response
            // type arguments of type.
            mr.RegisterQueryHandlerType(type, c.TryResolve(type));
            return mr;
        }

        public static void RegisterQueryHandlerType(this IMediatorRegistry mediator, Type service_type, object handler)
        {
            var method_info =
                typeof(Mediator).GetMethods(BindingFlags.Instance | BindingFlags.Public).First(x =>
                        x.Name == "RegisterQueryHandler" && x.GetGenericArguments().Length == 2 && x.GetParameters().Length == 1 &&
                        x.GetParameters().Select(p => Accepts(p, handler)).Any(b => b)
                    );
            var request_response_types = service_type.GetGenericArguments();
            var generic = method_info.MakeGenericMethod(request_response_types[0], request_response_types[1]);
            generic.Invoke(mediator, new[] { handler });
        }

        public static void RegisterServiceTypeFrom(this IMediatorRegistry mr, Type service_type, Container c)
        {
            var handler = c.TryResolve(service_type);
            // Fails early with the type name, rather than failing inside the reflection lookup.
            if (handler == null) throw new Exception($"RegisterServiceTypeFrom could not resolve {service_type.FullName} ");
            mr.RegisterServiceType<IMediatorContext>(service_type, handler);
        }

        public static IService<T, R> ToService<T, R>(this IMediator mediator)
        {
            // Each call on the returned service sends the request through the mediator's
            // SendAsync.
            return ServiceFactory<T, R>.FromFunction(req => mediator.SendAsync<T, R>(req));
        }


        public static void RegisterService<T, R>(this IMediatorRegistry reg, IService<T, R> service_to_register) where T : ICommand<R>
        {
            reg.RegisterService<T, R>(service_to_register);
        }

        public static void RegisterServiceFactory<T, R>(this IMediatorRegistry reg, IService<T, R> service_to_register)  where T : ICommand<R>
        {
            // The factory closure returns the same instance on every call, so no new service is
            // created per request.
            reg.RegisterService<T, R>(() => service_to_register);
        }
    }

    /// <summary>
    /// A mutable list of handler objects. The constructor makes Handlers non-null and empty until
    /// handlers are added.
    /// </summary>
    public class MultiInstanceHandlers
    {
        public List<object> Handlers { get; set; }

        public MultiInstanceHandlers()
        {
            Handlers = new List<object>();
        }
        
        
    }

    /// <summary>
    /// Adds no members; TMessage only gives each message type its own closed type.
    /// </summary>
    public class MultiInstanceHandlers<TMessage> : MultiInstanceHandlers
    {
      
    }
}
