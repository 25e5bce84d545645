/*
 * Helpers to build workflow input mappings: a name and selector pair with a factory that turns its
 * arguments into a list, and a fluent builder whose Add calls chain before Go returns the
 * collected dictionary.
 */
using System.Collections.Generic;

namespace Evolution.Platform.Services.Workflows
{
    public class WorkflowInputSelector
    {
        public string ParameterName { get; set; }
        public string ValueSelector { get; set; }

        public WorkflowInputSelector() { }
        public WorkflowInputSelector(string name, string value) 
        { 
            ParameterName = name; 
            ValueSelector = value; }

        public static List<WorkflowInputSelector> Create(params WorkflowInputSelector[] pars)
        {
            return new List<WorkflowInputSelector>(pars);
        }
    }

    public class CreateInputsOption
    {
        Dictionary<string, string> dict = new Dictionary<string,string>();

        public CreateInputsOption() { }
        public CreateInputsOption Add(string name, string expr)
        {
            // Dictionary.Add throws on a repeated name, so each input name can be added only once.
            dict.Add(name, expr);
            return this;
        }

        public Dictionary<string, string> Go()
        {
            // Returns the builder's own dictionary rather than a copy, so any later Add calls
            // change it.
            return dict;
        }
    }

}
