/*
 * Maps one OPORTPART row: its own id, a participant id and a type, plus an optional campaign,
 * IDGRUPACD and supervisor id and three optional timestamps.
 */
using System;
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class OPORTPART
    {
        [DataMember]
        public long IDOPORTPART { get; set; }
        /// <summary>
        /// Only IDOPORTPART, IDPARTICIPANTE and IDTIPOOPORTPART are non-nullable. Every other
        /// member may be null.
        /// </summary>
        [DataMember]
        public long? IDCAMPANYA { get; set; }
        [DataMember]
        public long IDPARTICIPANTE { get; set; }
        [DataMember]
        public long? IDGRUPACD { get; set; }
        [DataMember]
        public long? IDSUPERVISORASIGNADOR { get; set; }
        [DataMember]
        public DateTime? TALTA { get; set; }
        [DataMember]
        public DateTime? TINICIAL { get; set; }
        [DataMember]
        public DateTime? TFINAL { get; set; }
        [DataMember]
        public int IDTIPOOPORTPART { get; set; }
    }
}
