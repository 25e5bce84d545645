/*
 * AsLong converts a reference's string Value with long.Parse, which throws on non-numeric or
 * out-of-range text.
 */
namespace Evolution.Platform.References
{
    public static class EntityReferenceExtensions
    {
        public static long AsLong(this IEntityReference<long> reference)
        {
            return long.Parse(reference.Value);
        }        
    }
}
