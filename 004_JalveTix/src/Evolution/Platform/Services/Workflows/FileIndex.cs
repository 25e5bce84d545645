/*
 * Workflow definition types. A named workflow has an input type name and ordered steps, each
 * naming an action and its input selectors. A file format holds the same data except the name. A
 * run request and a run result complete the set. Every constructor of the two definition classes
 * starts from an empty Steps list, so Steps is non-null unless set to null later.
 */
using System;
using System.Collections.Generic;

namespace Evolution.Platform.Services.Workflows
{
    public class WorkflowDefinition
    {
        public string WorkflowName { get; set; }
        public string InputType { get; set; }

        public List<WorkflowStepDefinition> Steps { get; set; }

        public WorkflowDefinition()
        {
            this.Steps = new List<WorkflowStepDefinition>();
        }

        public WorkflowDefinition(string name, string type_name)
            : this()
        {
            this.WorkflowName = name;
            this.InputType = type_name;
        }

        /// <summary>
        /// The given steps are appended in order to the empty list. Passing no steps leaves it
        /// empty, while passing a null array makes AddRange throw ArgumentNullException.
        /// </summary>
        public WorkflowDefinition(string name, string type_name, params WorkflowStepDefinition[] steps) : 
            this()
        {
            this.WorkflowName = name;
            this.InputType = type_name;
            this.Steps.AddRange(steps);
        }

        /// <summary>
        /// Uses the type's full name, the name the engine finds the input type by.
        /// </summary>
        public WorkflowDefinition(string name, Type type)
            : this(name, type.FullName)
        {
        }

    }

    public class WorkflowDefinitionFileFormat
    {
        public string InputType { get; set; }

        public List<WorkflowStepDefinition> Steps { get; set; }

        public WorkflowDefinitionFileFormat()
        {
            this.Steps = new List<WorkflowStepDefinition>();
        }

        public WorkflowDefinitionFileFormat(string type_name)
            : this()
        {
            InputType = type_name;
        }

        /// <summary>
        /// Copies InputType and Steps. WorkflowName is not part of the file format.
        /// </summary>
        public WorkflowDefinitionFileFormat(WorkflowDefinition definition)
            : this(definition.InputType)
        {
            // AddRange copies the step references into this object's own list: adding or removing
            // steps later does not affect the definition, but the step objects are shared.
            this.Steps.AddRange(definition.Steps);
        }


    }

    public class WorkflowRunRequest
    {
        public string WorkflowName { get; set; }
        public Object Input { get; set; }
    }

    /// <summary>
    /// IsSuccessful tells whether Output or Error is the meaningful field.
    /// </summary>
    public class WorkflowRunResult
    {
        public bool IsSuccessful { get; set; }
        public object Output { get; set; }
        public Exception Error { get; set; }
    }

    public class WorkflowStepDefinition
    {
        public string ActionName { get; set; }
        public List<WorkflowInputSelector> InputSelectors { get; set; }
    }
}
