/*
 * Declares the start types: none, or starting on boot.
 */
namespace JalveTix.Types.Platform.Matrix
{
    public enum StartType { None = 0, OnBoot = 1};
}
