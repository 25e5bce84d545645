/*
 * Maps one ISC row: subject and campaign ids, state and list, assigned agent, contact counters,
 * scheduling and validity times, and segment, priority, skill and time-shift fields. It implements
 * IPagedResult from JalveTix.Query, and RowNum holds a nullable row number alongside the data.
 */
using System;
using System.Runtime.Serialization;
using JalveTix.Query;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class ISC : IPagedResult
    {
        [DataMember]
        public long IDSUJETO { get; set; }

        [DataMember]
        public long IDCAMPANYA { get; set; }

        [DataMember]
        public int nEstado { get; set; }

        [DataMember]
        public int nLista { get; set; }

        [DataMember]
        public long IDAGENTEASIGNADO { get; set; }

        [DataMember]
        public int MAXNUMCONTACTOS { get; set; }

        [DataMember]
        public int NUMCONTACTOSPENDIENTES { get; set; }

        /// <summary>
        /// The maximum and pending contact counts are plain ints, while the counts of contacts and
        /// attempts made are nullable. Only the latter two can be absent.
        /// </summary>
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

        /// <summary>
        /// Both LLAMAR members are nullable ints, so either bound can be absent.
        /// </summary>
        [DataMember]
        public int? LLAMAR_DESDE { get; set; }

        [DataMember]
        public int? LLAMAR_HASTA { get; set; }

        /// <summary>
        /// Unlike every other timestamp in this class, TINICIOVALIDEZ and TFINALVALIDEZ are
        /// non-nullable DateTime values, so they can never be null.
        /// </summary>
        [DataMember]
        public DateTime TINICIOVALIDEZ { get; set; }

        [DataMember]
        public DateTime TFINALVALIDEZ { get; set; }

        [DataMember]
        public int? IdUltimoFinal { get; set; }

        [DataMember]
        public int nNumFinalesConsecutivos { get; set; }

        [DataMember]
        public string Atributo_Segmento { get; set; }

        [DataMember]
        public long? IdSegmento { get; set; }

        [DataMember]
        public int Prioridad { get; set; }

        [DataMember]
        public int? nIntervaloTiempo { get; set; }

        [DataMember]
        public DateTime? tInicioRellamadaAgente { get; set; }

        [DataMember]
        public DateTime? tFinalRellamadaAgente { get; set; }

        [DataMember]
        public int? nIncrementoRellamadaAgente { get; set; }

        [DataMember]
        public DateTime? tFechaCreacion { get; set; }

        [DataMember]
        public DateTime? tModificacion { get; set; }

        [DataMember]
        public string usuarioModificacion { get; set; }

        [DataMember]
        public int? Boost_prio { get; set; }

        [DataMember]
        public string atributoSkill { get; set; }

        [DataMember]
        public long? idTimeZoneShift { get; set; }

        [DataMember]
        public long? RowNum { get; set; }
        /// <summary>
        /// This runs the Nullify extension first and then sets IDSUJETO to 0. IDSUJETO therefore
        /// ends at 0 whatever Nullify assigns to it.
        /// </summary>
        public ISC() { this.Nullify(); IDSUJETO= 0; }
    }
}
