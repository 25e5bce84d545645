namespace Evolution.Platform.TextMessages
{
    ///<summary>
    ///Сообщение сообщает о том, что чат был перезапущен с PUID oldchatPUID на новый PUID
    ///</summary>
    public class ChatRestarted: IChatEvt
    {
        /// <summary>
        /// Both identifiers are stored as given with no check, so either may be null or equal to
        /// the other.
        /// </summary>
        public ChatRestarted(string oldChatPUID, string newChatPUID)
        { 
            OldChatPUID = oldChatPUID;
            NewChatPUID = newChatPUID;
        }

        /// <summary>
        /// Идентификатор чата, который вышел из строя и перезапускается
        /// </summary>
        public string OldChatPUID { get; set; }

        /// <summary>
        /// Идентификатор вновь созданного чата
        /// </summary>
        public string NewChatPUID { get; set; }    
    }
}
