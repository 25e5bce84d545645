namespace JalveTix.Types
{
    /// <summary>
    /// Marker of the typed identifiers (Identifier&lt;TEntity&gt; and its kin).
    /// </summary>
    public interface IId
    {
    }
}
