namespace JalveTix.Types.Protocols.EvoAgClient.GenericRequests
{
    /// <summary>
    /// Marker of a generic response.
    /// </summary>
    public interface IGenericResponse
    {
    }
}
