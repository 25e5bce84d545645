/*
 * Message shapes for running workflow steps and for getting, listing and registering workflow
 * definitions. A step request comes in a dynamic form and a generic typed form with the same three
 * members; neither derives from the other. The definition requests hold only a name, a filter
 * string or a definition object.
 */
using System;
using Evolution.Platform.Core;


namespace Evolution.Platform.Services.Workflows
{
    public class WorkflowStepRunRequest
    {
        public dynamic Input { get; set; }
        public dynamic Output { get; set; }
        public object Context { get; set; }
    }

    public class WorkflowStepRunRequest<T, R>
    {
        public T Input { get; set; }
        public R Output { get; set; }
        public object Context { get; set; }
    }

    public class WorkflowStepResult
    {
        public WorkflowStepResultKind Result { get; set; }
        /// <summary>
        /// The step result keeps the exception object itself alongside the result kind.
        /// </summary>
        public Exception Error { get; set; }
    }

    #region GetWorkflowDefinition service (Platform.Workflows|GetWorkflowDefinition)
    public class GetWorkflowDefinition
    {
        public string Name { get; set; }

        public GetWorkflowDefinition() { }
        public GetWorkflowDefinition(string workflow_name) { Name = workflow_name; }
    }
    #endregion

    public class ListWorkflowDefinition
    {
        public string Filters { get; set; }

        public ListWorkflowDefinition() { }
        public ListWorkflowDefinition(string filters) 
        {
            Filters = filters;
        }
    }

    #region RegisterWorkflowDefinition service (Platform.Workflows|RegisterWorkflowDefinition)
    public class RegisterWorkflowDefinition
    {
        public WorkflowDefinition WorkflowDefinition { get; set;}
        #region class constructor
        /// <summary>
        /// The parameterless form starts with an empty WorkflowDefinition; the other form stores
        /// the given reference as it is, so a null argument leaves the property null.
        /// </summary>
        public RegisterWorkflowDefinition()
        {
            WorkflowDefinition = new WorkflowDefinition();
        }
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="workflow_definition"></param>
        public RegisterWorkflowDefinition(WorkflowDefinition workflow_definition)
        {
            this.WorkflowDefinition = workflow_definition;
        }
        #endregion
    }
    #endregion
}
