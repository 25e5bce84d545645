using System;

namespace Evolution.Platform.Core.IoC.Funq
{
    /// <summary>
    /// Thrown by Resolve/ResolveNamed when no registration matches the requested type, name and argument.
    /// </summary>
    public class ResolutionException : Exception
    {
        public ResolutionException(Type serviceType, string name = null)
            : base(name == null
                ? string.Format("Required dependency of type {0} could not be resolved.", serviceType.FullName)
                : string.Format("Required dependency of type {0} named '{1}' could not be resolved.", serviceType.FullName, name))
        {
        }

        public ResolutionException(string message) : base(message)
        {
        }
    }
}
