namespace JalveTix.Query
{
    /// <summary>
    /// Marker of a query answered with a TResult.
    /// </summary>
    public interface IQuery<TResult>
    {
    }
}
