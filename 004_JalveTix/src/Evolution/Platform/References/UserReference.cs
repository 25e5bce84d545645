namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Reference to a user by its id (see EntityReference).
    /// </summary>
    [Serializable]
    public class UserReference : EntityReference<UserReference>
    {
        public UserReference(string reference) : base(reference)
        {
        }

        public UserReference(long reference) : base(reference)
        {
        }
    }
}
