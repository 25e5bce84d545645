/*
 * Builds an IService<T, R> client from a single request string.
 */
using ZALTEVAN.Core;

namespace Evolution.Platform.Recipes
{
    public interface IBuildClient<T, R>
    {
        IService<T, R> Build(string request);
    }
}
