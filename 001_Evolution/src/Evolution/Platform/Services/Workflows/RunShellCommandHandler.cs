using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Evolution.Platform.Core.Runtime;
using ZALTEVAN.Core.Logging;
using static ZALTEVAN.Core.Logging.Extensions.LoggerExtensions;
using TaskEx = System.Threading.Tasks.Task;

namespace Evolution.Platform.Services.Workflows
{
    public class RunShellCommandHandler : WorkflowStepInstanceBase<RunShellCommand>
    {
        private ILogger _logger;
        private ProcessContext _pc;
        private ProcessRunnerService _pe;
        #region CTor
        public RunShellCommandHandler(ILogger logger)
        {
            _logger = logger.Safe();
            _pc = new ProcessContext(logger);
            _pe = new ProcessRunnerService(_pc, logger, TimeSpan.FromSeconds(60));
        }
        #endregion
        public override async Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request)
        {
            string inCmd = request.Input.Cmd;
            string inArgs = request.Input.Args;
            string inCwd = request.Input.CurrentDirectory;
            int timeout = (int)request.Input.Timeout;
            Action<object, DataReceivedEventArgs> OutputDataAction = (o, e) =>
            {
                return;
            };

            Action<object, DataReceivedEventArgs> ErrorDataAction = (o, e) =>
            {
                return;
            };

            Func<string, bool> Predicate = o =>
            {
                return true;
            };

            var sb = new StringBuilder();
            OutputDataAction += (sender, a) =>
            {
                sb.AppendLine(a.Data);
            };

            /// Initialize console enviroment
            _pe.UseShellExecute = false;

            // Workaround
            if (OperatingSystem.IsWindows())
            {
                inArgs = "/C " + inCmd + " " + inArgs;
                inCmd = @"c:\windows\system32\cmd.exe";
            }
            else
            {
                inArgs = "-c \"" + (inCmd + " " + inArgs).Replace("\"", "\\\"") + "\"";
                inCmd = "/bin/sh";
            }

            /// Start 'cmd.exe' process and attach event handlers
            RunningProcess cmd =
                await _pe.StartProcess(inCmd, $@"{inArgs}", inCwd, OutputDataAction, ErrorDataAction, Predicate);

            /// if Cmd give by request.Input.Cmd is not bat like, 
            /// give chance to fed the console by the stdin field.
            if (!string.IsNullOrEmpty(request.Input.Stdin))
            {
                // send input cmd
                _pe.ExecInputCmd(cmd.Process, request.Input.Stdin);
                _pe.ExecInputCmd(cmd.Process, "\r\n\r\n");
            }

            /// Wait for the process to complete
            cmd.Process.WaitForExit(timeout);

            request.Output.Reason = "process completed: cmd = " + request.Input.Cmd;

            request.Output.StdOut = sb.ToString();
                
            return await ContinueNextStep();
        }

        private void Process_ErrorDataReceived(object sender, DataReceivedEventArgs e) 
        {
            _logger.Info($"MatrixContainer [OutProcess] Process_ErrorDataReceived");
        }
    }

    public class WriteTextToFileCommand
    {
        public string FileName { get; set; }

        public string Text { get; set; }

        public WriteTextToFileCommand()
        {
        }
    }

    public class WriteTextToFileCommandHandler : WorkflowStepInstanceBase<WriteTextToFileCommand>
    {
        private ILogger _logger;

        public WriteTextToFileCommandHandler(ILogger logger)
        {
            _logger = logger;
        }

        public override async Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request)
        {
            Save(request.Input.FileName, request.Input.Text);

            return new WorkflowStepResult { Result = WorkflowStepResultKind.Ok };
        }

        private void Save(string filename, string content)
        {
            using (var f = new System.IO.StreamWriter(filename))
            {
                f.WriteLine(content);
            }
        }
    }
}
