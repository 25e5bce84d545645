/*
 * Declares a string-keyed overrides contract and the database engine choices.
 */
using System.Collections.Generic;

namespace JalveTix.Settings
{
    public interface IOverridable<T>
    {
        Dictionary<string, T> Overrides { get; }
    }

    public enum DBEngine {
        MSSqlServer = 0,
        MongoDB = 1
    }
}
