/*
 * Holds one customer row for import into a campaign, identified by idCampanya. It has identity and
 * name fields, addresses, phone and email fields, nullable dates, nullable integer settings, free
 * text and number slots, and priority and next-contact values. A nullable field left null stays
 * distinct from one set to 0. ImportedCustomerUpdate has the same fields apart from idCampanya.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class ImportedCustomer
    {
        public long idCampanya { get; set; }
        public string IDORIGINAL { get; set; }
        public int TIPID { get; set; }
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
        /// Sets five fields to known values and leaves every other field at its default: idCampanya
        /// 0, other strings null and nullable values null.
        /// </summary>
        public ImportedCustomer()
        {
            // TIPID and the two name strings start as 0 and empty strings rather than null.
            TIPID = 0;
            NOMBRE = "";
            APELLIDO1 = "";
            LOCALIZABLE_DESDE = 0;
            LOCALIZABLE_HASTA = 2400; //To be compatible whit older Imputation tables
        }

        /// <summary>
        /// Sets the same five fields as the parameterless constructor, but from the arguments and
        /// without changing them. A null name passed in stays null, and other fields keep their
        /// defaults.
        /// </summary>
        public ImportedCustomer(int TIPID, string NOMBRE,
            string APELLIDO1,
            int LOCALIZABLE_DESDE,
            int LOCALIZABLE_HASTA)
        {
            // The parameters share the property names, so this. is needed to assign the properties
            // rather than the parameters.
            this.TIPID = TIPID;
            this.NOMBRE = NOMBRE;
            this.APELLIDO1 = APELLIDO1;
            this.LOCALIZABLE_DESDE = LOCALIZABLE_DESDE;
            this.LOCALIZABLE_HASTA = LOCALIZABLE_HASTA;
        }
    }
}
