/*
 * Implements IPagedResult with a nullable RowNum that starts null.
 */
namespace JalveTix.Query
{
    public class PagedResultInfo
        :
        IPagedResult
    {
        public long? RowNum { get; set; }

        public PagedResultInfo()
        {
        }
    }
}
