using System;
using System.Collections.Generic;
using System.Data.Odbc;

using JalveTix.Types.TZ;

namespace JalveTix.TZ.Services.Storage
{
    /// <summary>
    /// In-memory storage with fixed test data; update methods report zero rows written and many
    /// lookups return empty lists or null.
    /// </summary>
    public class TZSQLStorageFake : ITZStorage
    {
        public TZSQLStorageFake() {}

        #region StorageStorageNotYetImplemented
        public virtual void Dispose()
        {
        }

        public virtual TZShift GetTZShift(TZShift_Id id)
        {
            // Only this id is known; any other id returns null.
            if (id.Value() == 100000001)
            {
                TZShift ret = new TZShift(new TZShift_Id(100000001), "America/Costa_Rica", "CR", "UTC-6",
                    TimeSpan.FromHours(-6), TimeSpan.FromHours(-5), DateTime.Parse("20150509 02:30"), "test", "Central America Standard Time");
                return ret;
            }
            return null;
        }

        public virtual TZShift GetTZShiftByName(string olsonName)
        {
            // Only this exact, case-sensitive name is known.
            if (olsonName == "America/Managua")
            {
                TZShift ret = new TZShift(new TZShift_Id(100000134), "America/Managua", "CAST", "UTC-6",
                    TimeSpan.FromHours(-6), TimeSpan.FromHours(-5), new DateTime(2015, 05, 09, 02, 30, 00), "test", "Central America Standard Time");
                return ret;
            }
            return null;
        }

        /// <summary>
        /// The three records share one id but carry different system zone ids, so matching by
        /// system zone id still tells them apart.
        /// </summary>
        public virtual IEnumerable<TZShift> GetAllTZShifts()
        {
            List<TZShift> ret = new List<TZShift>();

            TZShift ret_CR = new TZShift(new TZShift_Id(100000001), "America/Costa_Rica", "CR", "UTC-6",
                TimeSpan.FromHours(-6), TimeSpan.FromHours(-5), DateTime.Parse("20150509 02:30"), "test", "Central America Standard Time");
            // Test record: current offset +1h with a local shift of 0h.
            TZShift ret_ES = new TZShift(new TZShift_Id(100000001), "Europe/Madrid", "ES", "UTC+1",
                TimeSpan.FromHours(1), TimeSpan.FromHours(0), DateTime.Parse("20150509 02:30"), "test", "Romance Standard Time");
            TZShift ret_ALL = new TZShift(new TZShift_Id(100000001), "America/Creston", "CA", "UTC-7",
                TimeSpan.FromHours(-7), TimeSpan.FromHours(-6), DateTime.Parse("20150509 02:30"), "test", "US Mountain Standard Time");

            ret.Add(ret_CR);
            ret.Add(ret_ES);
            ret.Add(ret_ALL);
            return ret;
        }

        /// <summary>
        /// Reports zero rows written regardless of the list, so the service result shows updated 0
        /// against the number of changed records.
        /// </summary>
        public int UpdateTZShift(IEnumerable<TZShift> list)
        {
            return 0;
        }
        public int UpdateZoneNameDefault(IEnumerable<TZFrameWork> fwTimeZones)
        {
            return 0;
        }

        public virtual TZShift_Id GetTZShift_Id_Of(TZCustomZoneName custom_id, TZCustomZoneNameClass catalog_code)
        {
            return new TZShift_Id(100000001);
        }

        public virtual IEnumerable<TZMapItem> LookupMapItems(TZMapLookupSpecification key)
        {
            List<TZMapItem> ret = new List<TZMapItem>();
            // All three items share one map code; two of them use the same key with different zone
            // names, so a lookup by key can match more than one item.
            TZMapItem map_CR = new TZMapItem(new TZMapCode("42"), "key_to_find", new TZCustomZoneName("CST"), new TZCustomZoneNameClass("USA"));
            TZMapItem map_ALL = new TZMapItem(new TZMapCode("42"), "key2", new TZCustomZoneName("PST"), new TZCustomZoneNameClass("USA"));
            TZMapItem map_ES = new TZMapItem(new TZMapCode("42"), "key_to_find", new TZCustomZoneName("EST"), new TZCustomZoneNameClass("USA"));
            ret.Add(map_CR);
            ret.Add(map_ALL);
            ret.Add(map_ES);
            return ret;
        }

        public IEnumerable<TZZoneName> GetZoneName()
        {
            TZCustomZoneNameClass mapCode = new TZCustomZoneNameClass("Default");
            return GetZoneNameByClass(mapCode);
        }

        public IEnumerable<TZZoneName> GetZoneNameByClass(TZCustomZoneNameClass znClass)
        {
            List<TZZoneName> ret = new List<TZZoneName>();
            return ret;
        }
        public IEnumerable<TZFrameWork> GetTZFrameworkList()
        {
            return new List<TZFrameWork>();
        }

        public IEnumerable<TZCustomShift> GetAllCustomTZShift(TZCustomZoneNameClass znClass)
        {
            return new List<TZCustomShift>();
        }

        public TZCustomShift GetCustomTZShift(TZCustomZoneNameClass znClass, TZShift_Id id)
        {
            return null;
        }

        public TZCustomShift GetCustomTZShift(TZCustomZoneNameClass znClass, string olsonName)
                {
            return null;
        }

        public IEnumerable<TZMapItem> GetTZDictionaries()
        {
            return new List<TZMapItem>();
        }

        /// <summary>
        /// Both overloads return null rather than an empty list.
        /// </summary>
        public IEnumerable<TZTimeRange> GetTZTimeRanges()
        {
            return null;
        }

        public IEnumerable<TZTimeRange> GetTZTimeRanges(string settingsName)
        {
            return null;
        }
        #endregion
    }
}
