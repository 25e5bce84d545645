/*
 * Event source contract: applies one or many events, returns the uncommitted applied ones, and
 * marks them committed.
 */
using System.Collections.Generic;

namespace Minimod.EventSourcing
{
    public interface IEventSource
    {
        IEnumerable<object> GetUncommittedApplied();
        void MarkAppliedAsCommitted();
        void Apply(IEnumerable<object> eventMessages);
        void Apply(object eventMessage);
    }
}
