/*
 * Publishes a telemetry message on the in-process message stream labeled "telemetry" and reports
 * completion as an observable that yields true once the send has returned.
 */
using ZALTEVAN.Core;
using Minimod.MessageProcessor;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System;

namespace Evolution.Platform.Services
{
    public class LocalBusTelemetryServices: ITelemetryServices
    {
        public LocalBusTelemetryServices()
        {
        }

        public IObservable<bool> Publish(TelemetryMessage telemetry_msg)
        {
            return Observable.Start(() =>
                    {
                        // A labeled stream is created on every call, and Observable.Start begins
                        // this work at once on the default scheduler. The send therefore runs even
                        // if nobody subscribes, and an exception from Send reaches subscribers as
                        // OnError instead of true.
                        MessageStream.CreateLabeled("telemetry", Scheduler.Default).Send(telemetry_msg);

                        return true;
                    });
            }

    }
}
