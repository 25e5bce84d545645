using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using Evolution.Platform.Core.Runtime;

namespace Evolution.Platform.Services.Workflows {
	public class RunProcessCommandHandler : WorkflowStepInstanceBase<RunProcessCommand> {

		private ILogger _logger;
		private ProcessContext _pc;
		private ProcessRunnerService _pe;

		public RunProcessCommandHandler(ILogger logger) {
			_logger = logger.Safe();
			_pc = new ProcessContext(_logger);
			_pe = new ProcessRunnerService(_pc, _logger, TimeSpan.FromSeconds(60));
		}

		public override async Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request) {
			String currentDirectory = request.Input.CurrentDirectory;
			String cmd = request.Input.Cmd;
			String args = request.Input.Args;
			int timeout = (int)request.Input.Timeout;

			Action<object, DataReceivedEventArgs> onProcessStarted = (o, e) => { };
			Action<object, DataReceivedEventArgs> onProcessExited = (o, e) => { };
			Func<String, bool> msgHandler = (o) => true;

			StringBuilder sb = new StringBuilder();
			onProcessStarted += (sender, a) => {
				sb.AppendLine(a.Data);
			};

			var ps = await _pe.StartProcess(cmd, args, currentDirectory, onProcessStarted, onProcessExited, msgHandler);


			if (!String.IsNullOrEmpty(request.Input.Stdin)) {
				_pe.ExecInputCmd(ps.Process, request.Input.Stdin);
				_pe.ExecInputCmd(ps.Process, "\r\n\r\n");
			}

			// allow to run for a fixed time
			ps.Process.WaitForExit(timeout);
			request.Output.Reason = "process completed: cmd = " + request.Input.Cmd;
			request.Output.StdOut = sb.ToString();

			var r = await ContinueNextStep();
			return r;
		}

		private void Process_ErrorDataReceived(object sender, DataReceivedEventArgs e) {
			_logger.Info($"MatrixContainer [OutProcess] Process_ErrorDataReceived");
		}
	}

	public class RunShellCommand {
		public String CurrentDirectory { get; set; }
		public String Cmd { get; set; }
		public String Args { get; set; }
		public String Stdin { get; set; }
		public int Timeout { get; set; }
	}
}
