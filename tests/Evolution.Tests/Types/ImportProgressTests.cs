/*
 * Checks two import types: progress counters that add into a separate snapshot, and the locator
 * row that maps to its DTO and back with the same values.
 */
using JalveTix.Customers;
using JalveTix.Types.Data.MsSql;
using JalveTix.Types.ImportCampaign.Contracts.V1;
using Xunit;

namespace Evolution.Tests.Types
{
    public class ImportProgressTests
    {
        [Fact]
        public void Progress_Accumulate_adds_counters_and_returns_a_snapshot()
        {
            var total = new ImportingCampaign_ProgressDTO { Processed = 10, Inserted = 6, Updated = 2, WithPhoneError = 1, WithOtherError = 1, WithoutTZ = 3, RecsToProcess = 100 };

            var snapshot = total.Accumulate(new ImportingCampaign_ProgressDTO { Processed = 5, Inserted = 4, WithTZError = 1, WithoutTZ = 1, WeAreDone = true });
            // Changing the total after Accumulate must not reach the snapshot, which is why
            // Processed is expected as 15 and not 115.
            total.Processed += 100;

            Assert.Equal((15L, 10L, 2L, 4L, 100), (snapshot.Processed, snapshot.Inserted, snapshot.Updated, snapshot.WithoutTZ, snapshot.RecsToProcess));
            Assert.True(snapshot.WeAreDone);
            // 3 is the phone, other and TZ error counters summed at 1 each, so WithoutTZ's 4 is
            // not part of it.
            Assert.Equal(3, snapshot.ErrorsCount());
        }

        [Fact]
        public void Locator_row_and_dto_map_both_ways()
        {
            var row = new tbLocalizador
            {
                idLocalizador = 11, idSujeto = 7, nOrden = 2, idEstado = 1, idTipo = 3, Localizador = "915551234",
                Observaciones = "home", idFinal = 40, nConsecutivos = 5, bPrincipal = 1, SourceOrder = 4
            };

            var dto = row.ToLocatorDTO();
            Assert.Equal((11L, 7L, 2, 1, 3, "915551234", "home"), (dto.LocatorId, dto.CustomerId, dto.PositionOrder, dto.Status, dto.LocatorType, dto.LocatorAddress, dto.Description));
            // bPrincipal 1 reads as top priority, and the nullable idFinal becomes a resolution
            // code with a value.
            Assert.Equal((40L, 5, true, 4), (dto.LastResolutionCode.Value, dto.Sequential, dto.IsTopPriorityLocator, dto.SourceOrder));

            var back = dto.ToTbLocalizador();
            Assert.Equal((11L, 7L, 2, 1, 3, "915551234", "home"), (back.idLocalizador, back.idSujeto, back.nOrden, back.idEstado, back.idTipo, back.Localizador, back.Observaciones));
            Assert.Equal((40L, 5, 1, 4), (back.idFinal.Value, back.nConsecutivos, back.bPrincipal, back.SourceOrder.Value));

            row.SourceOrder = null;
            // A null SourceOrder maps to 0 in the DTO.
            Assert.Equal(0, row.ToLocatorDTO().SourceOrder);
        }
    }
}
