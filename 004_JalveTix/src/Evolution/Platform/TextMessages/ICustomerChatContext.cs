/*
 * A customer's handle in a chat room: identity and token, speaking, reading messages from an
 * optional sequence number, queueing to a campaign, and leaving.
 */
using System;
using System.Collections.Generic;

namespace Evolution.Platform.TextMessages
{
    public interface ICustomerChatContext : IDisposable
    {
        string CustomerId { get; }
        string CustomerDisplayName { get; }
        string Token { get;  }
        void LeaveRoom();
        void QueueToCampaign(string strategy, string @from, string to, int channel);
        IEnumerable<object> ReadMessages(long? seq_no);
        bool Say(TextMessage msg);
    }
}
