namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Reference to a user group by its id (see EntityReference).
    /// </summary>
    [Serializable]
    public class UserGroupReference : EntityReference<UserGroupReference>
    {
        public UserGroupReference(string reference) : base(reference)
        {
        }

        public UserGroupReference(long reference) : base(reference)
        {
        }
    }
}
