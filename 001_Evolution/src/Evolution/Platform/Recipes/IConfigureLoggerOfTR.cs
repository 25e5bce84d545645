/*
 * Typed step that supplies an ILogger and returns ILoggerSelected<T, R>.
 */
using ZALTEVAN.Core.Logging;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureLogger<T, R>
    {
        ILoggerSelected<T, R> UseLogger(ILogger logger);
    }
}
