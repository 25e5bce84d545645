using System;
using System.Runtime.Serialization;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// One imported customer row, keyed by idOriginal and idCampanya; its data and locator rows
    /// refer to it through the same pair and the same jobId.
    /// </summary>
    [DataContract]
    public class IMPORTAR_CLIENTE
    {
        [DataMember]
        public int tipId { get; set; }

        [DataMember]
        public string idOriginal { get; set; }

        /// <summary>
        /// idCampanya is a long here but tipId is an int, so a mapping to the database must keep
        /// the two types apart.
        /// </summary>
        [DataMember]
        public long idCampanya { get; set; }

        [DataMember]
        public string nombre { get; set; }

        [DataMember]
        public string apellido1 { get; set; }

        [DataMember]
        public string apellido2 { get; set; }

        [DataMember]
        public string direccion { get; set; }

        [DataMember]
        public string poblacion { get; set; }

        [DataMember]
        public string codigo_postal { get; set; }

        [DataMember]
        public string provincia { get; set; }

        [DataMember]
        public string pais { get; set; }

        [DataMember]
        public string telefono { get; set; }

        [DataMember]
        public string telefono2 { get; set; }

        [DataMember]
        public string fax { get; set; }

        [DataMember]
        public string email { get; set; }

        [DataMember]
        public string email2 { get; set; }

        [DataMember]
        public string movil { get; set; }

        [DataMember]
        public string movil2 { get; set; }

        [DataMember]
        public DateTime? fecha_nacimiento { get; set; }

        [DataMember]
        public DateTime? fecha_alta { get; set; }

        [DataMember]
        public int? id_idioma { get; set; }

        [DataMember]
        public string observaciones { get; set; }

        /// <summary>
        /// Together with localizable_hasta this gives the window in which the customer may be
        /// contacted; either one may be null.
        /// </summary>
        [DataMember]
        public int? localizable_desde { get; set; }

        [DataMember]
        public int? localizable_hasta { get; set; }

        [DataMember]
        public string sdni { get; set; }

        [DataMember]
        public string sNombreCompleto { get; set; }

        [DataMember]
        public string sEmpresa { get; set; }

        /// <summary>
        /// This is a nullable char, so a missing value stays null and is never turned into a blank
        /// character.
        /// </summary>
        [DataMember]
        public char? cSexo { get; set; }

        // Otros campos

        [DataMember]
        public string texto1 { get; set; }

        [DataMember]
        public string texto2 { get; set; }

        [DataMember]
        public string texto3 { get; set; }

        [DataMember]
        public int? nCanalPreferencial { get; set; }

        [DataMember]
        public int? num1 { get; set; }

        [DataMember]
        public int? num2 { get; set; }

        [DataMember]
        public int? num3 { get; set; }

        /// <summary>
        /// Atributo_Segmento que se usará para asignarle a la transacción
        /// </summary>
        [DataMember]
        public string Atributo_Segmento { get; set; }

        /// <summary>
        /// Prioridad de la transacción que se le asignará
        /// </summary>
        [DataMember]
        public int? prioridad { get; set; }

        /// <summary>
        /// Fecha del próximo contacto
        /// </summary>
        [DataMember]
        public DateTime? tproximocontacto { get; set; }

        /// <summary>
        /// Atributo que se le asignará al registro en la tabla de skills.
        /// </summary>
        [DataMember]
        public string atributoSkill { get; set; }

        /// <summary>
        /// Clave de matching que se utilizará para asignarle la zona horaria correspondiente 
        /// en la tabla de tbZonasHorarias.
        /// </summary>
        [DataMember]
        public string TZ_MatchKey { get; set; }

        /// <summary>
        /// El identificador del job solo se carga si hay configurado algún job de importación
        /// desde la página de administración.
        /// </summary>
        [DataMember]
        public string jobId { get; set; }

        /// <summary>
        /// Nullify is not shown here; every member it resets must be assigned again before the
        /// object is used, because the constructor runs it first.
        /// </summary>
        public IMPORTAR_CLIENTE() { this.Nullify(); }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so a per-row variant shares every string and
        /// nullable value with the source row; no member here is a mutable collection.
        /// </summary>
        public IMPORTAR_CLIENTE Clone() { return this.MemberwiseClone() as IMPORTAR_CLIENTE; }

    }
}
