/*
 * Holds a shared service name constant, "v1/hello".
 */
namespace ZALTEVAN.Core
{
	public static class ServiceNames
	{
		public static readonly  string Hello_V1 = "v1/hello";
	}
}
