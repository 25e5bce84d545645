/*
 * Extends User with three string fields for the agent's login, password and group code.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class Agent : User
    {
        public string LoginACD { get; set; }
        public string PassACD { get; set; }
        public string GroupCD { get; set; }
    }
}
