/*
 * Defines the status strings an agent session can report and helpers that classify them. Each
 * helper uses ordinal, case-insensitive equality, so "IDLE/WAITING" matches; a null status matches
 * nothing and returns false. Plain "not-ready" and "not-ready/break" are grouped together by both
 * IsNotReady and Equals, while not-ready/system can only be matched through Equals. The switch in
 * the mapper compares case-sensitively against these same constants, so casing does matter there.
 */
using System;

namespace JalveTix.Types.Supervision
{
    public static class AgentStatus
    {
        /// <summary>
        /// Incoming statuses are matched against these values, so editing any one of them changes
        /// what matches.
        /// </summary>
        public const string Idle_waiting = "idle/waiting";
        public const string Busy_preview = "busy/preview";
        public const string Busy_incall = "busy/in-call";
        public const string Busy_aftercall = "busy/aftercall";
        public const string Busy_onhold = "busy/on-hold";
        public const string NotReady = "not-ready";
        public const string NotReady_Break = "not-ready/break";
        public const string NotReady_System = "not-ready/system";
        public const string NotReady_Login = "not-ready/login";
        public const string Idle_connected = "idle/connected";
        public const string Idle_inactive = "idle/inactive";
        public const string Idle_idle = "idle/idle";
        public const string Idle_disconnected = "idle/disconnected";
        public const string Idle_null = "idle/null";

        /// <summary>
        /// Retorna verdader si el status especificat és NotReady.
        /// </summary>
        /// <param name="status">Status a comparar.</param>
        /// <returns>Indica si és NotReady o no.</returns>
        public static bool IsNotReady(string status)
        {
            // Returns true only for "not-ready" and "not-ready/break"; for example,
            // "not-ready/login" returns false.
            if (string.Equals(status, NotReady, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(status, NotReady_Break, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Retorna verdader si el status especificat és NotReadyLogin.
        /// </summary>
        /// <param name="status">Status a comparar.</param>
        /// <returns>Indica si és NotReadyLogin o no.</returns>
        public static bool IsNotReadyLogin(string status)
        {
            if (string.Equals(status, NotReady_Login, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Especifica si s'ha produit un idle.
        /// </summary>
        /// <param name="status">Estat de l'agent.</param>
        /// <returns>True si el status és idle/connected, idle/disconnected, idle/idle, idle/inactive, idle/null o idle/waiting.</returns>
        public static bool IsIdle(string status)
        {
            // All six idle values are accepted, and any busy or not-ready value falls through to
            // false.
            if (string.Equals(status, Idle_connected, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(status, Idle_disconnected, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(status, Idle_idle, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(status, Idle_inactive, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(status, Idle_null, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(status, Idle_waiting, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// There is no option for the plain NotReady status; the NotReady_Break option covers both
        /// "not-ready" and "not-ready/break".
        /// </summary>
        public enum EAgentStatusCompareOption
        {
            NotReady_Break,
            NotReady_System,
            NotReady_Login
        }

        /// <summary>
        /// A call with a string and an option picks this method, but passing two strings instead
        /// resolves to the inherited object.Equals(object, object).
        /// </summary>
        public static bool Equals(string status, EAgentStatusCompareOption status2)
        {
            /* NotReady i NotReady/Break es consideren NotReady_Break */
            if (status2 == EAgentStatusCompareOption.NotReady_Break && string.Equals(status, NotReady, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (status2 == EAgentStatusCompareOption.NotReady_Break && string.Equals(status, NotReady_Break, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (status2 == EAgentStatusCompareOption.NotReady_System && string.Equals(status, NotReady_System, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (status2 == EAgentStatusCompareOption.NotReady_Login && string.Equals(status, NotReady_Login, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // An option value with no branch also ends up here and returns false.
            return false;

        }
    }
}
