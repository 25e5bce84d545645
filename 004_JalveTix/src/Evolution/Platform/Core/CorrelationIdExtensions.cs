/*
 * Fluent helpers that copy CorrelationId from a source onto a target and return the target so
 * calls can chain; the constrained generic overload returns the caller's concrete type.
 */
namespace Evolution.Platform.Core
{
    public static class CorrelationIdExtensions
    {
        public static T CopyCorrelationIdFrom<T>( this T me, IHaveCorrelationIdGetter original_correlation_id) where T:IHaveCorrelationId
        {
            me.CorrelationId = original_correlation_id.CorrelationId;
            return me;
        }
        public static IHaveCorrelationIdSetter CopyCorrelationIdFrom(this IHaveCorrelationIdSetter me, IHaveCorrelationIdGetter original_correlation_id)
        {
            me.CorrelationId = original_correlation_id.CorrelationId;
            return me;
        }
    }
}
