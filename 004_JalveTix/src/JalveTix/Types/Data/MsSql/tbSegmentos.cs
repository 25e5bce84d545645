/*
 * Maps one segment of a campaign: campaign and segment ids, bDefault, name, attribute string,
 * state, weight, quota and maximum quota, priority, type, an sQuery string with its tEjecucion
 * time, and nullable counters from nNoPlan to nRecPausedByUser.
 */
using System;
using System.Runtime.Serialization;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class tbSegmentos
    {
        #region Pulic properties

        [DataMember]
        public long IdCampanya { get; set; }

        [DataMember]
        public long IdSegmento { get; set; }

        /// <summary>
        /// bDefault is a nullable int, not a bool, so it holds null, 0 or another number.
        /// </summary>
        [DataMember]
        public int? bDefault { get; set; }

        [DataMember]
        public string NombreSegmento { get; set; }

        [DataMember]
        public string Atributo_Segmento { get; set; }

        [DataMember]
        public int? IdEstado { get; set; }

        [DataMember]
        public int? nPeso { get; set; }

        /// <summary>
        /// nCuota, nCuotaMaxima, nPrioridad and nTipoSegmento are non-nullable ints that read 0
        /// when unset, while nPeso and IdEstado above can be null.
        /// </summary>
        [DataMember]
        public int nCuota { get; set; }

        [DataMember]
        public int nCuotaMaxima { get; set; }

        [DataMember]
        public int nPrioridad { get; set; }

        [DataMember]
        public int nTipoSegmento { get; set; }

        [DataMember]
        public string sQuery { get; set; }

        [DataMember]
        public DateTime? tEjecucion { get; set; }

        [DataMember]
        public int? nNoPlan { get; set; }

        [DataMember]
        public int? nSysPlan { get; set; }

        [DataMember]
        public int? nAgPlan { get; set; }
        [DataMember]
        public int? nRecClosedByUser { get; set; }
        [DataMember]
        public int? nRecClosedBySys { get; set; }
        [DataMember]
        public int? nRecPausedByUser { get; set; }

        #endregion
    }

}
