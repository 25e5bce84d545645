/*
 * Starts external processes through one ProcessExecuter that every Apply, wait and kill call on
 * ProcessRunnerService forwards to, so the UseShellExecute setting carries over to later launches.
 * The request classes carry the command, arguments and working directory, plus either capture
 * callbacks or a running-time limit. The extension methods build these requests, and the static
 * request type picks the matching Apply overload. As a hosted main, Apply reads cmd, args,
 * workingdir and close-timeout from the call's parameters, runs the command to completion and
 * turns its exit code into the result.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using Evolution.Platform.Core.Parameters;

namespace Evolution.Platform.Core.Runtime
{
/// <summary>
/// Adds stdout and stderr handlers and a stdin callback; the extension overload passes null for any
/// handler the caller leaves out.
/// </summary>
public class StartProcessAndCaptureIORequest : StartProcessRequest
{
    public Action<object, DataReceivedEventArgs> StandardOutput { get; set; }
    public Action<object, DataReceivedEventArgs> StandardError { get; set; }
    public Func<string, bool> StandardInput { get; set; }
}

public class RunningProcess
{
    public Process Process { get; set; }
}

public class RunToCompletionAsync
{
    public string Cmd { get; set; }
    public string WorkingDir { get; set; }
    public string Args { get; set; }
    /// <summary>
    /// The RunToCompletionAsync extension overload that takes no limit leaves this null.
    /// </summary>
    public TimeSpan? MaxRunningTime { get; set; }
}

public class ExitedProcess
{
    public Process Process { get; set; }
}

public class ProcessRunnerService : IHostedServiceMain
{
    private ProcessExecuter _executer;
    private ILogger _logger;

    /// <summary>
    /// Reads and writes the executer's flag directly, so a change affects every process the
    /// executer starts afterwards.
    /// </summary>
    public bool UseShellExecute
    {
        get { return _executer.UseShellExecute; }
        set { _executer.UseShellExecute = value; }
    }

    public ProcessRunnerService(ProcessContext process_context, ILogger logger, TimeSpan close_timeout)
    {
        _executer = new ProcessExecuter(process_context, logger, close_timeout);
        _logger = logger;
    }

    /// <summary>
    /// Builds from a host context: if ILogger or ProcessContext does not resolve, or Parameters is
    /// missing, an ArgumentNullException is thrown; close-timeout falls back to 30 seconds through
    /// ValueOrDefault.
    /// </summary>
    public ProcessRunnerService(IServiceHostContext context)
    {
        _logger = context.Container.Resolve<ILogger>();
        if (_logger == null)
            throw new ArgumentNullException("ILogger");

        var parameters = context.Parameters;
        if (parameters == null)
            throw new ArgumentNullException("IParameters");

        var close_timeout = parameters.Get<Parameters.Timeout>("close-timeout");
        var timeout = Parameters.Parameter<TimeSpan>.ValueOrDefault(close_timeout, TimeSpan.FromSeconds(30));
        var job = context.Container.Resolve<ProcessContext>();
        if (job == null)
            throw new ArgumentNullException("ProcessContext - JobObject");

        _executer = new ProcessExecuter(job, _logger, timeout); 
    }

    #region API

    // IHostedServiceMain
    public Task<IMainResult> Apply(IMainParams main)
    {
        try
        {
            // Each string parameter falls back to an empty string through ValueOrDefault.
            var working_dir = main.Parameters.Get<Parameters.GenericParameter>("workingdir").ValueOrDefault("");
            var cmd = main.Parameters.Get<Parameters.GenericParameter>("cmd").ValueOrDefault("");
            var args = main.Parameters.Get<Parameters.GenericParameter>("args").ValueOrDefault("");
            var close_timeout = main.Parameters.Get<Parameters.Timeout>("close-timeout");
            _logger.Trace(String.Format("ProcessRunnerService cmd:{0}, args:{1}", cmd, args));

            Task<ExitedProcess> result;
            // A null or valueless close-timeout takes the overload without a time argument;
            // otherwise its Value is passed along as the extra argument.
            if (close_timeout != null && close_timeout.HasValue())
            {
                result = _executer.RunToCompletionAsync(cmd, args, working_dir, close_timeout.Value);
            }
            else
            {
                result = _executer.RunToCompletionAsync(cmd, args, working_dir);
            }

            // The continuation copies the exit code into ReturnCode, e.g. a process exiting with 2
            // yields ReturnCode 2.
            return result.Then<ExitedProcess, IMainResult>((exitedProcess) =>
            {
                _logger.Trace(String.Format("RunToCompletionAsync process exit: rc: {0} at {1}", exitedProcess.Process.ExitCode, exitedProcess.Process.ExitTime));
                return new MainResult() { ReturnCode = exitedProcess.Process.ExitCode };
            });
        }
        catch (Exception e)
        {
            return TaskFailed.FromException<IMainResult>(e);
        }
    }

    public Task<RunningProcess> Apply(StartProcessRequest request)
    {
        return _executer.Apply(request);
    }

    public Task<RunningProcess> Apply(StartProcessAndCaptureIORequest request)
    {
        return _executer.Apply(request);
    }

    public Task<ExitedProcess> Apply(RunToCompletionAsync request)
    {
        return _executer.Apply(request);
    }

    public bool WaitForExit(Process running_process, TimeSpan max_wait_time)
    {
        return _executer.WaitForExit(running_process, max_wait_time);
    }

    /// <summary>
    /// Unlike the other overload, this blocks on the process itself with no time limit and does not
    /// go through the executer.
    /// </summary>
    public void WaitForExit(Process running_process)
    {
        running_process.WaitForExit();
    }

    public bool KillProcess(Process process, TimeSpan wait_seconds)
    {
        return _executer.KillProcess(process, wait_seconds);
    }
    #endregion

    public void Dispose()
    {
        _logger.Trace("ProcessRunnerService.Dispose()");
    }

    /// <summary>
    /// Writes cmd plus a newline to the process's standard input and returns true; any exception,
    /// such as standard input not being redirected, is logged and yields false.
    /// </summary>
    public bool ExecInputCmd(Process process, String cmd)
    {
        try
        {
            process.StandardInput.WriteLine(cmd);
            return true;
        }
        catch (Exception e)
        {
            _logger.Trace(String.Concat("ExecInputCmd exception: ", e.GetOriginalException().Message));
            _logger.Debug(String.Concat("  ", e.GetOriginalException().StackTrace));
        } 

        return false;
    }
}

static public class ProcessRunnerServiceExtensions
{
    static public Task<RunningProcess> StartProcess(this ProcessRunnerService service, string cmd, string args, string workingDir)
    {
        var req = new StartProcessRequest() { Cmd = cmd, WorkingDir = workingDir, Args = args };
        return service.Apply(req);
    }

    /// <summary>
    /// A call with only cmd, args and workingDir binds to the previous overload, because C# prefers
    /// the candidate that needs no default values.
    /// </summary>
    static public Task<RunningProcess> StartProcess(this ProcessRunnerService service, String cmd, String args, String workingDir, Action<object, DataReceivedEventArgs> stdout = null, Action<object, DataReceivedEventArgs> stderr = null, Func<String, bool> stdin = null)
    {
        var req = new StartProcessAndCaptureIORequest() { Cmd = cmd, WorkingDir = workingDir, Args = args, StandardOutput = stdout, StandardError = stderr, StandardInput = stdin };
        return service.Apply(req);
    }

    static public Task<ExitedProcess> RunToCompletionAsync(this ProcessRunnerService service, string cmd, string args, string workingDir, TimeSpan max_running_time)
    {
        var req = new RunToCompletionAsync() { Cmd = cmd, WorkingDir = workingDir, Args = args, MaxRunningTime = max_running_time };
        return service.Apply(req);
    }

    static public Task<ExitedProcess> RunToCompletionAsync(this ProcessRunnerService service, string cmd, string args, string workingDir)
    {
        var req = new RunToCompletionAsync() { Cmd = cmd, WorkingDir = workingDir, Args = args };
        return service.Apply(req);
    }
}
}
