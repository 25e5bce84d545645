/*
 * Declares serializable user status, user type and availability values, plus a presence
 * availability enum that has no NONE member.
 */
using System;

namespace JalveTix.Types
{
    [Serializable]
    public enum UserStatus
    {
        UNKNOWN = 0,
        ENABLED = 1,
        DISABLED = 2,
        DELETED = 3
    }

    [Serializable]
    public enum UserType
    {
        AGENT = 0,
        SUPERVISOR = 1,
        THIRDPARTY = 4,
        ADMIN = 5,
        UNKNOWN = 6
    }

    [Serializable]
    public enum Availability
    {
        AVAILABILITY_NONE = 0,
        AVAILABILITY_READY_TO_WORK = 1,
        AVAILABILITY_NOT_READY = 2,
    }
}

namespace JalveTix.Types.Presence
{
    public enum E_AgentAvailability
    {
        /// <summary>
        /// These numbers match the same-named Availability members, 1 and 2.
        /// </summary>
        AVAILABILITY_READY_TO_WORK = 1,
        AVAILABILITY_NOT_READY = 2
    };
  
}
