/*
 * An empty value type, made through Make.
 */
namespace ZALTEVAN.Core
{
    public struct Nothing
    {
        public static Nothing Make()
        {
            return new Nothing();
        }
    }
}
