namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Reference to a assignable element by its id (see EntityReference).
    /// </summary>
    [Serializable]
    public class AssignableElementReference : EntityReference<AssignableElementReference>
    {
        public AssignableElementReference(string reference) : base(reference)
        {
        }

        public AssignableElementReference(long reference) : base(reference)
        {
        }
    }
}
