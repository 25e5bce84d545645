/*
 * Defines the request and response bodies exchanged with the generic connector for fetching an
 * attachment, receiving a message and sending one. Constructors pre-create the nested objects so
 * callers can fill them in place. Receive traffic carries a flat message_context_update and a
 * ReceiveMetaDTO with a string timestamp. Get-attachment and send requests carry a two-level
 * message_context and a RequestMeta with a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evolution.Platform.TextMessages.GenericConector
{
    [DataContract]
    public class GetAttachmentRequestDTO
    {
        [DataMember(Name = "attachment_id")]
        public string AttachmentId { get; set; }

        /// <summary>
        /// A two-level map in which the outer key selects an inner dictionary of named values that
        /// may hold any object type.
        /// </summary>
        [DataMember(Name = "message_context")]
        public Dictionary<string, Dictionary<string, Object>> MessageContext { get; set; }

        [DataMember(Name = "meta")]
        public RequestMeta Meta { get; set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса Request.
        /// </summary>
        public GetAttachmentRequestDTO()
        {
            MessageContext = new Dictionary<string, Dictionary<string, Object>>();
            Meta = new RequestMeta();
        }
        
    }
  
    [DataContract]
    public class GetAttachmentResponseDTO
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса Response.
        /// </summary>
        public GetAttachmentResponseDTO()
        {            
        }
       
        /// <summary>
        /// The empty constructor sets nothing, so Content and mimeType stay null until assigned.
        /// </summary>
        [DataMember(Name = "content")]
        public byte[] Content { get; set; }       
       
        /// <summary>
        /// Has no DataMember name, unlike Content, so its wire name is the property name itself.
        /// </summary>
        [DataMember]
        public string mimeType { get; set; }
    }
    
    
    [DataContract]
    public class ReceiveRequestDTO
    {        
        [DataMember(Name = "message")]
        public GenericMessage Message { get; set; }

        [DataMember(Name = "message_context_update")]
        public Dictionary<string, System.Object> MessageContextUpdate { get; set; }

        [DataMember(Name = "meta")]
        public ReceiveMetaDTO Meta { get; set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса Request.
        /// </summary>
        public ReceiveRequestDTO()
        {
            // Creating the GenericMessage here also gives Message.Attachments and
            // Message.MessageData as empty collections.
            Message = new GenericMessage();
            MessageContextUpdate = new Dictionary<string, object>();
            Meta = new ReceiveMetaDTO();
        }

        public override string ToString()
        {
 	        // Delegates to the GenericMessage summary, so Message must be non-null.
 	        return Message.ToString();
        }
    }

    [DataContract]
    public class ReceiveResponseDTO
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса ReceiveResponse.
        /// </summary>
        public ReceiveResponseDTO()
        {
            // DialogContext is a public field, not a property, but the DataMember attribute still
            // includes it in the contract.
            DialogContext = new Dictionary<string, Dictionary<string, Object>>();
        }

        /// <summary>
        /// Контекст диалогов
        /// </summary>
        [DataMember(Name = "dialog_context")]
        public Dictionary<string, Dictionary<string, Object>> DialogContext;
    }
        
    [DataContract]
    public class SendRequestDTO
    {        
        [DataMember(Name = "message")]
        public GenericMessage Message { get; set; }
       
        [DataMember(Name = "message_context")]
        public Dictionary<string, Dictionary<string, Object>> MessageContext { get; set; }

        [DataMember(Name = "meta")]
        public RequestMeta Meta { get; set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса Request.
        /// </summary>
        public SendRequestDTO()
        {
            Message = new GenericMessage();
            MessageContext = new Dictionary<string, Dictionary<string, Object>>();
            Meta = new RequestMeta();
        }
    }

    [DataContract]
    public class  SendResponseDTO
    {      
        /// <summary>
        /// There is no constructor, so MessageContextUpdate starts null, unlike ReceiveRequestDTO's
        /// member with the same wire name.
        /// </summary>
        [DataMember(Name = "message_context_update")]
        public Dictionary<string, System.Object> MessageContextUpdate { get; set; }
    }

}
