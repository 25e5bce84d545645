/*
 * Exposes progress only through callbacks: Update hands the DTO to a mutator, and Select projects
 * it.
 */
using System;

namespace JalveTix.Types.ImportCampaign.Contracts.V1
{
    public interface IImportingCampaign_Progress
    {
        ImportingCampaign_ProgressDTO Update(Action<ImportingCampaign_ProgressDTO> map);

        TResult Select<TResult>(Func<ImportingCampaign_ProgressDTO, TResult> map);
    }
}
