namespace Evolution.Platform.TextMessages
{
    /// <summary>
    /// Marker of a chat event.
    /// </summary>
    public interface IChatEvt
    {
    }
}
