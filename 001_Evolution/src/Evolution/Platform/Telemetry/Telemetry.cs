using System.Collections.Generic;
using System.Reactive.Concurrency;
using Minimod.MessageProcessor;

namespace Evolution.Platform.Telemetry
{
    /// <summary>
    /// Publishes telemetry on the in-process "telemetry" message stream (the one
    /// LocalBusTelemetryServices sends to).
    /// </summary>
    public static class Telemetry
    {
        public const string StreamLabel = "telemetry";

        public static void Publish(object telemetry)
        {
            MessageStream.CreateLabeled(StreamLabel, Scheduler.Default).Send(telemetry);
        }
    }

    /// <summary>
    /// One finished call of an instrumented service: request, response, service, user and the
    /// headers that came with it.
    /// </summary>
    public class APICallCompleted
    {
        public object Request { get; set; }
        public object Response { get; set; }
        public string ServiceName { get; set; }
        public string UserName { get; set; }
        public IDictionary<string, string> HttpHeaders { get; set; } = new Dictionary<string, string>();
    }
}
