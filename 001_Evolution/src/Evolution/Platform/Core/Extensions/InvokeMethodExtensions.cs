using Evolution.Platform.Mediator;

namespace Evolution.Platform.Core.Extensions
{
    public static class InvokeMethodExtensions
    {
        /// <summary>
        /// Calls the target's public method of that name whose first parameter type is exactly the
        /// argument's runtime type (the mediator's own lookup, which this hands on to).
        /// </summary>
        public static object InvokeMethod(this object invocationTarget, string methodName, object parameter)
        {
            return Mediator<IMediatorContext>.InvokeMethod(invocationTarget, methodName, parameter);
        }
    }
}
