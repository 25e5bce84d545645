/*
 * A reference to an entity, given by its string value.
 */
namespace Evolution.Platform.References
{
    using System;

    public interface IEntityReference
    {
        String Value { get; }
    }
}
