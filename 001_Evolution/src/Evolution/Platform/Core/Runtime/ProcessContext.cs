using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ZALTEVAN.Core.Logging;

namespace Evolution.Platform.Core.Runtime
{
    /// <summary>
    /// Ties the child processes started through it to the host: a kill list of the processes still
    /// running, killed (with their process trees) when the context is disposed or the host process
    /// exits. Stands in for a Windows job object, which Linux does not have.
    /// </summary>
    public class ProcessContext : IDisposable
    {
        private readonly ILogger _logger;
        private readonly List<Process> _children = new List<Process>();
        private readonly object _lock = new object();
        private bool _disposed;

        public ProcessContext(ILogger logger)
        {
            _logger = logger;
            AppDomain.CurrentDomain.ProcessExit += OnHostExit;
        }

        /// <summary>
        /// Adds a started process to the kill list; it leaves the list when it exits.
        /// </summary>
        public void Attach(Process process)
        {
            if (process == null) throw new ArgumentNullException("process");
            lock (_lock)
            {
                if (_disposed) throw new ObjectDisposedException("ProcessContext");
                _children.Add(process);
            }
            process.EnableRaisingEvents = true;
            process.Exited += (s, e) => { lock (_lock) _children.Remove(process); };
            // It may have ended before the handler was attached.
            if (HasExited(process))
                lock (_lock) _children.Remove(process);
        }

        /// <summary>
        /// The processes of this context that are still running.
        /// </summary>
        public IReadOnlyList<Process> Running
        {
            get { lock (_lock) return _children.Where(p => !HasExited(p)).ToList(); }
        }

        private static bool HasExited(Process p)
        {
            try { return p.HasExited; }
            catch (InvalidOperationException) { return true; }
        }

        private void OnHostExit(object sender, EventArgs e)
        {
            KillAll();
        }

        private void KillAll()
        {
            List<Process> children;
            lock (_lock)
            {
                children = _children.ToList();
                _children.Clear();
            }
            foreach (var p in children)
            {
                try
                {
                    if (!HasExited(p))
                    {
                        if (_logger != null) _logger.Trace(string.Format("ProcessContext: killing child process {0}", p.Id));
                        p.Kill(true);
                    }
                }
                catch (Exception ex)
                {
                    if (_logger != null) _logger.Warning(string.Format("ProcessContext: kill failed: {0}", ex.Message));
                }
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_disposed) return;
                _disposed = true;
            }
            AppDomain.CurrentDomain.ProcessExit -= OnHostExit;
            KillAll();
        }
    }
}
