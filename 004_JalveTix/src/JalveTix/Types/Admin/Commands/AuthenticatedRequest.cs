/*
 * Abstract base giving derived requests a settable IPrincipal, which is null until assigned.
 */
namespace JalveTix.Types.Admin.Commands
{
    using System.Security.Principal;

    public abstract class AuthenticatedRequest
    {
        public IPrincipal Principal
        {
            get;
            set;
        }
    }
}
