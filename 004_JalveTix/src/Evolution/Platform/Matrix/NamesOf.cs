/*
 * Groups the telemetry command strings and a reset option name. They are static readonly rather
 * than const, so other assemblies read them at run time instead of copying them in.
 */
namespace Evolution.Platform.Matrix
{
    public static class NamesOf
    {
        public static class TelemetryCommands
        {
            public static readonly string QueryHealth = "health/query";
            public static readonly string ResetConfig = "config/reset";
        }

        public static class TelemetryCommandResetOptions
        {
            public static readonly string Precedence = "precedence";
        }
    }
}
