/*
 * Empty internal class with no members, so nothing in it runs.
 */
namespace JalveTix.Types.Platform.MEF
{
	internal class IWebExtensions
	{
	}
}
