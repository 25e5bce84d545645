using System;
using System.Xml.Serialization;

namespace Evolution.Platform.Protocols.Evoserver
{
    /// <summary>
    /// Numeric values are part of the contract; renumbering changes what peers receive.
    /// </summary>
    [Serializable]
    public enum ETransactionValidationResult
    {
        /// <summary>
        /// Valor de contacto denegado.
        /// </summary>
        ETVR_DENIED = 0x00,

        /// <summary>
        /// Valor de contacto validado.
        /// </summary>
        ETVR_VALIDATED = 0x01,
    }
}
