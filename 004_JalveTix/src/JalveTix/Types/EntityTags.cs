namespace JalveTix.Types
{
    /// <summary>
    /// Tag of the user identifiers (Identifier&lt;UserId&gt;).
    /// </summary>
    public class UserId
    {
    }

    /// <summary>
    /// Tag of the resource identifiers (Identifier&lt;ResourceId&gt;).
    /// </summary>
    public class ResourceId
    {
    }
}
