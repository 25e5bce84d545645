/*
 * Plain class holding a subset of TRANSACCION's columns plus sIdOriginal and tActualizacion.
 * Unlike its neighbours it has no DataContract or DataMember attributes.
 */
using System;

namespace JalveTix.Types.Data.MsSql
{
    public class tbHistoFTransacciones
    {
        #region public properties

        public long idTransaccion { get; set; }
        public DateTime? tInicio { get; set; }
        public DateTime? tFinal { get; set; }
        public int estado { get; set; }
        public DateTime? tProximoContacto { get; set; }
        public DateTime? tReplanificacion { get; set; }
        public int? nTAdmin { get; set; }
        public int? nTAdminExcedido { get; set; }
        public int? nTQ { get; set; }
        public long idSujeto { get; set; }
        public string sIdOriginal { get; set; }
        public long idServicio { get; set; }
        public long idCampanya { get; set; }
        public long idSegmento { get; set; }
        /// <summary>
        /// idFinal is long here but int in TRANSACCION. Copying into TRANSACCION needs an explicit
        /// cast, which in unchecked code wraps any value above int.MaxValue.
        /// </summary>
        public long idFinal { get; set; }
        public DateTime? tCreacion { get; set; }
        public DateTime? tActualizacion { get; set; }

        #endregion
    }
}
