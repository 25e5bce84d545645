/*
 * Fronts several messaging providers: incoming messages, one registered handling command, sending
 * by command, typed provider lookup, and the list of provider ids.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evolution.Platform.TextMessages
{
    public interface IMessagingSource : IDisposable
    {
        IObservable<IncomingTextMessageEvent> IncomingMessages();
        void Start();
        void RegisterIncommingMessageCommand(Func<IncomingTextMessageEvent, IncomingMessageResult> incomimgMessageCommand);
        Task SendMessage(SendTextMessageCommand message);

        T GetProvider<T>() where T : IMessagingProvider;
        List<string> GetProviderIdList();
    }
}
