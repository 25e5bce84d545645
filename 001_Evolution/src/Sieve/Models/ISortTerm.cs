/*
 * Sort term that takes a raw Sort string and exposes the name and direction.
 */
namespace Sieve.Models
{
    public interface ISortTerm
    {
        string Sort { set; }
        bool Descending { get; }
        string Name { get; }
    }
}
