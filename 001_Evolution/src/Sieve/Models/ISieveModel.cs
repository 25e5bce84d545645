/*
 * Query model holding raw filter and sort strings plus an optional page and page size, with
 * methods that return them parsed into typed terms.
 */
using System.Collections.Generic;

namespace Sieve.Models
{
    public interface ISieveModel<TFilterTerm, TSortTerm>
        where TFilterTerm : IFilterTerm
        where TSortTerm : ISortTerm
    {
        string Filters { get; set; }
        string Sorts { get; set; }
        int? Page { get; set; }
        int? PageSize { get; set; }

        List<TFilterTerm> GetFiltersParsed();
        List<TSortTerm> GetSortsParsed();
    }
}
