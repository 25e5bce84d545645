/*
 * Filter term that takes a raw Filter string through a write-only setter and exposes names,
 * operator text and flags, the parsed operator, and values.
 */
namespace Sieve.Models
{
    public interface IFilterTerm
    {
        string Filter { set; }

        string[] Names { get; }
        string Operator { get; }
        bool OperatorIsCaseInsensitive { get; }
        bool OperatorIsNegated { get; }
        FilterOperator OperatorParsed { get; }
        string[] Values { get; }
    }
}
