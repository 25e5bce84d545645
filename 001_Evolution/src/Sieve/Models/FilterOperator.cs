/*
 * Enumerates the comparison operators a filter term may use.
 */
namespace Sieve.Models
{
    public enum FilterOperator
    {
        Equals,
        NotEquals,
        GreaterThan,
        LessThan,
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        Contains,
        StartsWith
    };
}
