/*
 * Defines a connection snapshot type and a provider that hands out one shared, self-renewing
 * connection, moving through a list of servers in turn. The provider builds a single observable in
 * its constructor. Each subscription to it picks the next server, creates an adapter, initializes
 * it and emits it, and completes once that connection's status stream ends or initialization
 * fails. Repeat and retry wrappers then open a new connection, and Replay(1) hands the latest one
 * to every subscriber. Dispose releases the shared connection through _disposable.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.InternalObservableExtensions;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Core.ReactiveExtensions;
using Evolution.Platform.ReactiveExtensions;
using Evolution.Platform.Core.XML;

namespace Evolution.Platform.Core.TCP_XML_Protocol
{
	public class ConnectionInfo
	{
		public ConnectionStatus ConnectionStatus { get; private set; } 
		public string Server { get; private set; }
		public string TransportName { get; private set; }
		public ConnectionInfo(ConnectionStatus connectionStatus, string server, string transportName)
		{
			ConnectionStatus = connectionStatus;
			Server = server;
			TransportName = transportName;
		}

	    public override string ToString()
	    {
	        return string.Format("ConnectionStatus: {0}, Server: {1}, TransportName:{2}", ConnectionStatus, Server, TransportName);
	    }
	}

    public class XMLProtocolConnectionProvider : IConnectionProvider
    {
        private readonly IObservable<IConnection> _connectionSequence;
        readonly SingleAssignmentDisposable _disposable = new SingleAssignmentDisposable();
        private readonly Uri[] _servers;
        private readonly ILogger _logger;
        TimeSpan _timeout;
        IMetrics _metrics;
        ICounter _xml_protocol_requests;
        ICounter _xml_request_err;
        IHistogram _xml_request_delay;

        /// <summary>
        /// Index into _servers of the next server to use. GetNextConnection reads it first and then
        /// advances it.
        /// </summary>
        private int _currentIndex ;

        public XMLProtocolConnectionProvider(Uri[] servers, ILogger logger, IMetrics metrics, TimeSpan timeout)
        {
            _servers = servers;
            _logger = logger;
            _metrics = metrics.Context("xml_protocol_requests");
            _xml_protocol_requests = _metrics.CreateCounter("xml_request_count");
            _xml_request_err = _metrics.CreateCounter("xml_request_err");
            _xml_request_delay = _metrics.CreateHistogram("xml_request_delay");
            _timeout = timeout;
            _logger.Info($"XMLProtocolConnectionProvider created. timeout is {timeout.TotalSeconds} s.");
            _connectionSequence = CreateConnectionSequence();
        }

        public IObservable<IConnection> GetActiveConnection()
        {
            return _connectionSequence;
        }

        public void Dispose()
        {
            _disposable.Dispose();
        }

        private IObservable<IConnection> CreateConnectionSequence()
        {
            return Observable.Create<IConnection>(o =>
            {
                var connection = GetNextConnection();
                _logger.Info("Creating new connection... [" + connection.Address + "]");
                // Status values are ignored and only the end of the stream matters. Its end
                // completes the outer sequence, which lets the repeat logic open the next
                // connection.
                var statusSubscription = connection.StatusStream.Subscribe(_ => { },
                    ex =>
                    {
                        _logger.Info("statusSubscription Exception Received: " + ex);
                        o.OnCompleted();
                    },
                    () =>
                    {
                        _logger.Info("Status subscription completed");
                        o.OnCompleted();
                    });

                // The connection is emitted only after Initialize produces a value. An
                // initialization error is logged and turned into completion, not passed on as an
                // error.
                var connectionSubscription = connection.Initialize().Subscribe(_ => o.OnNext(connection), 
                    ex =>
                    {
                        _logger.Info("connectionSubscription Exception Received: " + ex);
                        o.OnCompleted();
                    },
                    o.OnCompleted);
                var subscriptions = new CompositeDisposable();
                subscriptions.Add(statusSubscription);
                subscriptions.Add(connectionSubscription);
                return subscriptions;
            })
            .RepeatWithBackoffStrategy(retry_count => true, retry_count => TimeSpan.FromSeconds(5), null)
         .RetryWithBackoffStrategy(3)
            .Replay(1)
            .LazilyConnect(_disposable);
        }

        private IConnection GetNextConnection()
        {
            IConnection connection = new zaltevanCommAdapter(_servers[_currentIndex], _timeout, _logger, _metrics);
            // With three servers the index goes 0, 1, 2 and back to 0. The array needs at least
            // one entry, because index 0 is read first.
            if (_currentIndex >= _servers.Length - 1) 
                _currentIndex = 0;
            else
                _currentIndex++;
            return connection;
        }
     }
}
