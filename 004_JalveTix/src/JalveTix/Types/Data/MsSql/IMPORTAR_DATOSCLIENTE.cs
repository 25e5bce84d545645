/*
 * Holds one key/value pair of extra customer data to import, linked to a customer by idOriginal
 * and idCampanya, and Clone gives a shallow copy.
 */
using System.Runtime.Serialization;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class IMPORTAR_DATOSCLIENTE
    {
        [DataMember]
        public string idOriginal { get; set; }

        [DataMember]
        public long idCampanya { get; set; }

        [DataMember]
        public string clave { get; set; }

        [DataMember]
        public string valor { get; set; }

        [DataMember]
        public string jobId { get; set; }

        public IMPORTAR_DATOSCLIENTE() { }

        /// <summary>
        /// MemberwiseClone copies each field; every member is a string or a long, so the copy
        /// shares no mutable state.
        /// </summary>
        public IMPORTAR_DATOSCLIENTE Clone() { return this.MemberwiseClone() as IMPORTAR_DATOSCLIENTE; }
    }
}
