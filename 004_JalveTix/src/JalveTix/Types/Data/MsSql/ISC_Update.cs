/*
 * Holds the ISC members other than IDSUJETO, IDCAMPANYA and RowNum, with every one nullable except
 * nNumFinalesConsecutivos, so an instance can carry values for only some columns. It holds no
 * subject or campaign id, so the row it applies to must be named outside the object.
 */
using System;
using System.Runtime.Serialization;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class ISC_Update
    {
        /// <summary>
        /// Names match ISC, but nullability differs for some members. For example, Prioridad is int
        /// here and plain int in ISC, so copying a null into ISC needs a fallback such as
        /// GetValueOrDefault.
        /// </summary>
        [DataMember]
        public int? nEstado { get; set; }

        [DataMember]
        public int? nLista { get; set; }

        [DataMember]
        public int? IdUltimoFinal { get; set; }

        [DataMember]
        public long? IDAGENTEASIGNADO { get; set; }

        [DataMember]
        public int? MAXNUMCONTACTOS { get; set; }

        [DataMember]
        public int? NUMCONTACTOSPENDIENTES { get; set; }

        [DataMember]
        public int? NUMCONTACTOSREALIZADOS { get; set; }

        [DataMember]
        public int? NUMINTENTOSCONTACTOREALIZADOS { get; set; }

        [DataMember]
        public DateTime? TPROXIMOCONTACTO { get; set; }

        [DataMember]
        public DateTime? TULTIMOCONTACTO { get; set; }

        [DataMember]
        public DateTime? TULTIMOINTENTOCONTACTO { get; set; }

        [DataMember]
        public DateTime? tInicioRellamadaAgente { get; set; }

        [DataMember]
        public DateTime? tFinalRellamadaAgente { get; set; }

        [DataMember]
        public int? LLAMAR_DESDE { get; set; }

        [DataMember]
        public int? LLAMAR_HASTA { get; set; }

        [DataMember]
        public DateTime? TINICIOVALIDEZ { get; set; }

        [DataMember]
        public DateTime? TFINALVALIDEZ { get; set; }

        [DataMember]
        public string Atributo_Segmento { get; set; }

        [DataMember]
        public long? IdSegmento { get; set; }

        [DataMember]
        public int? Prioridad { get; set; }

        [DataMember]
        public int? Boost_prio { get; set; }

        [DataMember]
        public DateTime? tFechaCreacion { get; set; }

        [DataMember]
        public DateTime? tModificacion { get; set; }

        [DataMember]
        public string usuarioModificacion { get; set; }

        [DataMember]
        public string atributoSkill { get; set; }

        [DataMember]
        public long? idTimeZoneShift { get; set; }

        [DataMember]
        public int? nIntervaloTiempo { get; set; }

        [DataMember]
        public int? nIncrementoRellamadaAgente { get; set; }

        /// <summary>
        /// This is the one non-nullable member, so it always holds a value: 0 unless it is set.
        /// </summary>
        [DataMember]
        public int nNumFinalesConsecutivos { get; set; }

        /// <summary>
        /// The Nullify extension from JalveTix.Types.Utils is the only construction step, so
        /// whatever it assigns is in place before a caller fills in fields.
        /// </summary>
        public ISC_Update() { this.Nullify(); }
    }
}
