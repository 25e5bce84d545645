/*
 * Truncate cuts a string to at most maxLength characters, e.g. "abcdef" with 3 gives "abc"; null
 * and empty strings pass through unchanged.
 */
using ZALTEVAN.Core;
using JalveTix.Types;



namespace Evolution.Platform.Core.Extensions
{
    public static class StringExtensions
    {


        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }
    }
}
