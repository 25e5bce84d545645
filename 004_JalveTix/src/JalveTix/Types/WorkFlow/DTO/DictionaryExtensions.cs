/*
 * Looks up dictionary values by key while ignoring case, and parses them to Int64 with a fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;

namespace JalveTix.Types.WorkFlow.DTO
{
    public static class DictionaryExtensions
    {
        public static string GetParametersStringCaseInsensitive(this Dictionary<string, string> dic, string parameterName)
        {
            if (dic == null)
                return null;

            // Scans entries in order and takes the first whose lowercased key matches. With no
            // match the default pair yields a null Value.
            return dic.FirstOrDefault((kv => kv.Key.ToLower() == parameterName.ToLower())).Value;
        }

        public static Int64 GetParameterstoIntCaseInsensitive(this Dictionary<string, string> dic, string parameterName, Int64 defaultValue = 0)
        {
            if (dic == null)
                return defaultValue;

            Int64 retValue;
            // A null dictionary, a missing key or non-numeric text all return defaultValue.
            if (!Int64.TryParse(dic.GetParametersStringCaseInsensitive(parameterName), out retValue))
                return defaultValue;

            return retValue;
        }
    }
}
