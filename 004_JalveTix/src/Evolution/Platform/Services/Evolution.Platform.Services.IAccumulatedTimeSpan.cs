/*
 * Queries accumulated agent session time spans, either overall or daily, with each overload
 * returning an observable of its own DTO.
 */
namespace Evolution.Platform.Services
{
    using System;
    using Evolution.Presence;
    using Evolution.Presence.Query;

    public interface IAccumulatedTimeSpan
    {
        IObservable<AgentSessionAccumulatedTimeSpanDTO> QueryTimeSpan(AgentSessionAccumulatedTimeSpanQuery req);

        IObservable<DailyAgentSessionAccumulatedTimeSpanDTO> QueryTimeSpan(DailyAgentSessionAccumulatedTimeSpanQuery req);
    }
}
