/*
 * Publishes a telemetry message and returns an observable that emits a bool result.
 */
namespace Evolution.Platform.Services
{
    using System;

    public interface ITelemetryServices
    {
        IObservable<bool> Publish(TelemetryMessage telemetry_message);
    }
}
