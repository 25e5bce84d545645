namespace Evolution.Platform.TextMessages
{
    /// <summary>
    /// Attachment of text message
    /// </summary>
    public class TextMessageAttachment
    {
        /// <summary>
        /// Generic type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Generic content value
        /// </summary>
        public string Content { get; set; }  
    
        /// <summary>
        /// Generic filename for attachments
        /// </summary>
        public string FileName { get; set; }      
    }
}
