using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// A routing strategy; the StringLength limits should match the width of the database columns.
    /// </summary>
    [DataContract]
    public class tbRouteStrategy
    {
        [DataMember]
        public long IdStrategy { get; set; }

        /// <summary>
        /// DN allows at most 50 characters and DESCRIPCION at most 100; the two divert targets are
        /// limited to 32.
        /// </summary>
        [DataMember, StringLength(50)]
        public string DN { get; set; }

        [DataMember, StringLength(100)]
        public string DESCRIPCION { get; set; }

        [DataMember, StringLength(32)]
        public string DesvioColaCerrada { get; set; }

        [DataMember, StringLength(32)]
        public string DesvioColaSaturada { get; set; }

        [DataMember]
        public int TipoEncaminamiento { get; set; }

        [DataMember]
        public long? IdCampanya { get; set; }

        [DataMember]
        public int? IdAgente { get; set; }

        [DataMember]
        public long? Handicap { get; set; }

        [DataMember]
        public int? Prioridad { get; set; }

        /// <summary>
        /// Url Webservice que se llama para obtener el Script correspondiente.
        /// </summary>
        [DataMember]
        public string WebServiceURL { get; set; }

        /// <summary>
        /// Tabla: IdDBRScript in tbDBRScripts
        /// Si el campo es null es porque lo tiene que obtener devolver el WebServices
        /// </summary>
        [DataMember]
        public long? IdDBRScript { get; set; }

        /// <summary>
        /// Automático = 0, Manual = 1
        /// </summary>
        [DataMember]
        public int bDescolgar { get; set; }

        /// <summary>
        /// Level has no limit set here.
        /// </summary>
        [DataMember]
        public int Level { get; set; }
    }
}
