/*
 * Pauses a running script to show an input dialog built from the arguments of its own
 * PauseAndGetInput call, then hands back the user's selection. The executing call is found in the
 * interpreter's syntax tree, and each argument's source text becomes the name of the matching
 * option. Each option is turned into a parameter object by an overload of CreateParameter chosen
 * by its runtime type, and consecutive loose parameters are gathered into groups. The groups go to
 * ScriptingContext.PauseAndGetInput. A parameter with a valid ScriptName writes its Value back
 * into the interpreter scope through Update, while the public Create methods build parameters with
 * no ScriptName.
 */
using InterpreterContracts;
using IronPython.Runtime;
using PythonDerivationContracts.Expressions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TypeDerivationContracts.Expressions;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Holds the nested InputHelper, which carries all of the input-dialog helpers in this file.
    /// </summary>
    public static class Beta
    {
        /// <summary>
        /// Exposes methods for creating <see cref="PauseAndGetInput"/> parameters
        /// </summary>
        public class InputHelper
        {
            /// <summary>
            /// Argument texts line up with values by position: names[0] is the title expression and
            /// names[i + 1] belongs to options[i]; for example `r = PauseAndGetInput("T", width,
            /// True)` gives names ["\"T\"", "width", "True"] and two options, passing the count
            /// check 3 == 2 + 1.
            /// </summary>
            public static PauseAndGetInputResult PauseAndGetInput(string title, params object[] options)
            {
                // Pausing is only possible on the scripting thread, so the check runs before the
                // interpreter is touched.
                if (!ScriptHelper.OnScriptingThread)
                    throw new InvalidOperationException("Unable to pause script, must run in debugging mode to pause.");

                INode inode;
                // The name lookup depends on the interpreter reporting the syntax node now being
                // executed; with no node, no argument names can be recovered.
                if ((!Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.TryGetExecutingNode(out inode)) || inode == null)
                    throw new ArgumentException("Unable to parse inputs");

                // Offset wrappers hide the real node type, so the wrapped node is used for the
                // type tests below.
                if (inode is INodeOffsetWrapper wrapper)
                    inode = wrapper.WrappedNode;

                // A bare name node, such as the called function's name, is replaced by its parent
                // so that the enclosing call can be reached.
                if (inode is INameExpression)
                    inode = inode.Parent;

                // For an assignment like `result = PauseAndGetInput(...)`, the call sits on the
                // right-hand side.
                if (inode is IAssignmentStatement assignment)
                    inode = assignment.Right;

                // If the node is not itself the call, its descendants are searched for the first
                // call whose method name contains "PauseAndGetInput", which covers calls nested
                // inside larger expressions or statements.
                var call = inode as ICallExpression;
                if (call == null || !call.GetMethodName().Contains("PauseAndGetInput"))
                {
                    call = inode.GetAllChildren().OfType<ICallExpression>().FirstOrDefault(c => c.GetMethodName().Contains("PauseAndGetInput"));
                }

                if (call == null)
                    throw new ArgumentException("Unable to parse inputs");

                // These are the arguments' source texts, not their values; a literal keeps its
                // quotes, so "\"Size:\"" is not a valid identifier.
                var names = call.ArgExpressions.Select(e => e.Text).ToList();
                // With no arguments at all, no dialog is shown and the result has null selections.
                if (!names.Any())
                    return new PauseAndGetInputResult(null, null);

                if (names.Count != options.Length + 1)
                    throw new ArgumentException("Unable to parse inputs");

                // `groups` is the ordered output, while `parameters` collects consecutive
                // non-group items until they are flushed into a group.
                var parameters = new List<IScriptParameterObject>();
                var groups = new List<IScriptParameterGroup>();
                for (int i = 0; i < options.Length; i++)
                {
                    var name = names[i + 1].Trim();
                    dynamic option = options[i];

                    // Only a plain identifier such as `width` passes; literals and expressions
                    // fail, which decides between a label and a bound text box below.
                    var validScriptName = Regex.Match(name, @"^[a-zA-Z_][a-zA-Z_0-9]*$").Success;

                    // A None option becomes a fixed six-unit spacer; the dynamic comparison lets a
                    // Python None compare as null.
                    if ((dynamic)option == null)
                    {
                        parameters.Add(new ParameterSpacerInfo() { Height = 6 });
                    }
                    else if (option is string && !validScriptName)
                    {
                        // A string given as a literal is shown as a label, while a string passed
                        // through a variable falls through to a text box bound to that variable
                        // name.
                        parameters.Add(new ParameterLabelInfo() { OptionText = (string)option });
                    }
                    else if (option is IScriptParameterGroup)
                    {
                        // Pending loose parameters are flushed before an explicit group so that
                        // order is kept; for example (a, b, grp, c) yields "Inputs"[a, b], grp,
                        // then "Input"[c].
                        if (parameters.Any())
                        {
                            groups.Add(new ParameterGroup("Inputs", parameters));
                            parameters = new List<IScriptParameterObject>();
                        }
                        groups.Add(option);
                    }
                    else
                    {
                        // The dynamic argument makes overload resolution happen at run time on the
                        // option's actual type; an option that matches only the object overload
                        // and is neither a prebuilt parameter nor an enum yields null and is not
                        // shown.
                        var parameter = CreateParameter(option, name) as IScriptParameterObject;
                        if (parameter != null)
                            parameters.Add(parameter);
                    }
                }

                if (parameters.Any())
                {
                    groups.Add(new ParameterGroup("Input", parameters));
                }

                ICollection<IEvaluation> selection;
                ICollection<IEvaluation> selectionMask;

                // Returns true when the user completes the dialog, in which case both out
                // collections are wrapped into Selection objects.
                if (Session.Current.ScriptingContext.PauseAndGetInput(
                        title,
                        groups,
                        out selection,
                        out selectionMask
                    )
                )
                {
                    return new PauseAndGetInputResult
                        (
                            selection: Selection.Selection.Create(DocObjectGeneral.Wrap(selection)),
                            selectionMask: Selection.Selection.Create(DocObjectGeneral.Wrap(selectionMask)),
                            completed: true
                        );
                }
                else
                {
                    // Any other outcome gives a result with null selections.
                    return new PauseAndGetInputResult(null, null);
                }
            }

            /// <summary>
            /// A double becomes a length-typed text box named after its argument text; the
            /// ScriptName setter keeps that name only if it is an identifier, so only variables get
            /// written back.
            /// </summary>
            private static IScriptParameterObject CreateParameter(double option, string name)
            {
                return new ParameterTextInfo() { Value = option, ScriptName = name, OptionText = name, ValueType = OblaLio.ScriptValueType.Length };
            }

            /// <summary>
            /// Integers are also treated as lengths, just like doubles.
            /// </summary>
            private static IScriptParameterObject CreateParameter(int option, string name)
            {
                return new ParameterTextInfo() { Value = option, ScriptName = name, OptionText = name, ValueType = OblaLio.ScriptValueType.Length };
            }

            private static IScriptParameterObject CreateParameter(string option, string name)
            {
                return new ParameterTextInfo() { Value = option, ScriptName = name, OptionText = name, ValueType = OblaLio.ScriptValueType.String };
            }

            private static IScriptParameterObject CreateParameter(bool option, string name)
            {
                return new ParameterCheckBoxInfo() { Value = option, ScriptName = name, OptionText = name };
            }

            /// <summary>
            /// A button never writes back, so its ScriptName is null; the identifier check only
            /// picks the caption, so a lambda or other expression gets "Run".
            /// </summary>
            private static IScriptParameterObject CreateParameter(PythonFunction option, string name)
            {
                var validScriptName = Regex.Match(name, @"^[a-zA-Z_][a-zA-Z_0-9]*$").Success;

                return new ParameterButtonInfo()
                {
                    Value = option,
                    ScriptName = null,
                    OptionText = validScriptName ? name : "Run"
                };
            }

            private static IScriptParameterObject CreateParameter(Color option, string name)
            {
                return new ParameterColorInfo() { Value = option, ScriptName = name, OptionText = name };
            }

            /// <summary>
            /// Parameters already built by the public Create methods pass through unchanged, which
            /// keeps their null ScriptName; enum values become combo boxes whose initial value is
            /// the enum itself.
            /// </summary>
            private static IScriptParameterObject CreateParameter(Object option, string name)
            {
                var parameter = option as IScriptParameterObject;
                if (parameter != null)
                    return parameter;
                if (option is Enum)
                    return new ParameterComboInfo() { Value = option, ScriptName = name, OptionText = name };
                return null;
            }

            private static List<string> GetNames(string call)
            {
                List<string> x = new List<string>();
                StringBuilder builder = new StringBuilder();
                int level = 0;
                bool inString = false;

                foreach (char c in call)
                {                       
                    switch (c)
                    {

                        case ',':
                            if ((level == 0) && !inString)
                            {
                                x.Add(builder.ToString().Trim());
                                builder = new StringBuilder();
                            }
                            break;
                        case '\'':
                        case '"':
                            inString = !inString;
                            break;
                        case '(':
                            level++;
                            break;
                        case ')':
                            if (--level == -1)
                            {
                                x.Add(builder.ToString().Trim());
                                return x;
                            }
                            break;
                        default:
                            builder.Append(c);
                            break;
                    }                    
                }

                return x;
            }

            /// <summary>
            /// Creates an Option Group for use in <see cref="ScriptingContext.PauseAndGetInput"/>.
            /// </summary>
            /// <param name="name">The title to display on the option group.</param>
            /// <param name="parameters"><see cref="IScriptParameterObject"/>s constructed using the methods prefixed with 'Create' on <see cref="Scripting.Helpers.Beta.InputHelper"/>; e.g. <see cref="CreateTextBox(String,String)"/>.</param>
            /// <returns>A <see cref="IScriptParameterGroup"/> containing the input <see cref="IScriptParameterObject"/>s, suitable for passing as a single input into<see cref="PauseAndGetInput"/>.</returns>
            public static IScriptParameterGroup CreateOptionsGroup(string name, params IScriptParameterObject[] parameters)
            {
                // The params array is copied into a new list, so the group's Items is independent
                // of the array the caller passed.
                return new ParameterGroup(name, parameters.ToList());
            }

            /// <summary>
            /// Every public Create method leaves ScriptName null, so Update on these parameters
            /// returns true without writing any variable.
            /// </summary>
            public static IScriptParameterObject CreateCheckBox(bool value, string name, string hint)
            {
                return new ParameterCheckBoxInfo() { Value = value, OptionText = name, HintText = hint, ScriptName = null };
            }

            public static IScriptParameterObject CreateCheckBox(string name, string hint)
            {
                return CreateCheckBox(false, name, hint);
            }

            public static IScriptParameterObject CreateTextBox(string value, string name, string hint)
            {
                return new ParameterTextInfo() { Value = value, OptionText = name, HintText = hint, ValueType = OblaLio.ScriptValueType.String, ScriptName = null };
            }

            public static IScriptParameterObject CreateTextBox(string name, string hint)
            {
                return CreateTextBox(string.Empty, name, hint);
            }

            /// <summary>
            /// Leaving valueType null leaves the text box's ValueType null; otherwise
            /// ValueTypeConverter maps the public ValueType to the internal ScriptValueType.
            /// </summary>
            public static IScriptParameterObject CreateTextBox(double value, string name, string hint, ValueType? valueType)
            {
                ScriptValueType? internalType = null;
                if (valueType.HasValue)
                    internalType = ValueTypeConverter.GetInternal(valueType.Value);

                return new ParameterTextInfo() { Value = value, OptionText = name, HintText = hint, ValueType = internalType, ScriptName = null };
            }

            /// <summary>
            /// The initial value is 0, typed by valueType.
            /// </summary>
            public static IScriptParameterObject CreateTextBox(string name, string hint, ValueType? valueType)
            {
                return CreateTextBox(0d, name, hint, valueType);
            }

            public static IScriptParameterObject CreateComboBox(string name, string hint, params string[] options)
            {
                // The initial selection is the first option, or an empty string when no options
                // are given.
                return new ParameterComboInfo() { Value = options.FirstOrDefault() ?? string.Empty, OptionText = name, HintText = hint, Options = options, ScriptName = null };
            }

            public static IScriptParameterObject CreateComboBox(string name, string hint, IEnumerable options)
            {
                // Each item is shown by its ToString text, so the combo stores strings, never the
                // original objects.
                var items = new List<string>();
                foreach (object item in options)
                    items.Add(item.ToString());

                return new ParameterComboInfo() { Value = items.FirstOrDefault() ?? string.Empty, OptionText = name, HintText = hint, Options = items, ScriptName = null };
            }

            public static IScriptParameterObject CreateColorDropDown(Color color, string name, string hint)
            {
                return new ParameterColorInfo() { Value = color, OptionText = name, HintText = hint, ScriptName = null };
            }

            public static IScriptParameterObject CreateColorDropDown(string name, string hint)
            {
                // Without a colour, the drop-down starts at white.
                return CreateColorDropDown(Color.White, name, hint);
            }

            public static IScriptParameterObject CreateButton(PythonFunction function, string name, string hint)
            {
                // co_argcount counts the Python function's positional parameters, and only
                // functions with none are accepted, since a button click passes no arguments.
                if (function.__code__.co_argcount != 0)
                    throw new ArgumentException("Only parameterless functions allowed");

                return new ParameterButtonInfo() { Value = function, OptionText = name, HintText = hint, ScriptName = null };
            }

            
            /// <summary>
            /// Shared state for every dialog parameter; Value is what Update writes back, and
            /// ScriptName ties the parameter to an interpreter variable.
            /// </summary>
            internal class ParameterInfoBase : IScriptParameterObject
            {
                private string _scriptName;
#pragma warning disable 419

                public string ScriptName
                {
                    get { return _scriptName; }
                    set
                    {
                        // Null is kept so that a parameter can opt out of writing back.
                        if (value == null)
                        {
                            _scriptName = null;
                            return;
                        }
                        // Any name that is not an identifier, such as "2*x" or a quoted literal,
                        // is stored as null, so the parameter still shows but Update will not
                        // write it.
                        var validScriptName = Regex.Match(value, @"^[a-zA-Z_][a-zA-Z_0-9]*$").Success;
                        _scriptName = validScriptName ? value : null;
                    }
                }

                public virtual Bitmap TypeImage => null; // InheritanceFix

                public virtual string TypeName => "Parameter";

                public string OptionText { get; set; }
                public string HintText { get; set; }
                public Type ParameterType { get; set; }

                public virtual object Value { get; set; }
                public virtual object NewValue { get; set; }
                public object Tag { get; set; }
                public virtual bool IsValid => true; // InheritanceFix

                public virtual IScriptCreateMethod CreateMethod => null; // InheritanceFix

                /// <summary>
                /// With no script name this reports success without writing; otherwise it returns
                /// the result of writing Value into the active interpreter's scope under
                /// ScriptName.
                /// </summary>
                public bool Update()
                {
                    return ScriptName == null || Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.WriteVariable(ScriptName, Value);
                }
#pragma warning restore 419
            }
            /// <summary>
            /// ValueType selects how the text is read, such as length or string, and Validate is an
            /// optional check on the entered value.
            /// </summary>
            internal class ParameterTextInfo : ParameterInfoBase, IScriptTextBoxParameterObject
            {
                public ScriptValueType? ValueType { get; set; }
                public Func<object, bool> Validate { get; set; }
            }

            /// <summary>
            /// Options holds the entries listed in the combo box, while Value holds the current
            /// choice.
            /// </summary>
            internal class ParameterComboInfo : ParameterInfoBase, IScriptComboBoxParameterObject
            {
                public IList<string> Options { get; set; }
            }

            internal class ParameterCheckBoxInfo : ParameterInfoBase, IScriptCheckParameterObject
            {
            }

            internal class ParameterButtonInfo : ParameterInfoBase, IScriptButtonParameterObject
            {
            }

            internal class ParameterLabelInfo : ParameterInfoBase, IScriptLabelParameterObject
            {
            }

            /// <summary>
            /// Height sets the spacer's size; the spacer made for a None option in PauseAndGetInput
            /// uses 6.
            /// </summary>
            internal class ParameterSpacerInfo : ParameterInfoBase, IScriptSpacerParameterObject
            {
                public int Height { get; set; }
            }
            internal class ParameterColorInfo : ParameterInfoBase, IScriptColorParameterObject
            {
                public Color Color { get; set; }
            }
            /// <summary>
            /// A named section of the dialog whose Items are shown in list order.
            /// </summary>
            internal class ParameterGroup : IScriptParameterGroup
            {
                public string Name { get; set; }
                public IList<IScriptParameterObject> Items { get; set; }

                public ParameterGroup(string name, IList<IScriptParameterObject> items)
                {
                    Name = name;
                    Items = items;
                }
            }
        }
    }
}
