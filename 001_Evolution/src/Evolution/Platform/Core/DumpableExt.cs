/*
 * Serializes whatever GetDump returns to JSON with default Newtonsoft settings.
 */
using Newtonsoft.Json;

namespace Evolution.Platform.Core
{
    public static class DumpableExt
    {
        public static string DumpToString<T>(this T me)
            where T : IAmDumpable
        {
            return JsonConvert.SerializeObject(me.GetDump());
        }
    }
}
