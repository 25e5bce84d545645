/*
 * Wraps a boolean expression over T so that one rule can be evaluated in memory and also handed on
 * as an expression tree, and lets rules be combined with & and |.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace JalveTix.Types.Specifications
{
    public class Specification<T> : ISpecification<T>
    {
        readonly Expression<Func<T, bool>> _predicate;
        readonly Func<T, bool> _predicateCompiled;
        /// <summary>
        /// Compile runs once here and IsSatisfiedBy reuses the resulting delegate; each combined
        /// specification compiles its own new expression.
        /// </summary>
        public Specification(Expression<Func<T, bool>> predicate)
        {
            _predicate = predicate;
            _predicateCompiled = predicate.Compile();

        }

        public Expression<Func<T, bool>> Predicate { get { return _predicate; } }

        public bool IsSatisfiedBy(T entity)
        {
            return _predicateCompiled(entity);
        }

        /// <summary>
        /// The right predicate is invoked with the left lambda's parameter, so the result keeps a
        /// single parameter. For example, (x =&gt; x &gt; 1) &amp; (y =&gt; y &lt; 5) becomes x
        /// =&gt; x &gt; 1 &amp;&amp; Invoke(y =&gt; y &lt; 5, x). AndAlso skips the right side when
        /// the left side is false.
        /// </summary>
        public static Specification<T> operator &(Specification<T> leftHand, Specification<T> rightHand)
        {
            var invokedExpression = Expression.Invoke(rightHand.Predicate,
                                                    leftHand.Predicate.Parameters.Cast<Expression>());

            var andExpression = Expression.MakeBinary(ExpressionType.AndAlso, leftHand.Predicate.Body, invokedExpression);
            return new Specification<T>(Expression.Lambda<Func<T, bool>>(andExpression, leftHand.Predicate.Parameters));
        }

        /// <summary>
        /// Same construction using OrElse, which skips the right side when the left side is true.
        /// </summary>
        public static Specification<T> operator |(Specification<T> leftHand, Specification<T> rightHand)
        {
            var invokedExpression = Expression.Invoke(rightHand.Predicate,
                                                     leftHand.Predicate.Parameters.Cast<Expression>());

            var andExpression = Expression.MakeBinary(ExpressionType.OrElse, leftHand.Predicate.Body, invokedExpression);
            return new Specification<T>(Expression.Lambda<Func<T, bool>>(andExpression, leftHand.Predicate.Parameters));
        }
    }
}
