/*
 * Validates entity references within the Validation chain. An exception is added for a null
 * reference, for a long-typed reference whose string Value does not parse as a long, or for a
 * string-typed reference whose Value is null or empty. The Validation is created on the first
 * failure.
 */
using System;
using System.Linq.Expressions;
using Evolution.Platform.Validation;
using Evolution.Platform.References;

namespace Evolution.Platform.Validation
{
    public static class ReferenceValidationRulesExtensions
    {
        public static Validation EntityReferenceIsValid(
            this Validation validation,
            IEntityReference<long> theReference,
            string paramName)
        {
            if (theReference == null)
                return (validation ?? new Validation()).AddException( new ArgumentNullException( paramName ));

            long numVal;
            // The value is read as a string through the non-generic interface and then parsed:
            // "42" passes, while "abc" or "" fail.
            bool isLong = long.TryParse(((IEntityReference)theReference).Value, out numVal);
            if (!isLong) return (validation ?? new Validation()).AddException( new ArgumentNullException( $"{((IEntityReference)theReference).Value}:{paramName} is not a valid reference(long) " ));
            // A passing check returns the incoming validation, which may still be null.
            return validation;
        }

        public static Validation EntityReferenceIsValid(
            this Validation validation,
            IEntityReference<string> theReference,
            string paramName)
        {
            if (theReference == null)
                return (validation ?? new Validation()).AddException(new ArgumentNullException( paramName ));

            if (string.IsNullOrEmpty(((IEntityReference)theReference).Value)) return (validation ?? new Validation()).AddException( 
                new ArgumentNullException( $"{paramName} is an empty or null reference(string) " ));
            return validation;
        }

    }
}
