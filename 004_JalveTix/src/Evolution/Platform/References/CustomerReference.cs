namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Reference to a customer by its id (see EntityReference).
    /// </summary>
    [Serializable]
    public class CustomerReference : EntityReference<CustomerReference>
    {
        public CustomerReference(string reference) : base(reference)
        {
        }

        public CustomerReference(long reference) : base(reference)
        {
        }
    }
}
