using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using ZALTEVAN.Core.Logging;
using Evolution.Platform.Core.Metrics;

namespace Evolution.Platform.Services.Workflows
{
    /// <summary>
    /// One run of a workflow definition whose input is a TWorkflowInputType.
    /// The workflow state starts with the members of the input; each step gets a new input of its own type,
    /// filled from its definition's input selectors, and writes its results into the state (its request Output).
    /// Steps run in the definition's order: Complete (= Completed) ends the run, Errored (= Failed) or a throwing step fails it,
    /// any other result goes on to the next step. Run returns the state.
    /// </summary>
    public class WorkflowInstance<TWorkflowInputType> : WorkflowInstanceBase
    {
        // "{path}" inside a selector value: a path into the workflow state (input members and earlier step outputs);
        // a path holds no quotes, so the members of JSON text are not taken for one
        private static readonly Regex Placeholder = new Regex(@"\{([^{}""]+)\}", RegexOptions.Compiled);

        private readonly List<IWorkflowStepInstance> _steps = new List<IWorkflowStepInstance>();

        public WorkflowInstance(WorkflowDefinition definition, IWorkflowStepFactory factory, ILogger logger, IMetrics metrics)
            : base(definition, factory, logger, metrics)
        {
        }

        /// <summary>
        /// Creates every step of the definition up front, so an action name without a registered step fails
        /// before any step runs.
        /// </summary>
        public static async Task<WorkflowInstance<TWorkflowInputType>> Create(WorkflowDefinition definition, IWorkflowStepFactory factory, ILogger logger, IMetrics metrics)
        {
            var instance = new WorkflowInstance<TWorkflowInputType>(definition, factory, logger, metrics);
            foreach (var step_definition in definition.Steps)
            {
                instance._steps.Add(await factory.Create(step_definition));
            }
            return instance;
        }

        public override async Task<object> Run(object input_value)
        {
            var state = CreateState(input_value);

            for (int i = 0; i < _steps.Count; i++)
            {
                var step_definition = _definition.Steps[i];
                var step = _steps[i];

                WorkflowStepResult result;
                try
                {
                    var request = new WorkflowStepRunRequest
                    {
                        Input = CreateStepInput(step.InputType, step_definition.InputSelectors, state),
                        Output = state
                    };
                    _logger.Trace(string.Format("Workflow {0} step {1} ({2}) starts", _definition.WorkflowName, i, step_definition.ActionName));
                    result = await step.Invoke(request);
                }
                catch (Exception ex)
                {
                    result = new WorkflowStepResult { Result = WorkflowStepResultKind.Errored, Error = ex };
                }

                switch (result.Result)
                {
                    case WorkflowStepResultKind.Errored:
                        throw new InvalidOperationException(
                            string.Format("Workflow {0} errored at step {1} ({2}): {3}", _definition.WorkflowName, i, step_definition.ActionName, result.Error?.Message),
                            result.Error);
                    case WorkflowStepResultKind.Complete:
                        return state;
                }
            }
            return state;
        }

        /// <summary>
        /// The state is a dynamic object holding the public members of the input (taken as a TWorkflowInputType).
        /// </summary>
        private static ExpandoObject CreateState(object input_value)
        {
            var state = new ExpandoObject();
            var members = (IDictionary<string, object>)state;
            object input = input_value;
            if (input != null && !(input is TWorkflowInputType))
            {
                input = JToken.FromObject(input).ToObject<TWorkflowInputType>();
            }
            if (input == null)
            {
                return state;
            }
            foreach (var property in input.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    members[property.Name] = property.GetValue(input);
                }
            }
            return state;
        }

        /// <summary>
        /// A new step input with each selected parameter set: a selector value that is one "{path}" gives the
        /// value at that path, a value with "{path}" parts inside gives the text with each part filled in, and any
        /// other value is taken literally; the result is converted to the parameter's type. For a parameter of type
        /// object, filled text that is a JSON object or array is taken as that JSON value.
        /// </summary>
        private static object CreateStepInput(Type input_type, List<WorkflowInputSelector> selectors, ExpandoObject state)
        {
            var input = Activator.CreateInstance(input_type);
            if (selectors == null)
            {
                return input;
            }
            foreach (var selector in selectors)
            {
                var property = input_type.GetProperty(selector.ParameterName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    throw new ArgumentException(string.Format("Step input {0} has no parameter {1}", input_type.FullName, selector.ParameterName));
                }
                property.SetValue(input, ConvertTo(property.PropertyType, SelectValue(selector.ValueSelector, state, property.PropertyType == typeof(object))));
            }
            return input;
        }

        private static object SelectValue(string value_selector, ExpandoObject state, bool json_text)
        {
            if (value_selector == null)
            {
                return null;
            }
            var whole = Placeholder.Match(value_selector);
            if (whole.Success && whole.Length == value_selector.Length)
            {
                return ValueAt(whole.Groups[1].Value, state);
            }
            var text = Placeholder.Replace(value_selector, m => Convert.ToString(ValueAt(m.Groups[1].Value, state), CultureInfo.InvariantCulture));
            return json_text ? JsonOrText(text) : text;
        }

        private static object JsonOrText(string text)
        {
            var trimmed = text.Trim();
            if (trimmed.StartsWith("{") || trimmed.StartsWith("["))
            {
                try
                {
                    return JToken.Parse(trimmed);
                }
                catch (Newtonsoft.Json.JsonReaderException)
                {
                }
            }
            return text;
        }

        /// <summary>
        /// Follows a dotted path through the state; a member that is not there gives null.
        /// </summary>
        private static object ValueAt(string path, object state)
        {
            object current = state;
            foreach (var name in path.Trim().Split('.'))
            {
                if (current == null)
                {
                    return null;
                }
                if (current is IDictionary<string, object> dictionary)
                {
                    dictionary.TryGetValue(name, out current);
                }
                else if (current is JObject json)
                {
                    current = json.GetValue(name, StringComparison.OrdinalIgnoreCase);
                    if (current is JValue json_value)
                    {
                        current = json_value.Value;
                    }
                }
                else
                {
                    var property = current.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    current = property?.GetValue(current);
                }
            }
            return current;
        }

        private static object ConvertTo(Type target, object value)
        {
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }
            var plain_target = Nullable.GetUnderlyingType(target) ?? target;
            if (value is string text)
            {
                var converter = TypeDescriptor.GetConverter(plain_target);
                if (converter.CanConvertFrom(typeof(string)))
                {
                    return converter.ConvertFromInvariantString(text);
                }
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(plain_target) && !plain_target.IsEnum)
            {
                return Convert.ChangeType(value, plain_target, CultureInfo.InvariantCulture);
            }
            return JToken.FromObject(value).ToObject(target);
        }
    }
}
