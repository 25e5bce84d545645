/*
 * Lets an object supply its own JSON text for RestClient request bodies.
 */
using ZALTEVAN.Core.Logging;
using Newtonsoft.Json;

namespace ZALTEVAN.Core.Http
{
    public interface ISerializableToJSON
    {
        string Serialize();
    }

}
