/*
 * Disposable store of workflow definitions. Init emits definitions as an observable, and Get and
 * GetAll read them. Registration takes a name, an input Type and steps, or a finished definition.
 */
using System;
using System.Collections.Generic;

namespace Evolution.Platform.Services.Workflows
{
    public interface IWorkflowRepository : IDisposable
    {
        IObservable<WorkflowDefinition> Init();
        WorkflowDefinition Get(string wf_name);
        IList<WorkflowDefinition> GetAll();
        void RegisterWorkflowDefinition(string workflow_name, Type input_type, List<WorkflowStepDefinition> steps);
        void RegisterWorkflowDefinition(string workflow_name, Type input_type, params WorkflowStepDefinition[] steps);
        void RegisterWorkflowDefinition(WorkflowDefinition definition);
    }
}
