namespace ZALTEVAN.Core
{
    /// <summary>
    /// Non-generic marker of every service (IService&lt;T,R&gt; extends it), so services of any
    /// request and reply types can be named together.
    /// </summary>
    public interface IService
    {
    }
}
