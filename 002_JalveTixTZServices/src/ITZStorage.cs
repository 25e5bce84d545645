/*
 * Declares the storage contract for time-zone shift data: lookups by id or Olson name, zone names
 * per class, map items, framework zone lists and named time ranges, plus two bulk update
 * operations. Implementations are disposable, so callers can release them with using.
 */
using JalveTix.Types.TZ;
using System;
using System.Collections.Generic;

namespace JalveTix.TZ.Services {
    public interface ITZStorage : IDisposable {
        IEnumerable<TZShift> GetAllTZShifts();
        int UpdateTZShift(IEnumerable<TZShift> list);
        int UpdateZoneNameDefault(IEnumerable<TZFrameWork> fwTimeZones);
        TZShift GetTZShift(TZShift_Id id);
        TZShift GetTZShiftByName(string olsonName);

        /// <summary>
        /// Resolves a custom zone name within a class to the id of the shift it points at.
        /// </summary>
        TZShift_Id GetTZShift_Id_Of(TZCustomZoneName custom_name_id, TZCustomZoneNameClass catalog_code);

        IEnumerable<TZMapItem> LookupMapItems(TZMapLookupSpecification key);
        IEnumerable<TZMapItem> GetTZDictionaries();

        IEnumerable<TZZoneName> GetZoneName();
        IEnumerable<TZZoneName> GetZoneNameByClass(TZCustomZoneNameClass znClass);
        IEnumerable<TZCustomShift> GetAllCustomTZShift(TZCustomZoneNameClass znClass);
        TZCustomShift GetCustomTZShift(TZCustomZoneNameClass znClass, TZShift_Id id);
        TZCustomShift GetCustomTZShift(TZCustomZoneNameClass znClass, string olsonName);
        IEnumerable<TZFrameWork> GetTZFrameworkList();

        IEnumerable<TZTimeRange> GetTZTimeRanges();
        IEnumerable<TZTimeRange> GetTZTimeRanges(string settingsName);
    }
}
