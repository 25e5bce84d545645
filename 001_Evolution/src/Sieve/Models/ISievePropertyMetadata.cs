/*
 * Property metadata: name, full name, and filter and sort permissions.
 */
using System.Linq.Expressions;

namespace Sieve.Models
{
    public interface ISievePropertyMetadata
    {
        string Name { get; set; }
        string FullName { get; }
        bool CanFilter { get; set; }
        bool CanSort { get; set; }
    }
}
