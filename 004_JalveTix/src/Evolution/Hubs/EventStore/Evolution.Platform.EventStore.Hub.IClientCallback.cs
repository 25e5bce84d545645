/*
 * Callback that receives playback event batches, either as accepted or as published.
 */
namespace Evolution.Hubs.EventStore
{
    public interface IEventStoreHubClientCallback
    {
        void Accept(PlaybackEventBatch playback);
        void Publish(PlaybackEventBatch playback);
    }
}
