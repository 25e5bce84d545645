namespace Evolution.Platform.References
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Group identity with its member users; both are set only by this class or derived classes.
    /// </summary>
    [Serializable]
    public class UsersGroup
    {
        /// <summary>
        /// Identificator of a group instance.
        /// </summary>
        public GroupIdentity GroupIdentity { get; protected set; }

        /// <summary>
        /// Users collection.
        /// </summary>
        public List<UserReference> Users { get; protected set; }
    }
}
