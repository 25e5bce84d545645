/*
 * Adapts the base zaltevanComm link to the connection and proxy interfaces that the provider uses.
 * The constructor sets up metrics, an invoke-id counter and a BehaviorSubject of ConnectionInfo.
 * It also links the base class's OnCleanConnection event to that subject, so a clean-up publishes
 * Closed and completes the status stream. Initialize starts the link for the first subscriber and
 * stops and disposes it when the last subscriber leaves. SendRequest wraps each payload in a
 * numbered Request element and waits for the reply.
 */
using ZALTEVAN.Comun;
using ZALTEVAN.Core.Logging;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Core.ReactiveExtensions;
using Evolution.Platform.Core.TCP_XML_Protocol;
using Evolution.Platform.ReactiveExtensions;

namespace Evolution.Platform.Core.XML
{
    /// <summary>
    /// Wraps the zaltevanComm link as an IConnection and its own IServerProxy. It numbers outgoing
    /// requests, pushes server events to subscribers and reports connection status.
    /// </summary>
    internal class zaltevanCommAdapter : zaltevanComm, IConnection, IServerProxy, IDisposable
    {
        /// <summary>
        /// Last invoke id handed out. Only GetNextInvokeId changes it, and only under
        /// m_xInvokeIdLock, so concurrent requests never share an id.
        /// </summary>
        long m_nInvokeId;
        object m_xInvokeIdLock;
        Subject<string> _event_stream;
        // BehaviorSubject to follow the status of the connection.
        readonly ISubject<ConnectionInfo> _statusStream;

        Uri _address;
        ILogger _logger;
        IMetrics _metrics;
        ICounter _xml_protocol_requests;
        ICounter _xml_request_err;
        IHistogram _xml_request_delay;


        /// <summary>
        /// The base class gets the URI's host and port and the timeout in whole milliseconds, so a
        /// 2.5 second TimeSpan becomes 2500.
        /// </summary>
        public zaltevanCommAdapter(Uri address_url, TimeSpan timeout, ILogger logger, IMetrics metrics): base(address_url.Host, address_url.Port, (int)timeout.TotalMilliseconds)
        {
            _address = address_url;
            _logger = logger;
            _metrics = metrics.Context("xml_adapters");
            _xml_protocol_requests = _metrics.CreateCounter("xml_request_count");
            _xml_request_err = _metrics.CreateCounter("xml_request_err");
            _xml_request_delay = _metrics.CreateHistogram("xml_request_delay");
            m_nInvokeId = 0;
            m_xInvokeIdLock = new object();
            // Seeded with Uninitialized so a new subscriber always gets a current value. This
            // first entry carries the full URI text, while later entries from CreateStatus carry
            // only the host.
            _statusStream = new BehaviorSubject<ConnectionInfo>(new ConnectionInfo(ConnectionStatus.Uninitialized, _address.ToString(), "xml/tcp"));
            _event_stream = new Subject<string>();
            try
            {
                // Forwards each status from CreateStatus, and its completion, into _statusStream.
                // A failure while setting this up is only logged, and construction still finishes.
                CreateStatus().Subscribe(s =>
                {
                    _statusStream.OnNext(new ConnectionInfo(s, _address.Host, "xml/tcp"));
                }, _statusStream.OnError, _statusStream.OnCompleted);
            }
            catch (Exception e)
            {
                _logger.Error("Exception in zaltevanCommAdapter ctor!: " + e.ToString());
            }
        }
        public IObservable<ConnectionInfo> StatusStream
        {
            get { return _statusStream; }
        }

        public string Address
        {
            get { return _address.ToString(); }
        }

        public IServerProxy ServerProxy
        {
            get { return this; }
        }

        IObservable<ConnectionStatus> CreateStatus()
        {
            // Hooks the base class's OnCleanConnection event by name at run time and maps each
            // raising of it to Closed.
            var connectionClosed = Observable.FromEventPattern(this, "OnCleanConnection").Select(_ => ConnectionStatus.Closed);
            
            // NOTE: This obsrevable is finite as CleanConnection indicates that Stop has been called and CleanUpConnection has been executed. ConnectionStatus.Closed is sent as the last element.
            var status = new[]
            {
                connectionClosed,
            };
            return status.Merge().TakeUntilInclusive(s=>s == ConnectionStatus.Closed);
        }

        public IObservable<Unit> Initialize()
        {
            // Publish().RefCount() shares one underlying subscription. The first subscriber runs
            // the start logic, later subscribers join it, and the clean-up below runs only when
            // the last one unsubscribes.
            return Observable.Create<Unit>(
                async observer =>
                {
                    _statusStream.OnNext(new ConnectionInfo(ConnectionStatus.Connecting, Address, "tcp/xml"));
                    try
                    {
                        _logger.Info("Connecting to {0} via {1}", Address, "tcp/xml");
                        Start(true);
						// Connected is published only if Start returns without throwing. Otherwise
						// the error goes to the observer and Connected is not sent.
						_statusStream.OnNext(new ConnectionInfo(ConnectionStatus.Connected, Address, "tcp/xml"));
                        observer.OnNext(Unit.Default);
                    }
                    catch (Exception e)
                    {
                        _logger.Error("An error occurred when starting tcp connection {0}", e);
                        observer.OnError(e);
                    }
                    // Unsubscribing stops the link and disposes the adapter. Errors here are
                    // logged and not rethrown.
                    return Disposable.Create(() =>
                    {
                        try
                        {
                            _logger.Info("Stoping connection... " + _address);
                            Stop();
                            _logger.Info("Connection stopped");
                            Dispose();
                        }
                        catch (Exception e)
                        {
                            _logger.Error("An error occurred while stoping connection {0}", e);
                        }

                    });
                }).Publish().RefCount();
        }
        protected long GetNextInvokeId()
        {
            lock (m_xInvokeIdLock)
            {
                // Pre-increment makes the first id 1, then 2, and so on.
                return ++m_nInvokeId;
            }
        }

        protected virtual void ProcessEvent(string sElement)
        {
            _event_stream.OnNext(sElement);
        }

        protected virtual void ProcessResponse(long nInvokeId, string sElement)
        {
            base.ProcessResponse(nInvokeId, sElement);
        }

        // Sends a request to the server and asynchronously returns the response when it's available
        public IObservable<string> SendRequest(string request)
        {
            return Observable.Create<string>(obs =>
            {
                try
                {
                    // The count and the timer cover the whole request, failed ones included, since
                    // the timer ends only when the using block exits.
                    _xml_protocol_requests.Incr();
                    using (_xml_request_delay.StartCrono())
                    {
                        long nInvokeId = GetNextInvokeId();
                        StringBuilder sXMLMessage = new StringBuilder();
                        // For invokeId 7 and request "<Ping/>" this builds <Request
                        // invokeId="7"><Ping/></Request> followed by a line break.
                        sXMLMessage.AppendFormat("<Request invokeId=\"{0}\">{1}</Request>", nInvokeId, request);
                        sXMLMessage.AppendLine();
                        string sResult = SendRequestAndWait(nInvokeId, sXMLMessage.ToString(), null);
                        // A null or empty reply counts as a timeout: the link is stopped, the
                        // subscriber gets an error and the error counter goes up.
                        if (string.IsNullOrEmpty(sResult))
                        {
                            string msg = string.Format("SendRequest failed with a empty  result, handling as TimeoutCondition. Request was: {0}", sXMLMessage);
                            _logger.Info("SendRequest Stopping XMLConnection");
                            Stop();
                            obs.OnError(new Exception(msg));
                            _xml_request_err.Incr();
                        }
                        else
                        {
                            obs.OnNext(sResult);
                            obs.OnCompleted();
                        }
                    }
                }
                catch (Exception e) 
                {
                    _logger.Error("Exception in SendRequestAndWait! Exception: " + e);
                    obs.OnError(e);
                    _xml_request_err.Incr();
                }
                // All the work happens synchronously during subscribe, so there is nothing to
                // cancel. Each new subscription sends a fresh request with a new id.
                return Disposable.Empty;
            });
        }
        public IObservable<string> SubscribeToEvents()
        {
            // AsObservable hides the subject, so callers can subscribe to events but cannot push
            // them.
            return _event_stream.AsObservable();
        }


        public void Dispose()
        {
            // Stops the link first, then releases the base class, then disposes the event subject.
            Stop();
            base.Dispose();
            _event_stream.Dispose();
        }


        public void SetAuthToken(string authToken)
        {
            // Auth tokens are not supported on this link, and every call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
