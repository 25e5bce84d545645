namespace Evolution.Platform.TextMessages
{
    using System;
    using System.Collections.Generic;
    using ZALTEVAN.Core.Message;
    using JalveTix.Types.Event;
    using JalveTix.Types.Activities.Dialog;


    /// <summary>
    /// Событие о входящем текстовом сообщении.
    /// </summary>
    public class IncomingTextMessageEvent : IMessage, IDomainEvent
    {
        /// <summary>        
        /// Идентификатор события.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Получаемое сообщение
        /// </summary>
        public TextMessage Message { get; set; }
              
        /// <summary>
        /// Идентификатор приложения в пуле которого необходимо определить и загрузить диалог        
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// Обновления контекста для данного сообщения
        /// </summary>
        public Dictionary<string, System.Object> MessageContextUpdate { get; set; }

        /// <summary>
        /// Вызывается перед сохранением сообщения
        /// </summary>
        public Action<TextMessage, DialogDTO> OnBeforeSaveMessage { get; set; }
    }
}
