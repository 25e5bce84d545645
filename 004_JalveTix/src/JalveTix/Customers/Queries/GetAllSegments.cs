/*
 * Parameterless query whose result is a list of segment DTOs.
 */
using System.Collections.Generic;

using JalveTix.Query;

namespace JalveTix.Customers.Queries
{
    public class GetAllSegments : IQuery<List<SegmentDTO>>
    {
    }
}
