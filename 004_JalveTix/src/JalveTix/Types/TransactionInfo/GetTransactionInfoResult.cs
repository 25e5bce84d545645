using System;

namespace JalveTix.Types.TransactionInfo
{
    /// <summary>
    /// Request para obtener una informacion de la transaccion.
    /// </summary>
    public class GetTransactionInfoRequest
    {
        /// <summary>
        /// Identificador de la transacción que se quiere consultar.
        /// </summary>
        public long TransactionId { get; set; }

        /// <summary>
        /// Dirección de la informacion que se desa obtener.
        /// </summary>
        public Uri Key { get; set; }
    }

    /// <summary>
    /// Echoes the request's TransactionId and Key so a caller can match each result to its request.
    /// </summary>
    public class GetTransactionInfoResult : GetTransactionInfoRequest
    {
        public GetTransactionInfoResult(){}
        /// <summary>
        /// Copies only the identifying fields from req; req must not be null.
        /// </summary>
        public GetTransactionInfoResult(GetTransactionInfoRequest req, string value)
        {
            TransactionId = req.TransactionId;
            Key = req.Key;
            Value = value;
        }

        /// <summary>
        /// Valor de la propiedad en formato de texto.
        /// </summary>
        public string Value { get; set; }
    }
}
