namespace Evolution.Platform.TextMessages
{
    /// <summary>
    /// Chat participant with a display name, an id and a UserType property.
    /// </summary>
    public class ChatUser
    {
        public string DisplayName {get; set;}
        public string Id {get; set;}

        /// <summary>
        /// Plain integer with no enumeration or range check in this type.
        /// </summary>
        public int UserType { get; set; }    
    }
}
