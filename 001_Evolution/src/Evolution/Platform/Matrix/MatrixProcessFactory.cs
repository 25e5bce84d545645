/*
 * Builds a service that, each time it is applied, checks that a module's JSON configuration can be
 * loaded and then starts a separate worker process to host the module. The worker gets the module
 * folder and configuration name on its command line, and a ProcessRunnerService started with the
 * given process context and close timeout launches it. The returned task yields the RunningProcess
 * after a startup log. Exceptions raised while preparing the launch become a faulted task rather
 * than being thrown.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Evolution.Platform.Core.Runtime;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using Minimod.PrettyPrint;

namespace Evolution.Platform.Matrix
{
    public class MatrixProcessFactory
    {
        public static IService<Nothing, RunningProcess> CreateNewProcessContainerModule(string moduleFolderPath, string configuration_filename, string boot_folder, ILogger logger, ProcessContext processContext, TimeSpan close_timeout)
        {
            var factory = new MatrixProcessFactory();
            // Work happens per application of the service, not here, so the configuration is
            // re-read on every call.
            var ret_service = ServiceFactory<Nothing, RunningProcess>.FromFunction(Nothing =>
            {
                string configFilenamePath = Path.Combine(moduleFolderPath, configuration_filename);

                // LoadFromFile swaps the extension, so configuration_filename "module.config"
                // validates module.json while the worker still receives "module.config".
                var matrixModuleDescriptor = MatrixModuleDescriptorFactory.LoadFromFile(configFilenamePath, logger);
                // Reached when the file holds JSON null; read and parse errors have already been
                // rethrown by LoadFromFile.
                if (matrixModuleDescriptor == null)
                {
                    throw new ArgumentException(String.Format("cannot load configuration file (json) {0}", configFilenamePath));
                }

                return factory.RunOnNewProcess(moduleFolderPath, configuration_filename, boot_folder, logger, processContext, close_timeout);
            });

            return ret_service;
        }

        private Task<RunningProcess> RunOnNewProcess(string moduleFolderPath, string configuration_filename, string boot_folder, ILogger logger, ProcessContext processContext, TimeSpan max_close_timeout)
        {
            try
            {
                // The worker executable is expected in the boot folder; a relative boot folder
                // resolves against the current directory at call time. Only Windows names it .exe.
                boot_folder = Path.GetFullPath(boot_folder);
                string exePath = System.IO.Path.Combine(boot_folder, OperatingSystem.IsWindows() ? "Evolution.Platform.Worker.exe" : "Evolution.Platform.Worker");

                // A relative module path is fixed against the current directory now, for example
                // "modules/a" run from "/srv" becomes "/srv/modules/a", so the worker receives an
                // absolute path.
                if (!Path.IsPathRooted(moduleFolderPath))
                {
                    moduleFolderPath = Path.GetFullPath(moduleFolderPath);
                }

                logger.Info(String.Format("Run MatrixContainer in new Process, containerFolder: {0}, config_name: {1}, curr_path: {2}", moduleFolderPath, configuration_filename, boot_folder));

                // With those values the worker sees: server -path "/srv/modules/a" -config
                // "module.config"; the quotes keep paths containing spaces as one argument.
                string args = string.Format("server -path \"{0}\" -config \"{1}\"", moduleFolderPath, configuration_filename);
                var runner = new ProcessRunnerService(processContext, logger, max_close_timeout);
                // The continuation only logs and passes the running process through unchanged.
                var ret = runner.StartProcess(exePath, args, moduleFolderPath).Then(runningProc =>
                {
                    logger.Info(String.Format("proc started: {0}", runningProc.ToString()));
                    return runningProc;
                });

                return ret;
            }
            catch (Exception ex)
            {
                logger.Warning(String.Format("RunOnNewProcess exception {0}", ex.GetOriginalException().Message));
                logger.Debug(String.Format("  {0}", ex.GetOriginalException().StackTrace));
                // Callers always get a task back, faulted here, and so handle setup errors the
                // same way as launch errors.
                return TaskFailed.FromException<RunningProcess>(ex);
            }
        }

        public void Dispose() { }
    }
}
