/*
 * A chat conversation exposes its room, dialog, provider, key and phone number, takes send-message
 * commands, and is disposable.
 */
using System;
using Evolution.Platform.TimeLine;

namespace Evolution.Platform.TextMessages
{
    public interface IChatConversationContext : IConversation, IDisposable
    {
        string RoomId { get; }
        string DialogId { get; }
        string ProviderId { get;}
        string Key { get;}
        string PhoneNumber { get; }

        void Handle(SendChatMessageCommand message);
    }
}
