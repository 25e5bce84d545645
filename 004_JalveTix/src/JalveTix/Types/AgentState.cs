/*
 * Enumerates agent states with values stepping by 16 from 0 to 160, so every value has its low
 * four bits clear.
 */
namespace JalveTix.Types
{
    [System.Serializable]
    public enum AgentState
    {
        EEA_NULL            =  0,
        EEA_DESCONECTADO    = 16,
        EEA_NO_DISPONIBLE   = 32,
        EEA_DISPONIBLE      = 48,
        EEA_EN_VISTA_PREVIA = 64,
        EEA_EN_LLAMADA      = 80,
        EEA_EN_HOLD         = 96,
        EEA_EN_TIEMPO_ADMIN = 112,
        EEA_CONECTADO       = 128,
        EEA_INACTIVO        = 144,
        EEA_IDLE            = 160,
    }
}
