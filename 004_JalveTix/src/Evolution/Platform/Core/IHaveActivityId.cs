namespace Evolution.Platform.Core
{
    using System;

    /// <summary>
    /// Reads the activity id (the trace correlation activity) carried by a message.
    /// </summary>
    public interface IHaveActivityIdGetter
    {
        Guid GetActivityId();
    }

    /// <summary>
    /// Stores the activity id into a message.
    /// </summary>
    public interface IHaveActivityIdSetter
    {
        void SetActivityId(Guid activityId);
    }

    /// <summary>
    /// Both the getter and the setter of the activity id.
    /// </summary>
    public interface IHaveActivityId : IHaveActivityIdGetter, IHaveActivityIdSetter
    {
    }
}
