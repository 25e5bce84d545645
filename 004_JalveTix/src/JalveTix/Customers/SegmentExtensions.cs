/*
 * Maps a tbSegmentos row to a SegmentDTO, replaces null columns with defaults, and fills the
 * counters object that the constructor created.
 */
using JalveTix.Types.Data.MsSql;
using System.Collections.Generic;

namespace JalveTix.Customers
{
    public static class SegmentExtensions
    {
        public static SegmentDTO AsSegmentDTO(this tbSegmentos seg)
        {
            // A null row gives null, so callers must check the result.
            if (seg == null) return null;
            var result = new SegmentDTO(seg.IdSegmento, seg.IdCampanya, seg.Atributo_Segmento);
            // Null or 0 gives false; any other value gives true.
            result.IsDefault = !seg.bDefault.HasValue ? false : seg.bDefault.Value == 0 ? false : true;
            result.Name = seg.NombreSegmento;
            // A null status becomes 0, which matches no StatusEnum value.
            result.Status = seg.IdEstado.GetValueOrDefault();
            // A null weight becomes 100, while a stored 0 stays 0.
            result.Weight = seg.nPeso.HasValue ? seg.nPeso.GetValueOrDefault() : 100 /* DEFAULT WEIGHT */;
            result.Priority = seg.nPrioridad;
            result.CurrentQuota = seg.nCuota;
            result.MaxQuota = seg.nCuotaMaxima;
            result.SegmentType = seg.nTipoSegmento;
            result.sQuery = seg.sQuery;
            result.LastRunDateTime = seg.tEjecucion;

            // Writes into the object created by the constructor; each null counter column becomes
            // 0.
            var counters = result.SegmentCounters;
            counters.AgPlanCount = seg.nAgPlan.GetValueOrDefault();
            counters.NoPlanCount = seg.nNoPlan.GetValueOrDefault();
            counters.SysPlanCount = seg.nSysPlan.GetValueOrDefault();
            counters.PausedByUserCount = seg.nRecPausedByUser.GetValueOrDefault();
            counters.ClosedBySysCount = seg.nRecClosedBySys.GetValueOrDefault();
            counters.ClosedByUserCount = seg.nRecClosedByUser.GetValueOrDefault();

            return result;
        }
    }
}
