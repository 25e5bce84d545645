/*
 * Sets up a workflow engine in a Funq container through a chain of interfaces that fixes the order
 * of setup: logger context, metrics context, catalog, one or more steps, and only then Build. Each
 * call adds only lazy factory registrations, and nothing is created until Build resolves the
 * engine. Resolving the engine pulls in the repository, the step factory, the logger and the
 * metrics. The Test class runs this chain end to end, registers a two-step definition and
 * activates it once.
 */
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using Evolution.Platform.Core.Extensions;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evolution.Platform.Services.Workflows
{
    /// <summary>
    /// builds the workflow engine; instance input types are inferred by workflow definition
    /// </summary>
    public static class WorkflowBuilder
    {

        public static IConfigureLogger CreateWorkflow(Container container)
        {
            return new Builder(container);
        }

        #region Buidler

        /// <summary>
        /// Implements every stage interface and returns itself from each call. The narrowing return
        /// types are what keep callers to the setup order.
        /// </summary>
        internal class Builder : IConfigureLogger,
            IConfigureMetrics, IConfigureCatalog,
            IRegisterSteps, IReadyToBuild
            {
            Container _container;


            /// <summary>
            /// Registers the step factory and the engine up front. Because registrations are lazy,
            /// the repository the engine needs can still be registered later by a catalog method.
            /// </summary>
            internal Builder(Container container)
            {
                _container = container;

                _container.Register<IWorkflowStepFactory>(c => new WorkflowStepFactoryAdapter(c));

                // The engine's four dependencies are resolved only when the engine itself is first
                // resolved, so each only needs a registration by the time Build runs.
                // ReuseScope.Container keeps that one engine for the container.
                _container.Register( c => new WorkflowEngine(
                    c.Resolve<IWorkflowRepository>(),
                    c.Resolve<IWorkflowStepFactory>(),
                    c.Resolve<ZALTEVAN.Core.Logging.ILogger>(),
                    c.Resolve<IMetrics>()))
                    .ReusedWithin(ReuseScope.Container);

                
            }

            public WorkflowEngine Build()
            {
                // SO A FIST CAL TO BUILD RESOLVES ALL DEPENDECNIES, in other cals just reuse within the same scope instance
                return _container.Resolve<WorkflowEngine>();
            }

            /// <summary>
            /// The in-memory repository is given the step factory resolved from the same container,
            /// which is the one the engine also receives.
            /// </summary>
            public IRegisterSteps UseInMemoryCatalog()
            {
                _container.Register<IWorkflowRepository>(
                    c => new WorkflowRepository(
                        c.Resolve<IWorkflowStepFactory>()
                        ));

                return this;
            }

            /// <summary>
            /// The caller's function is registered as the repository factory as it stands and runs
            /// on first resolve.
            /// </summary>
            public IRegisterSteps UseCatalog(Func<Container, IWorkflowRepository> catalog)
            {
                _container.Register<IWorkflowRepository>(
                    catalog);
                return this;
            }

            /// <summary>
            /// Each step is a named registration keyed by step_name. The returned IReadyToBuild
            /// still extends IRegisterSteps, so more steps can be chained before Build.
            /// </summary>
            public IReadyToBuild RegisterStep(string step_name, Func<Container, IWorkflowStepInstance> factory)
            {
                _container.Register<IWorkflowStepInstance>(
                            step_name,
                            c => factory(c));
                return this;
            }

            /// <summary>
            /// The context logger is registered under the name "workflow". The unnamed
            /// Resolve&lt;ILogger&gt;() inside the lambda takes the container's default logger as
            /// parent, so the named registration does not resolve itself.
            /// </summary>
            public IConfigureMetrics UsingLogger(string log_context_name)
            {
                _container.Register<ILogger>(
                    "workflow",
                    c =>
                    {
                        var log = c.Resolve<ILogger>();
                        return log.AsContextLogger().CreateContext(log_context_name);
                    });
                return this;
            }

            /// <summary>
            /// Follows the same pattern as UsingLogger: a metrics object named "workflow" is
            /// derived from the default IMetrics through Context(metrics_name).
            /// </summary>
            public IConfigureCatalog UsingMetrics(string metrics_name)
            {
                
                _container.Register<IMetrics>("workflow",
                    c =>
                    {
                        var parent_metrics = c.Resolve<IMetrics>();
                        return parent_metrics.Context(metrics_name);
                    }
                );

                return this;
            }
        }
        #endregion



        #region Magic Strings - URadiculous!"!!
      
        public interface IConfigureLogger
        {
            /// <summary>
            /// will use parent container instance for logging
            /// unless configured otherwise
            /// </summary>
            /// <param name="context_name"></param>
            /// <returns></returns>
            IConfigureMetrics UsingLogger(string context_name);
        }

        public interface IConfigureMetrics
        {
            IConfigureCatalog UsingMetrics(string context_name);
        }
            
        
        public interface IConfigureCatalog 
        {
            IRegisterSteps UseInMemoryCatalog();

            IRegisterSteps UseCatalog(Func<Container, IWorkflowRepository> catalog);
        }

        public interface IRegisterSteps
        {
            IReadyToBuild RegisterStep(string step_name, Func<Container, IWorkflowStepInstance> factory);
        }

        /// <summary>
        /// Because this interface inherits IRegisterSteps, at least one step must be registered
        /// before Build becomes reachable.
        /// </summary>
        public interface IReadyToBuild : IRegisterSteps
        {  
            WorkflowEngine Build();
        }

        #endregion
    }


    #region Test Global Call Entry Point

    /// <summary>
    /// Sample run of the fluent setup: registers four steps, defines a two-step workflow and
    /// activates it once.
    /// </summary>
    public class Test
    {
        /// <summary>
        /// The repository is resolved before Build. This works because UseInMemoryCatalog has
        /// already registered its factory.
        /// </summary>
        public static async Task Default(Container ioc)
        {
            var wflow_builder = WorkflowBuilder
                .CreateWorkflow(ioc)
                .UsingLogger("def")
                .UsingMetrics("def")
                .UseInMemoryCatalog()
                .RegisterStep("run-process", c => new RunProcessCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("run-cmd", c => new RunShellCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("query-campaign", c => new QueryCampaignCommandHandler())
                .RegisterStep("query-user", c => new QueryUserAction());
         
            //setupt initial catalog
            var repo = ioc.Resolve<IWorkflowRepository>();

            // The step actions here are looked up by name among the steps registered above.
            repo.RegisterWorkflowDefinition("update-user-wf", typeof(UpdateUserWorkflowInput)
                ,new WorkflowStepDefinition {
                    ActionName = "query-user",
                    InputSelectors = new List<WorkflowInputSelector>{
                        new WorkflowInputSelector {
                            ParameterName = "UserId",
                            ValueSelector = "{UserId}"
                        }
                    }}
                ,new WorkflowStepDefinition {
                    ActionName = "run-cmd",
                    InputSelectors = new List<WorkflowInputSelector>{
                        new WorkflowInputSelector {
                            ParameterName = "CurrentDirectory",
                            ValueSelector = "c:\\PRG\\SRC\\GIT\\hello\\Experimental\\fastText"
                        },

                         new WorkflowInputSelector {
                            ParameterName = "Args",
                            ValueSelector = "predict-prob comments.bin - 2"
                        },

                         new WorkflowInputSelector {
                            ParameterName = "Cmd",
                            ValueSelector = @"c:\PRG\SRC\GIT\hello\Experimental\fastText\Debug\fasttext.exe"
                        },


                        new WorkflowInputSelector {
                            ParameterName = "Stdin",
                            ValueSelector = "este es el comentario simulado {User.IDUSUARIO} {User.NOMBRE} "
                        },

                         new WorkflowInputSelector {
                            ParameterName = "Timeout",
                            ValueSelector = "5000"
                        }
                    }
                }
                );

            var wflow_engine = wflow_builder.Build();

            // Activate catches errors itself, so a failing lookup or step shows up only as
            // IsSuccessful false with Error set on the returned result.
            var wflow_state = await wflow_engine.Activate(
                new WorkflowRunRequest
                {
                    WorkflowName = "update-user-wf",
                    Input = new
                    {
                        ModelName = "user@mail.example",
                        UserId = 100000009
                    },
                });
        }
    }

    /// <summary>
    /// This is the input type passed to the sample definition. Its UserId and ModelName match the
    /// properties of the anonymous input given to Activate.
    /// </summary>
    public class UpdateUserWorkflowInput
    {
        public long UserId { get; set; }

        public string ModelName { get; set; }
    }
    #endregion

}
