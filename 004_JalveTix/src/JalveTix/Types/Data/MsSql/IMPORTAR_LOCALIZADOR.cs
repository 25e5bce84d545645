/*
 * Holds one locator row to import for a customer, keyed by idOriginal and idCampanya, with nOrden
 * as its position and Clone making a shallow copy.
 */
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class IMPORTAR_LOCALIZADOR  
    {
        [DataMember]
        public string idOriginal { get; set; }

        [DataMember]
        public long idCampanya { get; set; }

        [DataMember]
        public int nOrden { get; set; }

        /// <summary>
        /// This is nullable here, unlike idTipo in tbLocalizador, so an imported row can leave the
        /// type unset.
        /// </summary>
        [DataMember]
        public int? idTipo { get; set; }

        [DataMember]
        public string Localizador { get; set; }

        [DataMember]
        public string Observaciones { get; set; }

        [DataMember]
        public string jobId { get; set; }

        public IMPORTAR_LOCALIZADOR() { }

        public IMPORTAR_LOCALIZADOR Clone() { return this.MemberwiseClone() as IMPORTAR_LOCALIZADOR; }
    }
}
