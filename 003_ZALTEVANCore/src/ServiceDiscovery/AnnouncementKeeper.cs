/*
 * Keeps a service instance announced in the cluster registry. The constructor tries one
 * announcement when no ServiceID is given, then starts an Rx timer that calls OnNext on each tick.
 * A tick with no ServiceID announces again from scratch; otherwise it renews the existing ID.
 * Dispose stops the timer and unannounces through OnCompleted.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using System;

namespace ZALTEVAN.Core.ServiceDiscovery
{
	public class AnnouncementKeeper : IObserver<long>, IDisposable
	{
		private IDisposable _subscription;
		private IClusterProvider _registry;

		private string _ServiceName;
		private string _ServiceID;
		private Uri    _ServiceAddress;
		private TimeSpan? _CheckInterval;
		private ILogger _logger;

		public AnnouncementKeeper(string ServiceName, string ServiceID, Uri ServiceAddress, TimeSpan? CheckInterval, IClusterProvider registry, ILogger logger)
		{
			_ServiceName = ServiceName;
			_ServiceID = ServiceID;
			_ServiceAddress = ServiceAddress;
			_CheckInterval = CheckInterval;
			_logger = logger;

			_registry = registry;


			// first time use synchronous mode for a better service start-up
			if (string.IsNullOrEmpty(_ServiceID))
			{
				// A failed first announcement is only logged, so construction still succeeds and
				// the timer takes over the retries.
				try
				{
					var result = _registry.AnnounceServiceAsync(_ServiceName, null, _ServiceAddress, _CheckInterval).NoSCResult();
					_ServiceID = result.ServiceInstance.ServiceID;
					_CheckInterval = result.ServiceInstance.CheckInterval;
					_logger.Debug($"AnnouncementKeeper announce successfull (first try) -> ServiceName: {_ServiceName}, ServiceID: {_ServiceID}, CheckInterval: {_CheckInterval}");
				}
				catch
				{
					_logger.Error($"AnnouncementKeeper(first try) -> Failed to announce ServiceName: {_ServiceName},  CheckInterval: {_CheckInterval}");
				}
			}

			// The period is fixed here from the check interval, which may already come from the
			// registry's reply; null or zero means one minute, so 30 seconds ticks every 30
			// seconds. Later changes to _CheckInterval go to the registry but never change this
			// timer period.
			TimeSpan interval = _CheckInterval == null?new TimeSpan(0, 1, 0): (_CheckInterval.Value.TotalMilliseconds == 0? new TimeSpan(0, 1, 0): _CheckInterval.Value);

			// Interval counts ticks from 0, so the first OnNext logs try 2, with the constructor's
			// attempt counted as try 1.
			_subscription = System.Reactive.Linq.Observable.Interval(interval)
				.Subscribe(this);
		}

		#region IObserver
		public void OnNext(long value)
		{
			// try to recover the announcement if ServiceID is null or empty
			if (string.IsNullOrEmpty(_ServiceID) )  // this only happens if the first announcement fail for any reason
			{
				try
				{
					var result = _registry.AnnounceServiceAsync(_ServiceName, null, _ServiceAddress, _CheckInterval).NoSCResult();
					_ServiceID = result.ServiceInstance.ServiceID;
					_CheckInterval = result.ServiceInstance.CheckInterval;
					_logger.Debug($"AnnouncementKeeper announce successfull (try {value + 2}) -> ServiceName: {_ServiceName}, ServiceID: {_ServiceID}, CheckInterval: {_CheckInterval}");
				}
				catch
				{
					_logger.Error($"AnnouncementKeeper announce failed (try {value + 2}) -> ServiceName: {_ServiceName}, CheckInterval: {_CheckInterval}");
					return;
				}
				return;
			}


			// if the ServiceID is still valid, just update it
			try
			{
				// When a ServiceID was given to the constructor, the first tick is the first call
				// to the registry, as a renewal with that ID.
				_registry.AnnounceServiceAsync(_ServiceName, _ServiceID, _ServiceAddress, _CheckInterval).NoSCResult();
			}
			catch
			{
				_logger.Error($"AnnouncementKeeper renewal failed (try {value + 2}) -> ServiceName: {_ServiceName}, ServiceID: {_ServiceID}");
				// Clearing the id makes the next tick announce again from scratch.
				_ServiceID = null;
			}
		}


		public void OnError(Exception error)
		{
			// Unannounces with the current ServiceID, which is null if no announcement ever
			// succeeded.
			_registry.UnannounceServiceAsync(_ServiceID);

			_logger.Error($"AnnouncementKeeper announce OnError {error.GetOriginalException().Message} ");
			_logger.Debug($"    {error.GetOriginalException().StackTrace} ");
		}


		public void OnCompleted()
		{
			_registry.UnannounceServiceAsync(_ServiceID);

			_logger.Info($"AnnouncementKeeper announce completed, unnanounced: {_ServiceName} [{_ServiceID}] ");
		}

		// Unsubscribe
		public virtual void Dispose()
		{
			// Clearing _subscription makes later Dispose calls do nothing, so the instance is
			// unannounced once at most.
			if (_subscription != null)
			{
				_subscription.Dispose();
				_subscription = null;
				// The timer never completes by itself, so stopping it is the completion that
				// unannounces the instance.
				OnCompleted();
				_logger.Trace($"AnnouncementKeeper Disposed! {_ServiceName} -> {_ServiceAddress.ToString()}");
			}
		}
		#endregion


	}



}
