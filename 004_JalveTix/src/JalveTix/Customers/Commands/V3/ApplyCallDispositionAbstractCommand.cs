/*
 * Empty abstract base with no members; derived types inherit nothing from it.
 */
namespace JalveTix.Customers.Commands.V3
{
    public abstract class ApplyCallDispositionAbstractCommand
    {
    }
}
