/*
 * Declares the EModoMarcacion values. Members run 0 to 4 implicitly, then AGENTLESS jumps to 6.
 */
using JalveTix.Types.DNC.Contracts.V1;

namespace JalveTix.Types.Transaction
{
    public enum EModoMarcacion
    {
        EMM_NULL = 0,
        EMM_VP,
        EMM_VP_AUTO,
        EMM_PROGRESIVO,
        EMM_PREDICTIVO,
        EMM_AGENTLESS = 6
    }
}
