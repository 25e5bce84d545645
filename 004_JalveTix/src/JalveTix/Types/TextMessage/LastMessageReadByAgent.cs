namespace JalveTix.Types.TextMessage
{
    public class LastMessageReadByAgent : IHaveRoomId
    {
        public string RoomId { get; set; }

        /// <summary>
        /// El UserId del agente que lee.
        /// </summary>
        public string UserId { get; set; }
        public long SeqNo { get; set; }
    }
}
