using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evolution.Platform.TimeLine;

namespace Evolution.Platform.TextMessages
{
    /// <summary>
    /// Chat provider contract; implementations hold resources and must be disposed.
    /// </summary>
    public interface IChatService :IDisposable
    {

        string GetProviderId();
        Task<ChatUser> GetUser(string userId);

        /*
         * join chat room as customer
         * provides a Context to allow Customer message to travel to the room
         *
         *
         * Parameters
         * ----------
         * customer_id -- string: unique identifier of the customer
         * display : string: string to be show for agents and other customers as a nick name
         * room_id: string: unique identifier for the room. In the channels it was the transactionId
         * channel: number identifing the kind of channel: chat, video, phone callback
         * theme: string: theme of the chat: a description of the issue that causes the chat
         * lang: string: preferred language by the customer. Could be used to interact on phone, chat or video
         * messages: List<TextMessage>: Messages sent by customer to begin the conversation
         *
         */
        IChatCustomerJoinResult JoinRoomAsCustomer(string customer_id, string display, string room_id, int channel, string theme, string lang,  List<TextMessage> messages = null );
        /// <summary>
        /// Leaving passes the same identity and room data as joining, except channel and messages.
        /// </summary>
        bool LeaveChatRoom(string customer_id, string display, string room_id, string theme, string lang);
        
        /// <summary>
        /// The out parameter returns a message describing the delete outcome.
        /// </summary>
        bool DeleteChatRoom(string room_id, out string delete_msg);
        /// <summary>
        /// One Start overload takes a sequence number and the other takes none.
        /// </summary>
        void Start(long seq);
        void Start();

        //
        // Provider Observers
        //
        IObservable<PublishedChatMessageEvent> PublishedMessages();
        /// <summary>
        /// The signal stream is typed as object, so subscribers must check the runtime type.
        /// </summary>
        IObservable<object> SignalMessages();

        void SendHeartbeat(string userID);
        
        /// <summary>
        /// Returns false when the system message is not sent.
        /// </summary>
        bool SendSystemMessage(string chatRoomId, TextMessage message);

    }
}
