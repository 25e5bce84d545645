/*
 * Declares two concrete parameter types by closing the generic parameter bases over themselves;
 * neither adds any members.
 */
using Evolution.Platform.Core.Parameters;

namespace Evolution.Platform.Core.Parameters
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization.Json;

    public class GenericParameter : ParameterString<GenericParameter>
    {
    }

    public class ParameterInteger : ParameterInt32<ParameterInteger>
    {
    }

}
