namespace JalveTix.Request
{
    /// <summary>
    /// Marker of a request.
    /// </summary>
    public interface IRequest
    {
    }
}
