namespace Evolution.Platform.Core.Parameters
{
    /// <summary>
    /// Marker of a typed parameter.
    /// </summary>
    public interface IParameter
    {
    }
}
