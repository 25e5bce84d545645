/*
 * Serializable counterpart of User without IDUSUARIO. IDTIPO, NESTADO, idEmpleado and both
 * password settings are nullable here, unlike on User, so a null stays distinct from zero or from
 * any enum value; AgentUpdate extends this class.
 */
namespace JalveTix.Types.DTO
{
	using System;

	[Serializable]
	public class UserUpdate
	{
		public string NOMBRE { get; set; }

		public string APELLIDO1 { get; set; }

		public string APELLIDO2 { get; set; }

		public string LOGIN { get; set; }

		public UserType? IDTIPO { get; set; }

		public UserStatus? NESTADO { get; set; }

		public string DNI { get; set; }

		public string TELEFONO { get; set; }

		public Nullable<System.Int64> idEmpleado { get; set; }

		public string Password { get; set; }

		public Nullable<System.Int32> nPasswordValidPeriod { get; set; }

		public Nullable<System.Int32> bPasswordForceChange { get; set; }

		public string Email { get; set; }

		public string Credentials { get; set; }
	}
}
