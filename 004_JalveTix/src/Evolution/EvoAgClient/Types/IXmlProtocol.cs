namespace Evolution.EvoAgClient.Types
{
    /// <summary>
    /// Marker of an event of the agent-desktop XML protocol.
    /// </summary>
    public interface IXmlProtocolEvent
    {
    }

    /// <summary>
    /// Marker of a request of the agent-desktop XML protocol.
    /// </summary>
    public interface IXmlProtocolRequest
    {
    }

    /// <summary>
    /// Marker of a response of the agent-desktop XML protocol.
    /// </summary>
    public interface IXmlProtocolResponse
    {
    }
}
