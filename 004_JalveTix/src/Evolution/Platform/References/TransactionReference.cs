namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Reference to a transaction by its id (see EntityReference).
    /// </summary>
    [Serializable]
    public class TransactionReference : EntityReference<TransactionReference>
    {
        public TransactionReference(string reference) : base(reference)
        {
        }

        public TransactionReference(long reference) : base(reference)
        {
        }
    }
}
