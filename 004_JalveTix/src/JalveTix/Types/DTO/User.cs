/*
 * Serializable property bag for a user record with no logic of its own. It holds IDUSUARIO, login
 * and password, the IDTIPO and NESTADO enum values, name fields, DNI, TELEFONO, an optional
 * idEmpleado, the two password settings as Int32, Email and Credentials.
 */
namespace JalveTix.Types.DTO
{
    using System;

	[Serializable]
	public class User
    {
        public System.Int64 IDUSUARIO { get; set; }

		public string LOGIN { get; set; }

		public string Password { get; set; }

		public UserType IDTIPO { get; set; }

		public UserStatus NESTADO { get; set; }

		public string NOMBRE { get; set; }

		public string APELLIDO1 { get; set; }

		public string APELLIDO2 { get; set; }

		public string DNI { get; set; }

		public string TELEFONO { get; set; }

		public Nullable<System.Int64> idEmpleado { get; set; }

		public Int32 nPasswordValidPeriod { get; set; }

		public Int32 bPasswordForceChange { get; set; }

		public string Email { get; set; }

		public string Credentials { get; set; }
    }
}
