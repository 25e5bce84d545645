namespace Evolution.Activities
{
    /// <summary>
    /// Marker of an activity event.
    /// </summary>
    public interface IActivityEvent
    {
    }
}
