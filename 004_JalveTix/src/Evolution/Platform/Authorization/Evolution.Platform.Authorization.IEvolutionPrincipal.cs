/*
 * Principal extended with an Evolution identity, permissions, roles, assigned services and an
 * optional UTC timestamp, which is the only read-only member here.
 */
namespace Evolution.Platform.Authorization
{
	using Evolution.Platform.References;
	using JalveTix.Manager.Models.Users;
	using JalveTix.Security;
	using System;
	using System.Collections.Generic;
	using System.Security.Principal;

	public interface IEvolutionPrincipal : IPrincipal
	{
		EvolutionIdentity EvolutionIdentity { get; set; }

		IList<Permission> Permissions { get; set; }

		IList<Rol> Roles { get; set; }

		IList<ServiceReference> AssignedServices { get; set; }

		DateTime? TimestampUTC { get; }
	}
}
