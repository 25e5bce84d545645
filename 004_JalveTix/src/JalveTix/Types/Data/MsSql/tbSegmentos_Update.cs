/*
 * Carries the tbSegmentos members except IdCampanya and IdSegmento, each as a nullable value or a
 * string. An instance can therefore hold values for only some columns, and it names no segment
 * itself.
 */
using System;
using System.Runtime.Serialization;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
     public class tbSegmentos_Update
    {
        #region Pulic properties

       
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
        /// nCuota through nTipoSegmento are int here but int in tbSegmentos. Copying into that
        /// class needs a value for the null case; for example, GetValueOrDefault gives 0.
        /// </summary>
        [DataMember]
        public int? nCuota { get; set; }

        [DataMember]
        public int? nCuotaMaxima { get; set; }

        [DataMember]
        public int? nPrioridad { get; set; }

        [DataMember]
        public int? nTipoSegmento { get; set; }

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
