/*
 * An optional start row for paged queries and an optional row number on results.
 */
namespace JalveTix.Query
{
    public interface IPagedQuery
    {
        long? StartRow { get; }
    }

    public interface IPagedResult
    {
        long? RowNum { get; }
    }
}
