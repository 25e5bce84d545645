namespace Evolution.Platform.Core.Parameters
{
    /// <summary>
    /// A TimeSpan parameter ("close-timeout"), parsed with TimeSpan.Parse ("00:00:10").
    /// </summary>
    public class Timeout : TimeoutBase<Timeout>
    {
    }
}
