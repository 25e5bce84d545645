/*
 * Declares a specification as an expression predicate plus an in-memory check.
 */
using System;
using System.Linq.Expressions;

namespace JalveTix.Types.Specifications
{
    public interface ISpecification<T>
    {
        Expression<Func<T, bool>> Predicate { get; }
        bool IsSatisfiedBy(T o);
    }
}
