using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZALTEVAN.Core.Logging;
using Xunit;

namespace Evolution.Tests.Remote
{
    /// <summary>Keeps every logged line.</summary>
    public class RemoteLogger : IContextLogger
    {
        public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
        public IContextLogger CreateContext(string name) { return this; }
        public void Trace(string sTexto) { Lines.Enqueue("T " + sTexto); }
        public void Debug(string sTexto) { Lines.Enqueue("D " + sTexto); }
        public void Info(string sTexto) { Lines.Enqueue("I " + sTexto); }
        public void Warning(string sTexto) { Lines.Enqueue("W " + sTexto); }
        public void Error(string sTexto) { Lines.Enqueue("E " + sTexto); }
    }

    public static class Remote
    {
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Waits until the condition holds (polling), failing after the timeout.</summary>
        public static void Eventually(Func<bool> condition, double seconds = 15, string what = "condition")
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                    Assert.Fail($"{what} not met within {seconds} s");
                Thread.Sleep(100);
            }
        }

        /// <summary>The registry port the DialogMgrCli and GenericConnectorClientInternal clients use (fixed in their code).</summary>
        public const int DefaultRegistryPort = 8085;
    }

    /// <summary>Tests that need the registry stand-in on the default port 8085 run one at a time.</summary>
    [CollectionDefinition("registry-8085", DisableParallelization = true)]
    public class DefaultRegistryPortCollection { }
}
