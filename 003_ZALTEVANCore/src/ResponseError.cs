/*
 * Describes one response error as code, field name and message; with EmitDefaultValue false, null
 * members are left out when serialized.
 */
using System.Runtime.Serialization;

namespace ZALTEVAN.Core
{
    [DataContract]
    public class ResponseError
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1)]
        public string ErrorCode { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 2)]
        public string FieldName { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 3)]
        public string Message { get; set; }
    }
}
