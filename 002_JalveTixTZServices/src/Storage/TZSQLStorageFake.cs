using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;

using JalveTix.Types.TZ;

namespace JalveTix.TZ.Services.Storage
{
    /// <summary>
    /// In-memory storage over its own rows of TZ_Shift and TZ_ZoneName, filled once per instance with
    /// fixed test data: reads look them up and hand out copies, and the updates write to them as the
    /// SQL storage's UPDATEs do, returning how many rows they changed.
    /// </summary>
    public class TZSQLStorageFake : ITZStorage
    {
        private List<TZShift> _shifts = Shifts();
        private readonly List<TZZoneName> _zoneNames = ZoneNames();

        public TZSQLStorageFake() {}

        #region StorageStorageNotYetImplemented
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// The row with this id; null when there is none.
        /// </summary>
        public virtual TZShift GetTZShift(TZShift_Id id)
        {
            return _shifts.Where(tz => tz.Id.Equals(id)).Select(Copy).FirstOrDefault();
        }

        /// <summary>
        /// The row with this exact, case-sensitive Olson name; null when there is none.
        /// </summary>
        public virtual TZShift GetTZShiftByName(string olsonName)
        {
            return _shifts.Where(tz => tz.OlsonName == olsonName).Select(Copy).FirstOrDefault();
        }

        /// <summary>
        /// The three records, each with its own id and system zone id, in the order of their offsets
        /// as storage returns them.
        /// </summary>
        public virtual IEnumerable<TZShift> GetAllTZShifts()
        {
            return _shifts.Select(Copy).ToList();
        }

        private static List<TZShift> Shifts()
        {
            List<TZShift> ret = new List<TZShift>();

            TZShift ret_CR = new TZShift(new TZShift_Id(100000001), "America/Costa_Rica", "CR", "UTC-6",
                TimeSpan.FromHours(-6), TimeSpan.FromHours(-5), new DateTime(2015, 05, 09, 02, 30, 00), "test", "Central America Standard Time");
            // Test record: current offset +1h with a local shift of 0h.
            TZShift ret_ES = new TZShift(new TZShift_Id(100000002), "Europe/Madrid", "ES", "UTC+1",
                TimeSpan.FromHours(1), TimeSpan.FromHours(0), new DateTime(2015, 05, 09, 02, 30, 00), "test", "Romance Standard Time");
            TZShift ret_ALL = new TZShift(new TZShift_Id(100000003), "America/Creston", "CA", "UTC-7",
                TimeSpan.FromHours(-7), TimeSpan.FromHours(-6), new DateTime(2015, 05, 09, 02, 30, 00), "test", "US Mountain Standard Time");

            ret.Add(ret_ALL);
            ret.Add(ret_CR);
            ret.Add(ret_ES);
            return ret;
        }

        private static TZShift Copy(TZShift tz)
        {
            return new TZShift(tz.Id, tz.OlsonName, tz.Abbreviation, tz.UTC_Shift_str, tz.UTC_Shift, tz.LocalShift, tz.UpdatedOn, tz.UpdatedReason, tz.IdSystemTimeZone);
        }

        /// <summary>
        /// Replaces the rows with the ids of the given shifts; returns how many rows it wrote.
        /// </summary>
        public int UpdateTZShift(IEnumerable<TZShift> list)
        {
            // A new list, so that reads running meanwhile keep enumerating the old one.
            List<TZShift> rows = new List<TZShift>(_shifts);
            int count = 0;
            foreach (TZShift tz in list)
            {
                int i = rows.FindIndex(row => row.Id.Equals(tz.Id));
                if (i >= 0)
                {
                    rows[i] = Copy(tz);
                    ++count;
                }
            }
            _shifts = rows;
            return count;
        }

        /// <summary>
        /// Sets DisplayName on the 'Default' rows whose CustomName is a framework zone's ID and whose
        /// DisplayName differs or is null; returns how many rows it changed.
        /// </summary>
        public int UpdateZoneNameDefault(IEnumerable<TZFrameWork> fwTimeZones)
        {
            int count = 0;
            IEnumerable<TZZoneName> defaults = GetZoneName();
            foreach (TZFrameWork fwTZ in fwTimeZones)
            {
                foreach (TZZoneName zn in defaults.Where(zn => zn.CustomName._value.Value() == fwTZ.ID && zn.DisplayName != fwTZ.DisplayName))
                {
                    zn.DisplayName = fwTZ.DisplayName;
                    ++count;
                }
            }
            return count;
        }

        public virtual TZShift_Id GetTZShift_Id_Of(TZCustomZoneName custom_id, TZCustomZoneNameClass catalog_code)
        {
            return _zoneNames.Where(zn => zn.CustomName.Equals(custom_id) && zn.Class.Equals(catalog_code))
                .Select(zn => zn.IdTimeZoneShift).FirstOrDefault();
        }

        /// <summary>
        /// Like TZ_Map: the items of the map code whose key is a prefix of the key being looked up.
        /// </summary>
        public virtual IEnumerable<TZMapItem> LookupMapItems(TZMapLookupSpecification key)
        {
            return MapItems().Where(it => it.MapCode.Equals(key.MapCode) && key.KeyToFind.StartsWith(it.MapKey, StringComparison.Ordinal));
        }

        private static List<TZMapItem> MapItems()
        {
            List<TZMapItem> ret = new List<TZMapItem>();
            // All four items share one map code; two of them use the same key with different zone
            // names, so a lookup by key can match more than one item; "key" prefixes the others.
            TZMapItem map_CR = new TZMapItem(new TZMapCode("42"), "key_to_find", new TZCustomZoneName("CST"), new TZCustomZoneNameClass("USA"));
            TZMapItem map_ALL = new TZMapItem(new TZMapCode("42"), "key2", new TZCustomZoneName("PST"), new TZCustomZoneNameClass("USA"));
            TZMapItem map_ES = new TZMapItem(new TZMapCode("42"), "key_to_find", new TZCustomZoneName("EST"), new TZCustomZoneNameClass("USA"));
            ret.Add(map_CR);
            ret.Add(map_ALL);
            ret.Add(map_ES);
            ret.Add(new TZMapItem(new TZMapCode("42"), "key", new TZCustomZoneName("MST"), new TZCustomZoneNameClass("USA")));
            return ret;
        }

        public IEnumerable<TZZoneName> GetZoneName()
        {
            TZCustomZoneNameClass mapCode = new TZCustomZoneNameClass("Default");
            return GetZoneNameByClass(mapCode);
        }

        public IEnumerable<TZZoneName> GetZoneNameByClass(TZCustomZoneNameClass znClass)
        {
            return _zoneNames.Where(zn => zn.Class.Equals(znClass)).ToList();
        }

        /// <summary>
        /// TZ_ZoneName rows: the 'Default' class names each shift by its system zone id, the "USA"
        /// class by the names the map items use.
        /// </summary>
        private static List<TZZoneName> ZoneNames()
        {
            List<TZZoneName> ret = new List<TZZoneName>();
            ret.Add(ZoneName("Default", "US Mountain Standard Time", 100000003, "(UTC-07:00) Arizona"));
            ret.Add(ZoneName("Default", "Central America Standard Time", 100000001, "(UTC-06:00) Central America"));
            ret.Add(ZoneName("Default", "Romance Standard Time", 100000002, null));
            ret.Add(ZoneName("USA", "MST", 100000003, ""));
            ret.Add(ZoneName("USA", "CST", 100000001, "Central"));
            return ret;
        }

        private static TZZoneName ZoneName(string znClass, string customName, long idTimeZoneShift, string displayName)
        {
            return new TZZoneName { Class = new TZCustomZoneNameClass(znClass), CustomName = new TZCustomZoneName(customName),
                IdTimeZoneShift = new TZShift_Id(idTimeZoneShift), DisplayName = displayName };
        }

        /// <summary>
        /// One row per 'Default' name with its shift's offset, in offset order; DisplayName is not read.
        /// </summary>
        public IEnumerable<TZFrameWork> GetTZFrameworkList()
        {
            return GetAllTZShifts().Join(GetZoneName(), tz => tz.Id, zn => zn.IdTimeZoneShift, (tz, zn) => new TZFrameWork
                { ID = zn.CustomName._value.Value(), UTC_Shift = tz.UTC_Shift, UTC_Shift_Str = tz.UTC_Shift_str, IdTimeZoneShift = tz.Id }).ToList();
        }

        /// <summary>
        /// The shifts that have a name in the class, in offset order, labelled by that name.
        /// </summary>
        public IEnumerable<TZCustomShift> GetAllCustomTZShift(TZCustomZoneNameClass znClass)
        {
            return GetAllTZShifts().Join(GetZoneNameByClass(znClass), tz => tz.Id, zn => zn.IdTimeZoneShift, (tz, zn) => CustomShift(tz, Label(zn))).ToList();
        }

        /// <summary>
        /// Throws when no shift has the id; a shift with no name in the class keeps its Olson name as label.
        /// </summary>
        public TZCustomShift GetCustomTZShift(TZCustomZoneNameClass znClass, TZShift_Id id)
        {
            TZShift tz = GetAllTZShifts().First(value => value.Id.Equals(id));
            return CustomShift(tz, Label(GetZoneNameByClass(znClass).FirstOrDefault(zn => zn.IdTimeZoneShift.Equals(tz.Id))));
        }

        /// <summary>
        /// As by id; a shift with no name of its own in the class takes the class's name for its system zone id.
        /// </summary>
        public TZCustomShift GetCustomTZShift(TZCustomZoneNameClass znClass, string olsonName)
                {
            TZShift tz = GetAllTZShifts().First(value => value.OlsonName == olsonName);
            var names = GetZoneNameByClass(znClass);
            return CustomShift(tz, Label(names.FirstOrDefault(zn => zn.IdTimeZoneShift.Equals(tz.Id))
                ?? names.FirstOrDefault(zn => zn.CustomName._value.Value() == tz.IdSystemTimeZone)));
        }

        /// <summary>
        /// The zone name's DisplayName, or its CustomName when that is empty; null without a zone name.
        /// </summary>
        private static string Label(TZZoneName zn)
        {
            if (zn == null)
                return null;
            return string.IsNullOrEmpty(zn.DisplayName) ? zn.CustomName._value.Value() : zn.DisplayName;
        }

        /// <summary>
        /// As TZCustomShift_DTO.Convert: an empty label leaves the Olson name in place.
        /// </summary>
        private static TZCustomShift CustomShift(TZShift tz, string label)
        {
            TZCustomShift tzCustomShift = new TZCustomShift(tz);
            if (!string.IsNullOrEmpty(label))
            {
                tzCustomShift.LabelZoneName = label;
            }
            return tzCustomShift;
        }

        /// <summary>
        /// The distinct map codes, without keys.
        /// </summary>
        public IEnumerable<TZMapItem> GetTZDictionaries()
        {
            return MapItems().Select(it => it.MapCode.Value()).Distinct()
                .Select(code => new TZMapItem(new TZMapCode(code), null, null, null)).ToList();
        }

        /// <summary>
        /// The distinct settings names, without the other fields.
        /// </summary>
        public IEnumerable<TZTimeRange> GetTZTimeRanges()
        {
            return TimeRanges().Select(tr => tr.Name).Distinct().Select(name => TimeRange(name, 0, 0, 0)).ToList();
        }

        /// <summary>
        /// The rows of one settings name; the name is trimmed and a null name throws.
        /// </summary>
        public IEnumerable<TZTimeRange> GetTZTimeRanges(string settingsName)
        {
            string name = settingsName.Trim();
            return TimeRanges().Where(tr => tr.Name == name).ToList();
        }

        private static List<TZTimeRange> TimeRanges()
        {
            List<TZTimeRange> ret = new List<TZTimeRange>();
            ret.Add(TimeRange("Campaign", 100000001, 9, 21));
            ret.Add(TimeRange("Campaign", 100000002, 10, 20));
            ret.Add(TimeRange("Weekend", 100000001, 11, 14));
            return ret;
        }

        /// <summary>
        /// TZTimeRange has only private setters (storage fills it by reflection), so it is filled the same way.
        /// </summary>
        private static TZTimeRange TimeRange(string name, long timeZoneShiftId, int hCallFrom, int hCallUpto)
        {
            TZTimeRange range = new TZTimeRange();
            typeof(TZTimeRange).GetProperty("Name").SetValue(range, name);
            typeof(TZTimeRange).GetProperty("TimeZoneShiftId").SetValue(range, timeZoneShiftId);
            typeof(TZTimeRange).GetProperty("HCallFrom").SetValue(range, hCallFrom);
            typeof(TZTimeRange).GetProperty("HCallUpto").SetValue(range, hCallUpto);
            return range;
        }
        #endregion
    }
}
