/*
 * Applies a sieve model to an IQueryable source. Filtering, sorting and pagination are on by
 * default and can each be turned off, and extra objects can be passed to custom methods.
 */
using System.Linq;

using Sieve.Models;

namespace Sieve.Services
{
    public interface ISieveProcessor<TSieveModel, TFilterTerm, TSortTerm>
        where TSieveModel : class, ISieveModel<TFilterTerm, TSortTerm>
        where TFilterTerm : IFilterTerm, new()
        where TSortTerm : ISortTerm, new()
    {
        IQueryable<TEntity> Apply<TEntity>(TSieveModel model,
                IQueryable<TEntity> source,
                object[] dataForCustomMethods = null,
                bool applyFiltering = true,
                bool applySorting = true,
                bool applyPagination = true);
    }
}
