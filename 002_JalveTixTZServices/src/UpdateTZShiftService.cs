/*
 * Brings the stored time-zone shifts into line with the host's system time zones. Apply reads the
 * system zones, refreshes the default zone display names in storage, then loads every stored shift
 * and compares each one with its system zone. Only the shifts that differ are written back, and
 * the result pairs the count storage reports as written with the number of changed shifts. Local
 * shifts are measured against the configured call-center zone's current offset. An empty zone
 * list, an empty shift table or any exception yields a faulted task holding a TZException with the
 * reason.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveTix.TZ.Services
{
    public class UpdateTZShiftService : IService<Nothing, UpdateTZResult>
    {

        TZConfiguration _config;
        ITZStorage _storage;
        ILogger _logger;

        public UpdateTZShiftService(TZConfiguration config, ITZStorage storage, ILogger logger)
        {
            _config = config;
            _storage = storage;
            _logger = logger;
        }

        public System.Threading.Tasks.Task<UpdateTZResult> Apply(Nothing nothing)
        {
            _logger.Trace("UpdateTZShiftService Start");
            // Stays -1 throughout and only appears in the failure trace.
            Nullable<int> iCodeReturn = -1;
            string sRazonError = "";
            try
            {
                // Obtain the system time zones from the Framework. They will be used as map definition.
                IEnumerable<TZFrameWork> fwTimeZones = GetFrameWorkZones();
                // With no system zones nothing can be matched, so the run fails before storage is
                // touched.
                if (fwTimeZones.Count() > 0)
                {
                    // Modify TZ_ZoneName (not exact Kronos_Name definition but better exported list)
                    int cntZoneNameUpdated = _storage.UpdateZoneNameDefault(fwTimeZones);
                    if (cntZoneNameUpdated > 0)
                    {
                        _logger.Trace("{0} DisplayName ZoneNames have been updated.", cntZoneNameUpdated);
                    }

                    IEnumerable<TZShift> currShifts = _storage.GetAllTZShifts();
                    // An empty shift table counts as a load failure, even though the display names
                    // above may already have been written.
                    if (currShifts.Count() > 0)
                    {
                        int updated = 0;
                        IEnumerable<TZShift> list = SearchForUpdate(fwTimeZones, currShifts);
                        // Storage is called only when some shift changed; the result pairs the
                        // rows storage wrote with the number of changed shifts.
                        if (list.Count() > 0)
                        {
                            updated = _storage.UpdateTZShift(list);
                        }
                        return Tasks.FromResult(new UpdateTZResult(updated, list.Count()));
                    }
                    else
                    {
                        sRazonError = "Error loading table TZ_Shift";
                    }
                }
                else
                {
                    sRazonError = "GetFrameWorkZones fails";
                }
                // Reached only on the two failure branches, because the success path has already
                // returned.
                _logger.Trace(string.Format("UpdateTZShiftService End: Code={0} => {1}", iCodeReturn, sRazonError));
            }
            catch (Exception ex)
            {
                _logger.Error("UpdateTZShiftService: " + ex.Message);
                // The exception's message becomes the TZException reason, so storage failures and
                // time-zone lookup failures are reported the same way.
                sRazonError = ex.Message;
            }
            return TaskFailed.FromException<UpdateTZResult>(new TZException(sRazonError));
        }

        public void Dispose()
        {
            // The storage passed in is disposed together with the service, so it should not be
            // used afterwards.
            _storage.Dispose();
        }

        protected IEnumerable<TZFrameWork> GetFrameWorkZones()
        {
            List<TZFrameWork> fwTimeZones = new List<TZFrameWork>();

            // Where the system lists IANA ids (Linux) while the tables hold Windows ids, each zone is
            // taken as its Windows zone, once per Windows id.
            IEnumerable<TimeZoneInfo> tzinfos = TimeZoneInfo.GetSystemTimeZones()
                .Select(tz => tz.HasIanaId && TimeZoneInfo.TryConvertIanaIdToWindowsId(tz.Id, out string winId) ? TimeZoneInfo.FindSystemTimeZoneById(winId) : tz)
                .GroupBy(tz => tz.Id).Select(g => g.First());
            foreach (TimeZoneInfo tz in tzinfos)
            {
                TZFrameWork fwTZ = new TZFrameWork();
                fwTZ.ID = tz.Id;
                fwTZ.DisplayName = tz.DisplayName;
                // UTC_Shift is the offset in effect now and includes daylight saving, while the
                // string below uses BaseUtcOffset and leaves it out.
                TimeSpan utc_shift = tz.GetUtcOffset(new DateTimeOffset(System.DateTime.UtcNow, TimeSpan.Zero));
                fwTZ.UTC_Shift = utc_shift;
                utc_shift = tz.BaseUtcOffset;
                // Minutes and seconds appear only when non-zero, for example -06:00 gives "UTC-6"
                // and +05:30 gives "UTC+5:30".
                fwTZ.UTC_Shift_Str = string.Format("UTC{0}{1}{2}{3}", (utc_shift.Hours >= 0 ? "+" : "-"), Math.Abs(utc_shift.Hours),
                    (utc_shift.Minutes != 0 ? string.Format(":{0:D2}", Math.Abs(utc_shift.Minutes)) : string.Empty),
                    (utc_shift.Seconds != 0 ? string.Format(":{0:D2}", Math.Abs(utc_shift.Seconds)) : string.Empty));
                fwTimeZones.Add(fwTZ);
            }
            return fwTimeZones;
        }

        protected IEnumerable<TZShift> SearchForUpdate(IEnumerable<TZFrameWork> fwTimeZones, IEnumerable<TZShift> tzShifts)
        {

            List<TZShift> updatedList = new List<TZShift>();
            // One local timestamp per run, so every shift changed in this batch gets the same
            // UpdatedOn.
            DateTime actualDate = DateTime.Now;

            // Read once, so every shift in the run is measured against the same call-center
            // offset.
            TimeSpan prgTZShift = GetCallCenterShift();
            foreach (TZShift tzShift in tzShifts)
            {
                // Matched on the system zone id with string.CompareTo, which compares under the
                // current culture; the first match wins.
                TZFrameWork fwTzShift = fwTimeZones.FirstOrDefault<TZFrameWork>(val => val.ID.CompareTo(tzShift.IdSystemTimeZone)==0);

                // A shift whose system zone is missing is logged and skipped, so it is neither
                // updated nor counted.
                if (fwTzShift == null)
                {
                    _logger.Error(string.Format("TZShift id {0}, OlsonName:{1} has an idSystemTimeZone: {2} not found in Framework's TimeZone list",
                        tzShift.Id, tzShift.OlsonName, tzShift.IdSystemTimeZone));
                    continue;
                }

                // Shift based on 'call center media' want to make localtimes compatible
                TimeSpan updShift = fwTzShift.UTC_Shift - prgTZShift;

                // Example: a zone now at UTC-6 with the call center at UTC+1 gives updShift -7h,
                // so a row already holding -6h, "UTC-6", -7h and a real UpdatedOn is skipped. An
                // UpdatedOn of MinValue always forces a rewrite.
                if (tzShift.UTC_Shift == fwTzShift.UTC_Shift &&
                    tzShift.UTC_Shift_str == fwTzShift.UTC_Shift_Str &&
                    tzShift.LocalShift == updShift &&
                    tzShift.UpdatedOn != null && tzShift.UpdatedOn != DateTime.MinValue)
                {
                    // This time zone is already OK
                    continue;
                }

                // Reasons are checked in order: a missing update time first, then a local-shift
                // change, and otherwise a UTC field change.
                tzShift.UpdatedReason = (tzShift.UpdatedOn == null || tzShift.UpdatedOn == DateTime.MinValue) ? "Initial update" :
                    (tzShift.LocalShift != updShift) ? "LocalShift updated (other data may have been updated as well)" :
                    "UTC_Shift and/or UTC_Shift_str updated";

                // The shift objects that came from storage are changed in place and returned as
                // the update list.
                tzShift.UTC_Shift = fwTzShift.UTC_Shift;
                tzShift.UTC_Shift_str = fwTzShift.UTC_Shift_Str;
                tzShift.LocalShift = updShift;
                tzShift.UpdatedOn = actualDate;
                updatedList.Add(tzShift);
            }
            return updatedList;
        }

        protected TimeSpan GetCallCenterShift()
        {
            // Zero is returned if the lookup yields null or no call-center zone was configured.
            TimeSpan prgTZShift = new TimeSpan(0);
            // A configured id that is not a system zone makes FindSystemTimeZoneById throw, and
            // Apply's catch turns that into a failed task.
            TimeZoneInfo BOTimeZone = _config.CallCenterTimeZone == null ? null : System.TimeZoneInfo.FindSystemTimeZoneById(_config.CallCenterTimeZone.Id);
            if (BOTimeZone != null)
            {
                // The current offset is used, so the result follows the call center's daylight
                // saving.
                prgTZShift = BOTimeZone.GetUtcOffset(new DateTimeOffset(System.DateTime.UtcNow, TimeSpan.Zero));
            }
            return prgTZShift;
        }

    }

}
