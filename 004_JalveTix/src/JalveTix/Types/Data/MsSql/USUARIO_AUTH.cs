/*
 * Holds a subset of USUARIO members with the same names and types: id, type, login, state,
 * employee id, password bytes, password set date, validity period in days, force-change flag and
 * unlock time. It has no name, contact, email or credentials fields.
 */
using System;
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class USUARIO_AUTH
    {
        [DataMember]
        public long IDUSUARIO { get; set; }

        [DataMember]
        public int? IDTIPO { get; set; }

        [DataMember]
        public string LOGIN { get; set; }

        [DataMember]
        public int? nEstado { get; set; }

        [DataMember]
        public long? idEmpleado { get; set; }

        [DataMember]
        public byte[] Password { get; set; }

        [DataMember]
        public DateTime tPasswordSetDate { get; set; }

        /// <summary>
        /// En días
        /// </summary>
        [DataMember]
        public int nPasswordValidPeriod { get; set; }

        [DataMember]
        public int bPasswordForceChange { get; set; }

        [DataMember]
        public DateTime? tUnlock { get; set; }
    }
}
