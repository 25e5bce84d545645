/*
 * Creates the time-zone services, each a new object built around the one storage and logger given
 * to Create, so they all read the same storage. When the configuration turns on table updates, the
 * factory also starts a timer at construction that runs an update service once per period until
 * the factory is disposed.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using System;
using System.Reactive.Linq;

namespace JalveTix.TZ.Services
{
    public class TZServiceFactory : IDisposable
    {
        private TZConfiguration _config;
        private ITZStorage _storage;
        private ILogger _logger;
        /// <summary>
        /// Subscription to the periodic update timer; it stays null when updates are off or the
        /// configuration is null. The first update runs one full period after construction, not at
        /// once.
        /// </summary>
        private IDisposable _periodicUpdate;

        private TZServiceFactory(TZConfiguration config, ITZStorage storage, ILogger logger)
        {
            _config = config;
            _storage = storage;
            _logger = logger;
            // UpdateEvery turns on the refresh of the shift table from the system zones, once per
            // period; the service is not disposed after each run, as that would dispose the shared storage.
            if (config != null && config.IsUpdateTZTableEnabled)
                _periodicUpdate = Observable.Interval(config.UpdateTimeZonesTablePeriodicTimeSpan)
                    .Subscribe(_ => GetUpdateTZShiftService().Apply(new Nothing()));
        }

        /// <summary>
        /// A null configuration is accepted and starts no update timer; the services that take the
        /// configuration then receive that null.
        /// </summary>
        public static TZServiceFactory Create(TZConfiguration config, ITZStorage storage, ILogger logger)
        {
            return new TZServiceFactory(config, storage, logger);
        }

        public LookupTZShift GetLookupTZShiftService()
        {
            return new LookupTZShift(_storage, _logger);
        }

        public GetTZShift GetTZShiftService()
        {
            return new GetTZShift(_storage, _logger);
        }

        public GetTZShiftList GetTZListService()
        {
            return new GetTZShiftList(_storage, _logger);
        }

        public GetCustomTZShift GetCustomTZShift()
        {
            return new GetCustomTZShift(_storage, _logger);
        }

        public GetCustomTZShiftList GetCustomTZShiftList()
        {
            return new GetCustomTZShiftList(_storage, _logger);
        }

        public UpdateTZShiftService GetUpdateTZShiftService()
        {
            // Only this service and GetTZDictionariesService receive the configuration; the others
            // get just the storage and the logger.
            return new UpdateTZShiftService(_config, _storage, _logger);
        }

        public GetZoneNames GetZoneNameService()
        {
            return new GetZoneNames(_storage, _logger);
        }

        public GetTZFrameworkService GetTZFrameworkService()
        {
            return new GetTZFrameworkService(_storage, _logger);
        }    

        public GetTZDictionaries GetTZDictionariesService()
        {
            return new GetTZDictionaries(_config, _storage, _logger);
        }


        public GetTZTimeRange GetTZTimeRange()
        {
            return new GetTZTimeRange(_storage, _logger);
        }

        /// <summary>
        /// Stops the periodic update; the shared storage stays open.
        /// </summary>
        public void Dispose()
        {
            if (_periodicUpdate != null)
                _periodicUpdate.Dispose();
        }
    }
}
