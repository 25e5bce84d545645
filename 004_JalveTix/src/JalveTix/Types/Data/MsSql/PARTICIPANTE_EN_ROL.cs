/*
 * Pairs a participant id with a role name string, one data-contract row per pairing.
 */
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class PARTICIPANTE_EN_ROL
    {
        [DataMember]
        public long IDPARTICIPANTE { get; set; }
        [DataMember]
        public string ROL { get; set; }
    }
}
