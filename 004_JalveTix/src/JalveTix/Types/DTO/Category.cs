/*
 * Pairs a numeric category id with its name.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class Category
    {
        public long IdCategory { get; set; }
        public string CategoryName { get; set; }
    }
}
