/*
 * Options wrapper exposing a Value of a class type that has a parameterless constructor.
 */
namespace Microsoft.Extensions.Options
{
    public interface IOptions<out TOptions> where TOptions : class, new()
    {
        TOptions Value { get; }
    }
}
