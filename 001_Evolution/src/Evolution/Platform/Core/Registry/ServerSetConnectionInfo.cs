/*
 * Holds a ServerSetStatus that is set once in the constructor and can only be read afterwards, and
 * turns it into text for logs.
 */
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Core.ReactiveExtensions;
using Evolution.Platform.Core.Services;
using Evolution.Platform.Core.TCP_XML_Protocol;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Registry;
using ZALTEVAN.InternalObservableExtensions;
using System.Reactive.Disposables;
using System.Reactive.Subjects;

namespace Evolution.Platform.Core.Registry
{
    public class ServerSetConnectionInfo
    {
        public ServerSetStatus ServerSetStatus { get; private set; }

        public ServerSetConnectionInfo(ServerSetStatus server_set_status)
        {
            ServerSetStatus = server_set_status;
        }

        /// <summary>
        /// Produces "ServerSetStatus: " followed by the status's own ToString text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ServerSetStatus: {0}", ServerSetStatus);
        }
    }
}
