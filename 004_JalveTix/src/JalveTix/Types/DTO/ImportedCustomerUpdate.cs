/*
 * Mirrors ImportedCustomer's fields except idCampanya, with every field nullable or a reference. A
 * new instance therefore has every field null, and setting only some fields leaves a null in the
 * rest that can be told apart from a real value.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class ImportedCustomerUpdate
    {
        /// <summary>
        /// Nullable here, although ImportedCustomer's TIPID is a plain int that is never null.
        /// </summary>
        public int? TIPID { get; set; }
        public string NOMBRE { get; set; }
        public string APELLIDO1 { get; set; }
        public string APELLIDO2 { get; set; }
        public string DIRECCION { get; set; }
        public string POBLACION { get; set; }
        public string CODIGO_POSTAL { get; set; }
        public string PROVINCIA { get; set; }
        public string PAIS { get; set; }
        public string TELEFONO { get; set; }
        public string TELEFONO2 { get; set; }
        public string FAX { get; set; }
        public string EMAIL { get; set; }
        public string EMAIL2 { get; set; }
        public string MOVIL { get; set; }
        public string MOVIL2 { get; set; }

        public DateTime? FECHA_NACIMIENTO { get; set; }
        public DateTime? FECHA_ALTA { get; set; }

        public int? ID_IDIOMA { get; set; }
        public string OBSERVACIONES { get; set; }
        /// <summary>
        /// Unlike ImportedCustomer, these get no 0 or 2400 default and start null.
        /// </summary>
        public int? LOCALIZABLE_DESDE { get; set; }
        public int? LOCALIZABLE_HASTA { get; set; }
        public string sDNI { get; set; }

        public string sNombreCompleto { get; set; }
        public string sEmpresa { get; set; }
        public string cSexo { get; set; }
        public string TEXTO1 { get; set; }
        public string TEXTO2 { get; set; }
        public string TEXTO3 { get; set; }
        public int? nCanalPreferencial { get; set; }
        public int? NUM1 { get; set; }
        public int? NUM2 { get; set; }
        public int? NUM3 { get; set; }

        public string Atributo_Segmento { get; set; }
        public int? PRIORIDAD { get; set; }
        public DateTime? TPROXIMOCONTACTO { get; set; }
        public string atributoSkill { get; set; }
        public string TZ_MatchKey { get; set; }

        /// <summary>
        /// Sets nothing, so all fields start null.
        /// </summary>
        public ImportedCustomerUpdate()
        {
        }
    }
}
