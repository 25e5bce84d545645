/*
 * Holds the time-zone service settings and is built fluently: Create gives the defaults, and
 * UpdateEvery and CallCenterTZ each set values and return the same instance for chaining.
 */
using System;

namespace JalveTix.TZ.Services
{
    public class TZConfiguration
    {
        public bool IsUpdateTZTableEnabled { get; private set; }

        public TimeSpan UpdateTimeZonesTablePeriodicTimeSpan { get; private set; }

        public TZConfiguration UpdateEvery(TimeSpan span)
        {
            this.IsUpdateTZTableEnabled = true;
            this.UpdateTimeZonesTablePeriodicTimeSpan = span;
            return this;
        }

        public TimeZoneInfo CallCenterTimeZone { get; private set; }

        public TZConfiguration CallCenterTZ(TimeZoneInfo callCenterTZ)
        {
            this.CallCenterTimeZone = callCenterTZ;
            return this;
        }

        /// <summary>
        /// Defaults are periodic update off, a 30-minute period ready for use, and no call-center
        /// zone until CallCenterTZ is called.
        /// </summary>
        protected TZConfiguration()
        {
            this.IsUpdateTZTableEnabled = false;
            this.UpdateTimeZonesTablePeriodicTimeSpan = TimeSpan.FromMinutes(30);
        }

        public static TZConfiguration Create()
        {
            return new TZConfiguration();
        }
    }
}
