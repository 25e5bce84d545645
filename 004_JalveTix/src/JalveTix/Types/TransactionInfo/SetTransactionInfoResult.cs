using System;

namespace JalveTix.Types.TransactionInfo
{
    /// <summary>
    /// Writes a text value at the address Key of a transaction's information.
    /// </summary>
    public class SetTransactionInfoRequest
    {
        /// <summary>
        /// Identificador de la transacción que se quiere consultar.
        /// </summary>
        public long TransactionId { get; set; }

        /// <summary>
        /// Dirección de la informacion que se desa obtener.
        /// </summary>
        public Uri Key { get; set; }

        /// <summary>
        /// Valor de la propiedad en formato de texto.
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// Empty on purpose: success is signalled by the reply itself.
    /// </summary>
    public class SetTransactionInfoResult
    {
    }
}
