/*
 * Contracts for media gateways: chat event values wrapped in a named ChatEvent, incoming and
 * outgoing message payloads, transaction-closed notifications, connector info and survey
 * exchanges. ChatEventExtension turns each of the five event value types into a ChatEvent whose
 * Name is the matching constant. ContentFormat then labels a ChatEvent by that name. The
 * DataContract classes fix their wire member names with DataMember attributes, snake_case for
 * incoming messages and camelCase for connector and survey DTOs; the other classes set no such
 * names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Evolution.Platform.TimeLine;
using Evolution.Platform.TextMessages;

namespace Evolution.Types
{
    using Evolution.Types.MediaGateways;

    /// <summary>
    /// The overload is chosen by the argument's static type at compile time, so a value held in an
    /// object variable cannot use these methods.
    /// </summary>
    public static class ChatEventExtension
    {
        public static ChatEvent ToChatEvent(this TextMessageEventValue textMessageEventValue)
        {
            return new ChatEvent(ChatEvent.TextMessageEvent, textMessageEventValue);
        }
        public static ChatEvent ToChatEvent(this UserDisconnectedEventValue userDisconnectedEventValue)
        {
            return new ChatEvent(ChatEvent.UserDisconnectedEvent, userDisconnectedEventValue);
        }
        public static ChatEvent ToChatEvent(this UserJoinedEventValue userJoinedEventValue)
        {
            return new ChatEvent(ChatEvent.UserJoinedEvent, userJoinedEventValue);
        }
        public static ChatEvent ToChatEvent(this UserTypingChangedEventValue userTypingChangedEvent)
        {
            return new ChatEvent(ChatEvent.UserTypingChanged, userTypingChangedEvent);
        }
        public static ChatEvent ToChatEvent(this ChatRoomClosedEventValue chatRoomClosedEventValue)
        {
            return new ChatEvent(ChatEvent.ChatRoomClosedEvent, chatRoomClosedEventValue);
        }

    }
}

namespace Evolution.Types.MediaGateways
{
    public class ContentFormat
    {
        public ContentFormat()
        {
        }

        /// <summary>
        /// FormatType copies the event's Name, so an event built through ChatEventExtension yields
        /// one of the ChatEvent constants here.
        /// </summary>
        public ContentFormat(ChatEvent chatEvent)
        {
            FormatType = chatEvent.Name;
            FormatValue = chatEvent;
        }


        public string FormatType { get; set; }
        public ChatEvent FormatValue { get; set; }
    }


    /// <summary>
    /// Value is typed as object, so Name is what tells which value class it holds when the event
    /// comes from ChatEventExtension.
    /// </summary>
    public class ChatEvent
    {
        public const string ChatRoomClosedEvent = "ChatRoomClosedEvent";
        public const string UserJoinedEvent = "UserJoinedEvent";
        /// <summary>
        /// The field is named UserTypingChanged, but its text is "UserTypingChangedEvent", and that
        /// text is what travels in Name and FormatType.
        /// </summary>
        public const string UserTypingChanged = "UserTypingChangedEvent";
        public const string UserDisconnectedEvent = "UserDisconnectedEvent";
        public const string TextMessageEvent = "TextMessageEvent";

        /// <summary>
        /// There is no parameterless constructor, so every instance receives its name and value
        /// here.
        /// </summary>
        public ChatEvent(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public object Value { get; set; }
        public string Name { get; set; }
    }
    public class TextMessageEventValue
    {
        /// <summary>
        /// Starts null; a text event without formatting simply leaves it unset.
        /// </summary>
        public MessageFormatOptions MessageFormatOptions { get; set; }
        public bool IsDeleted { get; set; }

        public TextMessageEventValue()
        {
        }

    }
    /// <summary>
    /// Public fields rather than properties; unset, they stay false, null and 0.
    /// </summary>
    public class MessageFormatOptions
    {
        public bool Bold;
        public string Color;
        public string FontName;
        public int FontSize;
        public bool Italic;
        public bool Underline;

        public MessageFormatOptions()
        {
        }

        /// <summary>
        /// The assignment order differs from the parameter order, but each field receives its own
        /// argument, so the order has no effect.
        /// </summary>
        public MessageFormatOptions(bool bold, string color, string fontName, int fontSize, bool italic, bool underline)
        {
            Bold = bold;
            Italic = italic;
            Underline = underline;
            FontSize = fontSize;
            Color = color;
            FontName = fontName;
        }
    }


    /// <summary>
    /// Carries who disconnected and from which dialog; both start null.
    /// </summary>
    public class UserDisconnectedEventValue
    {
        public string DisconnectingUserId { get; set; }
        public string DialogId { get; set; }

        public UserDisconnectedEventValue()
        {
        }
    }

    public class UserJoinedEventValue
    {
        public string UserId { get; set; }

        public UserJoinedEventValue()
        {
        }
    }



    public class UserTypingChangedEventValue  
    {
        public string UserId { get; set; }

        public UserTypingChangedEventValue()
        {
        }

    }

    public class ChatRoomClosedEventValue  
    {
        public string UserId { get; set; }

        public ChatRoomClosedEventValue()
        {
        }
    }
}

namespace Evolution.Types.MediaGateways.MessagingAPI
{
    #region Incoming Messages

    /// <summary>
    /// Incoming message payload with snake_case wire names. When DataContractSerializer
    /// deserializes, it does not run this constructor, so Data, Attachments and DialogContext can
    /// be null if absent from the input.
    /// </summary>
    [DataContract]
    public class SubmitIncomingMessage
    {
        [DataMember(Name = "content")]
        public string Content { get; set; }
        [DataMember(Name = "content_format")]
        public string ContentFormat { get; set; }
        [DataMember(Name = "provider_id")]
        public string ProviderId { get; set; }
        [DataMember(Name = "from_user_id")]
        public string FromUserId { get; set; }
        [DataMember(Name = "from_user_display_name")]
        public string FromUserDisplayName { get; set; }
        [DataMember(Name = "to_user_id")]
        public string ToUserId { get; set; }
        [DataMember(Name = "to_user_display_name")]
        public string ToUserDisplayName { get; set; }
        /// <summary>
        /// Channel carries no DataMember name, unlike the members around it: its wire name is the
        /// property name (name not known from the code; kept as it travelled before).
        /// </summary>
        [DataMember]
        public int Channel { get; set; }
        [DataMember(Name = "data")]
        public List<KeyValuePair<string, string>> Data { get; set; }
        [DataMember(Name = "attachments")]
        public List<TextMessageAttachment> Attachments { get; set; }
        /// <summary>
        /// Nested dictionaries: outer keys group entries, and each group maps names to untyped
        /// values.
        /// </summary>
        [DataMember(Name = "dialog_context")]
        public Dictionary<String, Dictionary<String, Object>> DialogContext { get; set; }

        /// <summary>
        /// Collections start empty so a message built in code can be filled without null checks.
        /// </summary>
        public SubmitIncomingMessage()
    {
        this.Data = new List<KeyValuePair<string, string>>();
        this.Attachments = new List<TextMessageAttachment>();
        this.DialogContext = new Dictionary<string, Dictionary<string, object>>();
    }
    }

    public class SubmitIncomingMessageResponse
    {
        public SubmitIncomingMessageResponse()
    {
    }
    }

    #endregion Incoming Messages

    #region Transaction Closed Notification

    /// <summary>
    /// A transaction id with the reason it closed.
    /// </summary>
    public class TransactionClosedNotification
    {
        public int TransactionId { get; set; }
        public string Reason { get; set; }

        public TransactionClosedNotification()
        {
        }

        public TransactionClosedNotification(int transactionId, string reason)
        {
            this.TransactionId = transactionId;
            this.Reason = reason;
        }

        /// <summary>
        /// Example: (5, "timeout") gives "TransactionClosedNotification: transactionID=5,
        /// reason=timeout".
        /// </summary>
        public override string ToString()
        {
            return string.Format("TransactionClosedNotification: transactionID={0}, reason={1}",
                TransactionId,
                Reason);
        }
    }

    /// <summary>
    /// Batches several closed transactions in one request; the list starts empty.
    /// </summary>
    public class TransactionClosedNotificationRequest
    {
        public List<TransactionClosedNotification> TransactionClosedList { get; set; }

        public TransactionClosedNotificationRequest()
        {
            TransactionClosedList = new List<TransactionClosedNotification>();
        }
    }

    public class TransactionClosedNotificationResponse
    {
        public string Result { get; set; }

        /// <summary>
        /// Defaults to "OK", so a handler that sets nothing reports success.
        /// </summary>
        public TransactionClosedNotificationResponse()
        {
            Result = "OK";
        }
    }

    #endregion
}

namespace Evolution.Types.MediaGateways.GenericConnector
{
    /// <summary>
    /// Connector description with camelCase wire names. Route, Language, ChatTheme and the strategy
    /// fields are plain strings.
    /// </summary>
    [DataContract]
    public class ConnectorInfoResponseDTO
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "route")]
        public string Route { get; set; }

        [DataMember(Name = "isActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "language")]
        public string Language { get; set; }

        [DataMember(Name = "chatTheme")]
        public string ChatTheme { get; set; }

        [DataMember(Name = "strategyId")]
        public string StrategyId { get; set; }

        [DataMember(Name = "strategyDn")]
        public string StrategyDn { get; set; }
    }

    /// <summary>
    /// Lookup request identifying the connector by its route.
    /// </summary>
    [DataContract]
    public class ConnectorInfoRequestDTO
    {
        [DataMember(Name = "route")]
        public string Route { get; set; }
    }
    /// <summary>
    /// Has no DataContract attribute, so unlike the DTOs around it, no wire names are fixed here.
    /// Attachments and Data start empty.
    /// </summary>
    public class SendMessageRequest
    {
        public string ProviderId { get; set; }

        public string DialogId { get; set; }

        public string FromUserDisplayName { get; set; }

        public string FromUserId { get; set; }

        public string ToUserDisplayName { get; set; }

        public string ToUserId { get; set; }

        public string AuthorUserId { get; set; }

        public string AuthorUserDisplayName { get; set; }


         
        public string ContentFormat { get; set; }

        public string Content { get; set; }
         
        public List<TextMessageAttachment> Attachments { get; set; }
         
        public List<KeyValuePair<string, string>> Data { get; set; }

        public SendMessageRequest()
        {
            this.Attachments = new List<TextMessageAttachment>();
            this.Data = new List<KeyValuePair<string, string>>();
        }

    }

    public class SendMessageResponse
    {
        public string MessageId { get; set; }
    }

    /// <summary>
    /// Wraps a survey with the dialog it belongs to and a namespace, under camelCase wire names.
    /// </summary>
    [DataContract]
    public class SurveyRequestDTO
    {
        [DataMember(Name = "survey")]
        public SurveyDTO Survey { get; set; }

        [DataMember(Name = "dialogId")]
        public string DialogID { get; set; }

        [DataMember(Name = "namespace")]
        public string Namespace { get; set; }
    }

    [DataContract]
    public class SurveyResponseDTO
    {
        [DataMember(Name = "result")]
        public bool Result { get; set; }
    }

    /// <summary>
    /// Answers are carried as an array of FormInput, each with an id, a label and a value.
    /// </summary>
    [DataContract]
    public class SurveyDTO
    {
        [DataMember(Name = "surveyDefinitionId")]
        public string SurveyDefinitionId { get; set; }

        [DataMember(Name = "surveyId")]
        public string SurveyId { get; set; }

        [DataMember(Name = "date")]
        public DateTime Date { get; set; }

        [DataMember(Name = "formInputs")]
        public FormInput[] FormInputs { get; set; }

    }

    public class FormInput
    {
        public string InputId { get; set; }

        public string InputLabel { get; set; }

        public string InputValue { get; set; }
    }


    /// <summary>
    /// Flat record: survey ids, completion time and dialog sit alongside a single form input's id,
    /// label and value, unlike SurveyDTO's array.
    /// </summary>
    public class SaveSurveyDTO
    {
        public string SurveyId { get; set; }

        public string SurveyDefinitionId { get; set; }

        public DateTime CompletedUTC { get; set; }

        public string DialogId { get; set; }

        public string FormInputId { get; set; }

        public string FormInputLabel { get; set; }

        public string FormInputValue { get; set; }
    }
}
