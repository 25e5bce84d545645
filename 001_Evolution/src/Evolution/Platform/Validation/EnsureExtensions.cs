/*
 * Checks a value against predicate expressions and either collects the failures into a Validation,
 * which is created on the first failure, or returns a plain bool. Each expression is compiled on
 * every call before it runs against the source.
 */
using System;
using System.Linq.Expressions;

namespace Evolution.Platform.Validation
{
    public static class EnsureExtensions
    {
        public static Validation IsExpressionTrue<TSource>(this Validation validation, TSource source, Expression<Func<TSource, bool>> action)
        {
            var func = action.Compile();
            bool result = func(source);
            // A passing check returns its input unchanged, so a chain that started from null stays
            // null until something fails.
            if (result) return validation;

            var ex = new ArgumentOutOfRangeException(typeof(TSource).Name , "Validation failed expression check");
            // Example: two failing checks that start from null produce one Validation holding two
            // ArgumentOutOfRangeExceptions.
            return (validation ?? new Validation()).AddException(ex);
        }

        public static Validation IsExpressionTrue<TSource>(this Validation validation, TSource source, params Expression<Func<TSource, bool>>[] actions)
        {
            var theValidation = validation;
            foreach(var action in actions)
            {
                // Each result feeds the next call, so every expression runs and all failures
                // accumulate.
                theValidation = IsExpressionTrue<TSource>(theValidation, source, action);
            }
            return theValidation;
        }

        public static Validation Satisfies<TSource>(this Validation validation, TSource source, params Expression<Func<TSource, bool>>[] actions)
        {
            return IsExpressionTrue(validation, source, actions);
        }

        public static bool Ensure<TSource>(this TSource source, Expression<Func<TSource, bool>> action)
        {
            var func = action.Compile();
            bool result = func(source);
            return result ? true : false;
        }

        public static bool Ensure<TSource>(this TSource source, params Expression<Func<TSource, bool>>[] actions)
        {
            foreach (var action in actions)
            {
                var b = Ensure(source, action);
                // Stops at the first false, so later expressions are never compiled or run.
                if (!b) return false;
            }
            return true;
        }
    }
}
