using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;

namespace Evolution.Platform.Core.Runtime
{
    /// <summary>
    /// Starts operating-system processes attached to a ProcessContext. Output is captured: to the
    /// request's handlers when given, else to the logger (trace). Runs to completion are bounded by
    /// their maximum running time: past it the process tree is killed, and the close timeout bounds
    /// the wait for the kill.
    /// </summary>
    public class ProcessExecuter
    {
        private readonly ProcessContext _context;
        private readonly ILogger _logger;
        private readonly TimeSpan _close_timeout;

        public bool UseShellExecute { get; set; }

        public ProcessExecuter(ProcessContext context, ILogger logger, TimeSpan closeTimeout)
        {
            _context = context;
            _logger = logger ?? new DummyLoggerAdapter();
            _close_timeout = closeTimeout;
        }

        public Task<RunningProcess> Apply(StartProcessRequest request)
        {
            try
            {
                var capture = request as StartProcessAndCaptureIORequest;
                if (capture != null)
                    return Task.FromResult(new RunningProcess { Process = Start(request, capture.StandardOutput, capture.StandardError, capture.StandardInput != null) });

                return Task.FromResult(new RunningProcess { Process = Start(request, null, null, false) });
            }
            catch (Exception e)
            {
                return TaskFailed.FromException<RunningProcess>(e);
            }
        }

        /// <summary>
        /// Standard output and error go to the given handlers. Standard input is redirected when
        /// StandardInput is set, so lines can be written to the process (ProcessRunnerService.ExecInputCmd).
        /// </summary>
        public Task<RunningProcess> Apply(StartProcessAndCaptureIORequest request)
        {
            return Apply((StartProcessRequest)request);
        }

        /// <summary>
        /// Completes when the process has exited; past MaxRunningTime the process tree is killed and
        /// the result carries the killed process.
        /// </summary>
        public async Task<ExitedProcess> Apply(RunToCompletionAsync request)
        {
            var start = new StartProcessRequest { Cmd = request.Cmd, Args = request.Args, WorkingDir = request.WorkingDir };
            var process = Start(start, null, null, false);

            var exited = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            process.Exited += (s, e) => exited.TrySetResult(true);
            if (process.HasExited)
                exited.TrySetResult(true);

            if (request.MaxRunningTime.HasValue)
            {
                var finished = await Task.WhenAny(exited.Task, Task.Delay(request.MaxRunningTime.Value));
                if (finished != exited.Task)
                {
                    _logger.Warning(string.Format("ProcessExecuter: {0} still running after {1}, killing it", request.Cmd, request.MaxRunningTime.Value));
                    if (!KillProcess(process, _close_timeout))
                        throw new TimeoutException(string.Format("{0} (pid {1}) did not end within {2} after being killed", request.Cmd, process.Id, _close_timeout));
                }
            }
            else
            {
                await exited.Task;
            }

            // Lets the asynchronous output readers reach the end of the streams.
            process.WaitForExit();
            return new ExitedProcess { Process = process };
        }

        public Task<ExitedProcess> RunToCompletionAsync(string cmd, string args, string workingDir)
        {
            return Apply(new RunToCompletionAsync { Cmd = cmd, Args = args, WorkingDir = workingDir });
        }

        public Task<ExitedProcess> RunToCompletionAsync(string cmd, string args, string workingDir, TimeSpan maxRunningTime)
        {
            return Apply(new RunToCompletionAsync { Cmd = cmd, Args = args, WorkingDir = workingDir, MaxRunningTime = maxRunningTime });
        }

        public bool WaitForExit(Process process, TimeSpan maxWaitTime)
        {
            return process.WaitForExit((int)Math.Min(int.MaxValue, Math.Max(0, maxWaitTime.TotalMilliseconds)));
        }

        /// <summary>
        /// Kills the process and its children, then waits up to waitTime for it to end; true when it
        /// has ended.
        /// </summary>
        public bool KillProcess(Process process, TimeSpan waitTime)
        {
            try
            {
                if (process.HasExited)
                    return true;
                process.Kill(true);
            }
            catch (InvalidOperationException)
            {
                // Ended meanwhile.
                return true;
            }
            catch (Exception e)
            {
                _logger.Warning(string.Format("ProcessExecuter: kill of {0} failed: {1}", process.Id, e.Message));
            }
            return WaitForExit(process, waitTime);
        }

        private Process Start(StartProcessRequest request, Action<object, DataReceivedEventArgs> stdout, Action<object, DataReceivedEventArgs> stderr, bool redirect_stdin)
        {
            if (request == null) throw new ArgumentNullException("request");
            if (string.IsNullOrEmpty(request.Cmd)) throw new ArgumentException("no command to run", "request");

            var capture = !UseShellExecute;
            var psi = new ProcessStartInfo
            {
                FileName = request.Cmd,
                Arguments = request.Args ?? "",
                WorkingDirectory = string.IsNullOrEmpty(request.WorkingDir) ? Directory.GetCurrentDirectory() : Path.GetFullPath(request.WorkingDir),
                UseShellExecute = UseShellExecute,
                CreateNoWindow = true,
                RedirectStandardOutput = capture,
                RedirectStandardError = capture,
                RedirectStandardInput = capture && redirect_stdin,
            };

            var process = new Process { StartInfo = psi, EnableRaisingEvents = true };
            if (capture)
            {
                var cmd = request.Cmd;
                process.OutputDataReceived += (s, e) =>
                {
                    if (stdout != null) stdout(s, e);
                    else if (e.Data != null) _logger.Trace(string.Format("[{0}] {1}", cmd, e.Data));
                };
                process.ErrorDataReceived += (s, e) =>
                {
                    if (stderr != null) stderr(s, e);
                    else if (e.Data != null) _logger.Trace(string.Format("[{0}] stderr: {1}", cmd, e.Data));
                };
            }

            _logger.Trace(string.Format("ProcessExecuter: start {0} {1} in {2}", psi.FileName, psi.Arguments, psi.WorkingDirectory));
            process.Start();
            if (_context != null)
                _context.Attach(process);
            if (capture)
            {
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
            }
            return process;
        }
    }
}
