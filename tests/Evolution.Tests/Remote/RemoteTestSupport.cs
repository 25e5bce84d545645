using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Evolution.Tests.Core;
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
        public static int FreePort() => LocalHttpServer.FreePort();

        /// <summary>
        /// Starts the worker program built beside this test assembly (same configuration) with
        /// "server -path module_folder -config config"; its output lines go to the log.
        /// </summary>
        public static Process StartWorker(string module_folder, string config, IContextLogger log)
        {
            var bin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
            var root = bin;
            while (root != null && !File.Exists(Path.Combine(root.FullName, "Evolution.sln")))
                root = root.Parent;
            var dll = Path.Combine(root.FullName, "001_Evolution", "worker", "bin", bin.Parent.Name, bin.Name, "Evolution.Platform.Worker.dll");
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            foreach (var a in new[] { dll, "server", "-path", module_folder, "-config", config })
                start.ArgumentList.Add(a);
            var worker = Process.Start(start);
            worker.OutputDataReceived += (s, e) => log.Info(e.Data ?? "");
            worker.ErrorDataReceived += (s, e) => log.Error(e.Data ?? "");
            worker.BeginOutputReadLine();
            worker.BeginErrorReadLine();
            return worker;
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
