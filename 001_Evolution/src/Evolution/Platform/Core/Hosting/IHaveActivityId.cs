using System;

namespace Evolution.Platform.Core
{
    public interface IHaveActivityIdGetter
    {
        Guid GetActivityId();
    }

    public interface IHaveActivityIdSetter
    {
        void SetActivityId(Guid activityId);
    }

    /// <summary>
    /// A message that carries the activity (correlation) id of the operation it belongs to.
    /// </summary>
    public interface IHaveActivityId : IHaveActivityIdGetter, IHaveActivityIdSetter
    {
    }
}
