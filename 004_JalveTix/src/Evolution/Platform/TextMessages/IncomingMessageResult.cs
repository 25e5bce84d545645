using JalveTix.Types.Activities.Dialog;
using JalveTix.Types.Event;
using System;


namespace Evolution.Platform.TextMessages
{
    /// <summary>
    /// Результат сообщения о входящем чат сообщении.
    /// Содержит сведения о диалоге, к которому относится входящее сообщение.
    /// </summary>
    public class IncomingMessageResult
    {
        /// <summary>
        /// Диалог к относится входящее сообщение. Представлен в формате Data Transfer Object.
        /// </summary>
        public DialogDTO Dialog { get; set; }        
    }
}
