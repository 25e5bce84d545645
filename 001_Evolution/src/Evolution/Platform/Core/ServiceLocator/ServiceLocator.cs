/*
 * Exposes one process-wide Funq container through static methods, so code can resolve services by
 * type, by name or with a constructor argument. Get uses Resolve, and TryGet uses the TryResolve
 * variants.
 */
using Evolution.Platform.Core.IoC.Funq;

namespace Evolution.Platform.Core.ServiceLocator
{
    public static class ServiceLocator
    {

        public static void Register(Container container)
        {
            _container = container;
        }

        public static T Get<T>()
        {
            return _container.Resolve<T>();
        }
        public static T Get<T>(string name)
        {
            return _container.ResolveNamed<T>(name);
        }

        public static T Get<T, TArg>(TArg parm)
        {
            return _container.Resolve<T, TArg>(parm);
        }

        public static T TryGet<T>()
        {
            return _container.TryResolve<T>();
        }
        public static T TryGet<T>(string name)
        {
            return _container.TryResolveNamed<T>(name);
        }

        /// <summary>
        /// Starts as a new Container. Register replaces it, and later calls resolve against
        /// whichever container was registered last.
        /// </summary>
        static Container _container = new Container();

    }
}
