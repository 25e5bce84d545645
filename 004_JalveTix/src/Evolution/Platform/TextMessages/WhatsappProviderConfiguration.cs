namespace Evolution.Platform.TextMessages
{
    /// <summary>
    /// Данная конфигурация необходима модулю коммуникации для настройки
    /// и подключения к системе обработки сообщений WhatsApp
    /// </summary>
    public class WhatsappProviderConfiguration
    {

        /// <summary>
        /// Адрес сервера на котором расположен клиент обмена сообщениями
        /// WhatsApp. Необходимо указать с портом, указав его номер и превысить двоеточием,
        /// например "localhost:3030" или "127.0.0.1:5000".
        /// </summary>
        public string ServerAddress { get; set; }

        /// <summary>
        /// Номер телефона WhatsApp клиента, обслуживаемого
        /// на сервере указанном в поле ServerAddress
        /// </summary>
        public string PhoneNumber { get; set; }        
    }
}
