/*
 * Small LINQ helpers for side effects and formatting. Do attaches an action lazily through Select,
 * Run drains a sequence to force those actions, and ForEach chains the two so the action runs once
 * per element straight away. ToDelimitedString joins items with a separator, and OrEmpty swaps
 * null for an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evolution.Platform.Core.Extensions
{
    [System.Diagnostics.DebuggerStepThrough]
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> Do<T>(this IEnumerable<T> source, Action<T> action)
        {
            // The null checks run when Do is called, not when the result is enumerated, because Do
            // is not an iterator method; only the action calls are deferred.
            if (source == null)
                throw new ArgumentNullException("source");
            if (action == null)
                throw new ArgumentNullException("action");
            return source.Select<T, T>(item =>
            {
                action(item);
                return item;
            });
        }

        public static IEnumerable<TSource> Run<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            using (IEnumerator<TSource> enumerator = source.GetEnumerator())
            {
                do
                    ;
                while (enumerator.MoveNext());
            }
            // Returns the original source, so enumerating it again runs any deferred actions
            // again.
            return source;
        }

        public static void ForEach<TSource>(this IEnumerable<TSource> source, Action<TSource> action)
        {
            if (action == null)
                throw new ArgumentNullException("action");
            source.Do<TSource>(action).Run<TSource>();
        }


        public static string ToDelimitedString<T>(this IEnumerable<T> source, string separator)
        {
            return string.Join<T>(separator, source.ToArray<T>());
        }

        public static IEnumerable<T> OrEmpty<T>(this IEnumerable<T> items)
        {
            return items ?? Enumerable.Empty<T>();
        }
    }
}
