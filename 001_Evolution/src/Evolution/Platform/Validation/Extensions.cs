/*
 * Small internal sequence helpers used by the validation code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Evolution.Platform.References;

namespace Evolution.Platform.Validation {
    internal static class Extensions {
        internal static bool AnyNull<T>( this IEnumerable<T> enumerable ) {
            // For non-nullable value-type elements this is never true.
            return enumerable.Any( n => n == null );
        }

        internal static int Count( this System.Collections.IEnumerable enumerable ) {
            // Enumerates the whole sequence to count it.
            return Enumerable.Count( enumerable.Cast<object>() );
        }
    }
}
