/*
 * Extension methods on INamedServiceClientFactory, each asking it for a reactive proxy to one
 * workflow endpoint. Each proxy pairs a request type with a response type under a fixed
 * "v1/wf/..." route. Callers subscribe to the returned observable to obtain the IService.
 */
using ZALTEVAN.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
namespace Evolution.Platform.Services.Workflows
{
    public static class WorkflowServiceExtensions
    {
        /// <summary>
        /// Run requests go to the activate route and yield a WorkflowRunResult.
        /// </summary>
        public static IObservable<IService<WorkflowRunRequest, WorkflowRunResult>> GetActivateWorkflowService(this INamedServiceClientFactory cluster_host)
        {
            return cluster_host.ReactiveCreateServiceProxy<WorkflowRunRequest, WorkflowRunResult>("v1/wf/activate");
        }

        /// <summary>
        /// Registration is typed with Nothing as its response, so callers get no payload back.
        /// </summary>
        public static IObservable<IService<RegisterWorkflowDefinition, Nothing>> GetRegisterWorkflowDefinitionService(this INamedServiceClientFactory cluster_host)
        {
            return cluster_host.ReactiveCreateServiceProxy<RegisterWorkflowDefinition, Nothing>("v1/wf/register");
        }
        public static IObservable<IService<GetWorkflowDefinition, WorkflowDefinition>> GetWorkflowDefinitionsService(this INamedServiceClientFactory cluster_host)
        {
            return cluster_host.ReactiveCreateServiceProxy<GetWorkflowDefinition, WorkflowDefinition>("v1/wf/get");
        }
        /// <summary>
        /// The list route answers with a sequence of definitions, while the get route above returns
        /// a single WorkflowDefinition.
        /// </summary>
        public static IObservable<IService<ListWorkflowDefinition, IEnumerable<WorkflowDefinition>>> ListWorkflowDefinitionsService(this INamedServiceClientFactory cluster_host)
        {
            return cluster_host.ReactiveCreateServiceProxy<ListWorkflowDefinition, IEnumerable<WorkflowDefinition>>("v1/wf/list");
        }

    }

}
