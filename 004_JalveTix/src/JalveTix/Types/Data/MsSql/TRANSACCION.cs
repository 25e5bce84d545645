/*
 * Maps one transaction row: subject, service, campaign and segment ids, start and end times,
 * state, agent and final code, admin and queue counters, creation time, origin and original
 * transaction id, session id, notes, external id, skill, OlsonName and LocalShift.
 */
using System;
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class TRANSACCION
    {
        #region public properties

        [DataMember]
        public long idTransaccion { get; set; }
        [DataMember]
        public long idSujeto { get; set; }
        [DataMember]
        public long idServicio { get; set; }
        [DataMember]
        public long idCampanya { get; set; }
        [DataMember]
        public long idSegmento { get; set; }
        /// <summary>
        /// tInicio and tFinal are nullable, so a transaction can have no start or end time. estado,
        /// idAgente and idFinal are plain values and read 0 when unset.
        /// </summary>
        [DataMember]
        public DateTime? tInicio { get; set; }
        [DataMember]
        public DateTime? tFinal { get; set; }
        [DataMember]
        public int estado { get; set; }
        [DataMember]
        public long idAgente { get; set; }
        [DataMember]
        public int idFinal { get; set; }
        [DataMember]
        public DateTime? tProximoContacto { get; set; }
        [DataMember]
        public DateTime? tReplanificacion { get; set; }
        /// <summary>
        /// The three admin and queue counters are nullable ints, while nCU below is a plain int.
        /// </summary>
        [DataMember]
        public int? nTAdmin { get; set; }
        [DataMember]
        public int? nTAdminExcedido { get; set; }
        [DataMember]
        public int? nTQ { get; set; }
        [DataMember]
        public int nCU { get; set; }
        [DataMember]
        public DateTime? tCreacion { get; set; }
        [DataMember]
        public int nOrigenTransaccion { get; set; }
        /// <summary>
        /// idTransaccionOriginal is non-nullable, so a transaction with no original still holds a
        /// number: 0 unless assigned.
        /// </summary>
        [DataMember]
        public long idTransaccionOriginal { get; set; }
        /// <summary>
        /// Among the ids, only idSesionAgente is nullable, so a transaction can carry no session
        /// id.
        /// </summary>
        [DataMember]
        public long? idSesionAgente { get; set; }
        [DataMember]
        public string observaciones { get; set; }
        [DataMember]
        public string idExterno { get; set; }
        [DataMember]
        public string atributoSkill { get; set; }
        [DataMember]
        public int idSkill { get; set; }
        [DataMember]
        public string OlsonName { get; set; }
        [DataMember]
        public int? LocalShift { get; set; }
        #endregion
    }
}
