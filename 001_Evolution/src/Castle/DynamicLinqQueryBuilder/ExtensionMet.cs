/*
 * Extension helpers on FilterRule that supply fallback field name and id, build a numbered
 * parameter name, and test whether the rule's Condition is OR, ignoring case.
 */
using System;

namespace Castle.DynamicLinqQueryBuilder
{
   public static class ExtensionMet
    {
        public static String GetFieldName(this FilterRule rule)
        {
            return !string.IsNullOrEmpty(rule.Field) ? rule.Field : "noname";
        }

        public static string GetFieldId(this FilterRule rule)
        {
            return !string.IsNullOrEmpty(rule.Id) ? rule.Id : "";
        }

        /// <summary>
        /// Appends the number with no separator, e.g. Field "Price" and 7 give "Price7"; an empty
        /// Field gives "noname7".
        /// </summary>
        public static String GetUniqueFieldName(this FilterRule rule, int unique_version)
        {
            return $"{rule.GetFieldName()}{unique_version}";
        }

        public static Boolean IsOrInclusive(this FilterRule rule)
        {
            return string.Equals(rule.Condition, "or", StringComparison.OrdinalIgnoreCase);
        }

    }
}
