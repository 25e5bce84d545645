/*
 * Holds one report parameter as a name and string value.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class ReportRunParameter
    {   
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
