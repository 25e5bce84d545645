namespace JalveTix.DataStream
{
    /// <summary>
    /// Marker of a data snapshot.
    /// </summary>
    public interface IDataSnapshot
    {
    }

    /// <summary>
    /// Marker base of the data stream sinks.
    /// </summary>
    public interface IDataStreamSink
    {
    }
}
