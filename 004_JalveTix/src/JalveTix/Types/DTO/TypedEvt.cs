/*
 * Pairs a type string with string content.
 */
using System;

namespace JalveTix.Types.DTO
{
    public class TypedEvt
    {
        public string Type { get; set; }
        public string Content { get; set; }
    }
}
