/*
 * Maps a source object onto a destination and returns the destination type.
 */
namespace live.asp.net.Services
{
    public interface IObjectMapper
    {
        TDest Map<TSource, TDest>(TSource source, TDest dest);
    }
}
