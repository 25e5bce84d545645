/*
 * Maps a full user row: id, name and contact strings, hire date, type, login, default workplace
 * id, state and its change time, employee id, password bytes with their set date, validity period
 * and force-change flag, unlock time, email and credentials.
 */
using System;
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class USUARIO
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

        /// <summary>
        /// Password is a byte array, not a string. DataContractSerializer writes a byte[] member as
        /// base64 text.
        /// </summary>
        [DataMember]
        public byte[] Password { get; set; }

        /// <summary>
        /// This is non-nullable here, as in USUARIO_AUTH, so a user always carries a set date,
        /// unlike the nullable version in USUARIO_UPDATE.
        /// </summary>
        [DataMember]
        public DateTime tPasswordSetDate { get; set; }

        /// <summary>
        /// En días
        /// </summary>
        [DataMember]
        public int nPasswordValidPeriod { get; set; }

        /// <summary>
        /// The force-change flag is an int, not a bool, so any value other than 0 has to be read by
        /// comparison.
        /// </summary>
        [DataMember]
        public int bPasswordForceChange { get; set; }

        [DataMember]
        public DateTime? tUnlock { get; set; }

        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Credentials is a free string separate from Password, and it is not copied into
        /// USUARIO_AUTH.
        /// </summary>
        [DataMember]
        public string Credentials { get; set; }


        #endregion

       
    }
}
