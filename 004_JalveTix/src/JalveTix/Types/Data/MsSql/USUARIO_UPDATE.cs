/*
 * Mirrors USUARIO member for member, except that tPasswordSetDate, nPasswordValidPeriod and
 * bPasswordForceChange are nullable, so an instance need not carry them. IDUSUARIO stays a
 * non-nullable long, the one member that always has a value.
 */
using System;
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class USUARIO_UPDATE
    {
        #region public properties

        [DataMember]
        public long IDUSUARIO { get; set; }

        [DataMember]
        public string APELLIDO1 { get; set; }

        [DataMember]
        public string APELLIDO2 { get; set; }

        [DataMember]
        public string NOMBRE { get; set; }

        [DataMember]
        public string DNI { get; set; }

        [DataMember]
        public string TELEFONO { get; set; }

        [DataMember]
        public DateTime? FECHAALTA { get; set; }

        [DataMember]
        public int? IDTIPO { get; set; }

        [DataMember]
        public string LOGIN { get; set; }

        [DataMember]
        public long? IDPUESTOTRABAJODEFECTO { get; set; }

        [DataMember]
        public DateTime? tFechaCambioEstado { get; set; }

        [DataMember]
        public int? nEstado { get; set; }

        [DataMember]
        public long? idEmpleado { get; set; }

        [DataMember]
        public byte[] Password { get; set; }

        /// <summary>
        /// These three members are nullable here but non-nullable in USUARIO and USUARIO_AUTH.
        /// Copying into those types needs a value for the null case; for example, GetValueOrDefault
        /// gives DateTime.MinValue or 0.
        /// </summary>
        [DataMember]
        public DateTime? tPasswordSetDate { get; set; }

        /// <summary>
        /// En días
        /// </summary>
        [DataMember]
        public int? nPasswordValidPeriod { get; set; }

        [DataMember]
        public int? bPasswordForceChange { get; set; }

        [DataMember]
        public DateTime? tUnlock { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Credentials { get; set; }


        #endregion

       
    }
}
