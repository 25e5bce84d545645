/*
 * Queues a dialog by token, channel, from/to and strategy, with string dictionaries of data record
 * and document parameters, and returns an IQueueCommandResult.
 */
using System;
using System.Collections.Generic;
using JalveTix.Types.Activities.Dialog;

namespace Evolution.Platform.TextMessages
{
    public interface IQueueService : IDisposable
    {
        /// <summary>
        /// Passing true to Obsolete makes any call to this overload a compile error, so callers
        /// must use the overload below that also takes subject.
        /// </summary>
        [Obsolete("Use Queue method with subject signature.", true)]
        IQueueCommandResult Queue( string token,
                                    DialogDTO dialog,
                                    int channel,
                                    string from,
                                    string to,
                                    string strategy,
                                    Dictionary<string, string> dataRecord,
                                    Dictionary<string, string> documentParams);

        /// <summary>
        /// Same arguments as the obsolete overload, with subject added between strategy and
        /// dataRecord.
        /// </summary>
        IQueueCommandResult Queue(string token,
                                   DialogDTO dialog,
                                   int channel,
                                   string from,
                                   string to,
                                   string strategy,
                                   string subject,
                                   Dictionary<string, string> dataRecord,
                                   Dictionary<string, string> documentParams);

    }
}
