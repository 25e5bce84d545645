
/*
 * Validation rule contract that reports through IsValid whether the rule holds.
 */
namespace Evolution.Platform.Validation.Rules
{
    public interface IRule
    {
        bool IsValid();
    }
}
