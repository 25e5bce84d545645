/*
 * Runs the worker's entry point end to end on module descriptors written into temporary folders,
 * and treats its return value as the process exit code. The child command's exit code is expected
 * to pass through, and a module that cannot run gives 1. Further tests load a service type from an
 * assembly emitted at runtime and enforce a descriptor timeout. They also check which registry
 * provider the worker puts in the process-wide ServiceLocator, and launch the built worker as a
 * separate process through MatrixProcessFactory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Evolution.Platform.Core;
using Evolution.Platform.Core.Runtime;
using Evolution.Platform.Matrix;
using Evolution.Tests.Platform.Hosting;
using Xunit;
using ZALTEVAN.Core;
using ZALTEVAN.Core.ServiceDiscovery;

namespace Evolution.Tests.Worker
{
    /// <summary>In the one collection of the test classes that register or read the process-wide ServiceLocator container, so they never run at once.</summary>
    [Collection("service-locator")]
    public class WorkerTests
    {
        private static readonly string SampleFolder = Path.Combine(AppContext.BaseDirectory, "modules", "sample");

        private static int Server(string path, string config)
        {
            // Main's return value is what the process would exit with, so the tests assert on it
            // directly.
            return Evolution.Platform.Worker.Program.Main(new[] { "server", "-path", path, "-config", config });
        }

        /// <summary>
        /// A module folder holding name.json with the given text (no file when null).
        /// </summary>
        private static string Module(string name, string json)
        {
            // Every call gets its own temporary folder, so descriptors and any registry.json from
            // one test never reach another.
            var folder = Directory.CreateTempSubdirectory("evo-worker").FullName;
            // With null no descriptor is written, which covers the case of a missing module file.
            if (json != null)
                File.WriteAllText(Path.Combine(folder, name + ".json"), json);
            return folder;
        }

        private static string Runner(string cmd_args, string extra = "")
        {
            // Builds one ProcessRunnerService running /bin/sh -c with the given text. extra is
            // spliced straight after ModuleName, so it must begin with a comma. For example, "exit
            // 0" ends up as the argument string -c "exit 0".
            return "{\"ModuleName\":\"t\"" + extra + ",\"Services\":[{\"ServiceName\":\"Evolution.Platform.Core.Runtime.ProcessRunnerService\",\"AssemblyName\":\"Evolution.Platform\""
                + ",\"ServiceParameters\":{\"cmd\":\"/bin/sh\",\"args\":\"-c \\\"" + cmd_args + "\\\"\"}}]}";
        }

        [Fact]
        public void Worker_runs_the_sample_module_and_returns_the_command_exit_code()
        {
            // The sample module's command is expected to exit with 3, and the worker returns that
            // code.
            Assert.Equal(3, Server(SampleFolder, "sample"));
        }

        [Fact]
        public void Worker_finds_a_module_file_by_its_case_sensitive_name()
        {
            // The config name "RunOnce" must match RunOnce.json exactly.
            Assert.Equal(0, Server(Module("RunOnce", Runner("exit 0")), "RunOnce"));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("{ not json")]
        [InlineData("{\"ModuleName\":\"t\",\"Services\":[{\"ServiceName\":\"No.Such.Service\",\"AssemblyName\":\"Evolution.Platform\"}]}")]
        [InlineData("{\"ModuleName\":\"t\",\"RegistryConnectionString\":\"ftp://localhost:21\"}")]
        public void Worker_ends_with_an_error_code_when_the_module_cannot_run(string json)
        {
            // The four cases are no file, malformed JSON, an unknown service type and an
            // unsupported registry scheme, and each is expected to give 1.
            Assert.Equal(1, Server(Module("m", json), "m"));
        }

        [Fact]
        public void Worker_runs_a_hosted_service_from_an_assembly_in_the_module_folder()
        {
            // The module's assembly Evolution.Tests.Module (not one the worker was built with) holds
            // Evolution.Tests.Module.Runner, a ProcessRunnerService of its own.
            var folder = Module("own", "{\"ModuleName\":\"t\",\"Services\":[{\"ServiceName\":\"Evolution.Tests.Module.Runner\",\"AssemblyName\":\"Evolution.Tests.Module\""
                + ",\"ServiceParameters\":{\"cmd\":\"/bin/sh\",\"args\":\"-c \\\"exit 5\\\"\"}}]}");
            // Emits a ProcessRunnerService subclass whose only constructor passes its
            // IServiceHostContext to the base constructor, and saves it in the module folder. An
            // exit code of 5 can then only come from the worker loading the DLL from that folder.
            var assembly = new PersistedAssemblyBuilder(new AssemblyName("Evolution.Tests.Module"), typeof(object).Assembly);
            var type = assembly.DefineDynamicModule("Evolution.Tests.Module").DefineType("Evolution.Tests.Module.Runner", TypeAttributes.Public, typeof(ProcessRunnerService));
            var args = new[] { typeof(IServiceHostContext) };
            var il = type.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, args).GetILGenerator();
            // Pushes this and the context argument, then calls the base constructor with the same
            // signature.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, typeof(ProcessRunnerService).GetConstructor(args));
            il.Emit(OpCodes.Ret);
            type.CreateType();
            assembly.Save(Path.Combine(folder, "Evolution.Tests.Module.dll"));

            Assert.Equal(5, Server(folder, "own"));
        }

        [Fact]
        public void Worker_stops_a_service_past_its_descriptor_timeout()
        {
            // A one-second Timeout against a 20-second sleep means the worker is expected to stop
            // the service and return 1.
            var json = "{\"ModuleName\":\"t\",\"Services\":[{\"ServiceName\":\"Evolution.Platform.Core.Runtime.ProcessRunnerService\",\"AssemblyName\":\"Evolution.Platform\",\"Timeout\":\"00:00:01\","
                + "\"ServiceParameters\":{\"cmd\":\"sleep\",\"args\":\"20\"}}]}";
            var sw = Stopwatch.StartNew();

            Assert.Equal(1, Server(Module("slow", json), "slow"));
            // The 10-second bound is well under the 20-second sleep, which shows the process was
            // stopped rather than awaited.
            Assert.True(sw.Elapsed < TimeSpan.FromSeconds(10));
        }

        [Theory]
        [InlineData("registry.json", "FileStorageRegistryProvider")]
        [InlineData("http://localhost:18085", "SimpleRegistryProvider")]
        [InlineData("consul://localhost:18500", "ConsulProvider")]
        [InlineData(null, "SimpleRegistryProvider")]
        public void Worker_picks_the_registry_its_descriptor_names(string registry, string provider)
        {
            // The leading comma fits the way Runner splices extra into the descriptor.
            var extra = registry == null ? "" : ",\"RegistryConnectionString\":\"" + registry + "\"";
            var folder = Module("r", Runner("exit 0", extra));

            Assert.Equal(0, Server(folder, "r"));
            // This reads the provider the worker registered in the shared ServiceLocator, which is
            // why this class runs in the service-locator collection.
            Assert.Equal(provider, Evolution.Platform.Core.ServiceLocator.ServiceLocator.Get<IClusterProvider>().GetType().Name);
            // Only the file-based registry is expected to create registry.json in the module
            // folder.
            Assert.Equal(registry == "registry.json", File.Exists(Path.Combine(folder, "registry.json")));
        }

        [Fact]
        public void MatrixProcessFactory_launches_the_built_worker_which_runs_the_module()
        {
            var log = new RecordingLogger();
            using (var context = new ProcessContext(log))
            {
                // Starts the built worker from the test output directory as a child process with a
                // 30-second timeout.
                var start = MatrixProcessFactory.CreateNewProcessContainerModule(SampleFolder, "sample", AppContext.BaseDirectory, log, context, TimeSpan.FromSeconds(30));

                // .Result blocks until the start step has produced the running process.
                var running = start.Apply(Nothing.Make()).Result;

                Assert.True(running.Process.WaitForExit(30000));
                // After a timed wait succeeds, the untimed WaitForExit also waits for redirected
                // output to drain, so the logger has every line before the asserts.
                running.Process.WaitForExit();
                Assert.Equal(3, running.Process.ExitCode);
                // The child's output is expected to reach the recording logger.
                Assert.Contains(log.Lines, l => l.Contains("hello from the sample module"));
            }
        }
    }
}
