/*
 * A single messaging account exposes incoming messages as an observable and takes a command that
 * maps each incoming event to a result. It also sends messages and tells whether a provider id is
 * its own.
 */
using System;
using System.Threading.Tasks;

namespace Evolution.Platform.TextMessages
{
    public interface IMessagingProvider : IDisposable
    {
        string ProviderId { get; }
        string Account { get; }
        IObservable<IncomingTextMessageEvent> IncomingMessages();
        void RegisterIncommingMessageCommand(Func<IncomingTextMessageEvent, IncomingMessageResult> IncomimgMessageCommand);
        void Start();
        Task SendMessage(TextMessage message);
        bool IamProviderOf(string providerId);
    }    
}
