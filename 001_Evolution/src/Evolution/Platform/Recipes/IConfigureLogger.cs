/*
 * Untyped configuration step that supplies an ILogger and returns ILoggerSelected.
 */
using ZALTEVAN.Core.Logging;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureLogger
    {
        ILoggerSelected UseLogger(ILogger logger);
    }
}
