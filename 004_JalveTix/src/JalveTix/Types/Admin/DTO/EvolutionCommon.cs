/*
 * Declares enumerations for user categories, whether an assignment targets a user or a group, and
 * message kinds.
 */
using JalveTix.Types.Transaction;

namespace JalveTix.Types.Admin.DTO
{
    public enum EUserType
    {
        EUserTypeAgent           = 0,
        EUserTypeSuperviser      = 1,
        EUserTypeVru             = 2,
        EUserTypeMarcador        = 3,
        EUserTypeComercial       = 4,
        EUserTypeAdministrador   = 5
    }

    public enum AssignmentKind
    {
        User,
        Group
    }
} 

#region Compatibility with Evolution 1.8

namespace JalveTix.Types.DTO
{
    public enum ETipoMensaje
    {
        ETM_STATUS		= 0,
        ETM_INFO,
        ETM_WARNING,
        ETM_ERROR,
        /// <summary>
        /// INFO, WARNING and ERROR take 1 to 3 implicitly, and this member jumps to 100.
        /// </summary>
        ETM_TYPED_EVT   = 100
    }
}

#endregion
