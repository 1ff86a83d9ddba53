/*
 * Shows a pause-and-input dialog for scripts and builds its parameter objects. PauseAndGetInput
 * finds the script call that is running, reads the source text of each argument and pairs it with
 * the matching runtime value. Each value is turned into a parameter object, either built directly
 * or by a CreateParameter overload chosen at runtime from the value's type. The parameters are
 * packed into groups and handed to the scripting context, which runs the dialog. Parameters whose
 * ScriptName is a valid identifier can later be written back to the script variable of that name
 * through Update. The public Create* factories build the same parameter kinds explicitly, with
 * ScriptName set to null so those controls never write back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V23;
using System.Text.RegularExpressions;
using OblaLio.Api.V23.Scripting;
using System.Drawing;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using System.Collections;
using IronPython.Runtime;
using TypeDerivationContracts.Expressions;
using PythonDerivationContracts.Expressions;
using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Helpers
{
        public class InputHelper
        {
            #region Public Methods

            /// <summary>
            /// Pauses the script and displays an input dialog.
            /// </summary>
            /// <param name="title">The title of the input dialog.</param>
            /// <param name="options">
            /// Options are treated differently depending on type:
            /// <para>null - Adds a spacer.</para>
            /// <para>bool - Adds a check box that can be checked or unchecked.</para>
            /// <para>enum - Adds a drop down of the available options.</para>
            /// <para>double, int or string variable - Adds a text box.</para>
            /// <para>string literal - Adds a label.</para>
            /// <para>An IInputHelperExternalOptions - Displays a custom input box depending on implementation.</para>
            /// <para>An IScriptParameterGroup - Adds a group of options.</para>
            /// </param>
            /// <returns>A PauseAndGetInputResult object which contains two selections corresponding to the values that the user has entered, as well as a boolean which is true when the user presses OK, and false when the user presses cancel.</returns>
            public static PauseAndGetInputResult PauseAndGetInput(string title, params object[] options)
            {
                // Pausing is only possible when running on the scripting thread; any other caller
                // gets an InvalidOperationException before any parsing starts.
                if (!OblaLio.UserInterface.ScriptHelper.OnScriptingThread)
                {
                    throw new InvalidOperationException(
                        "Unable to pause script, must run in debugging mode to pause.");
                }

                // The interpreter is asked for the node it is executing, so the source text of the
                // arguments can be recovered; the runtime values alone carry no variable names.
                var interpreter = OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.Interpreter;

                INode node;
                if (!interpreter.TryGetExecutingNode(out node) || node == null)
                {
                    throw new ArgumentException("Unable to parse inputs");
                }
                // Offset wrappers are peeled off so the type checks below see the real expression
                // node.
                var exp = node as INodeOffsetWrapper;
                if (exp != null)
                    node = exp.WrappedNode;
                // If the executing node is a bare name, such as the function name, its parent is
                // the call that holds it.
                if (node is INameExpression) node = node.Parent;

                // For a statement like r = PauseAndGetInput("T", w), the call is the right-hand
                // side of the assignment.
                if (node as IAssignmentStatement != null) node = (node as IAssignmentStatement).Right;

                var callNode = node as ICallExpression;
                // The test is a substring match, so qualified forms such as
                // InputHelper.PauseAndGetInput are also accepted.
                if (callNode == null || !callNode.GetMethodName().Contains("PauseAndGetInput"))
                {
                    // When the node is not itself the call, the first descendant call with a
                    // matching name is used instead.
                    callNode = node.GetAllChildren().OfType<ICallExpression>().FirstOrDefault(c => c.GetMethodName().Contains("PauseAndGetInput"));
                }
                if (callNode == null)
                {
                    throw new ArgumentException("Unable to parse inputs");
                }
                
                // Each entry is the raw source text of one argument, the title included.
                var argText = callNode.ArgExpressions.Select(e => e.Text).ToList();

                // The first argument is the title, so it is skipped; the rest line up one to one
                // with options.
                var argChunks = argText.Skip(1).ToList();

                // A call with no argument text at all ends the input at once and returns a result
                // with no selections and false.
                if (!argText.Any()) //if the parens return no arguments just exit the input
                {
                    return new PauseAndGetInputResult(null, null, false);
                }

                // Each option must have exactly one argument in the source text, otherwise names
                // cannot be paired with values. For example, ("T", width, "Size", None) gives
                // three chunks for three options.
                if (argChunks.Count != options.Length)
                {
                    throw new ArgumentException("Unable to parse inputs");
                }

                var parameters = new List<IScriptParameterObject>();
                var groups = new List<IScriptParameterGroup>();

                for (var i = 0; i < options.Length; i++)
                {
                    // The trimmed argument text is the option's name. For a variable it is the
                    // identifier, and for a literal it is the literal text with its quotes.
                    var name = argChunks[i].Trim();
                    // Declaring the option dynamic makes the CreateParameter call below pick its
                    // overload from the value's runtime type, not from object.
                    dynamic option = options[i];
                    // Marks whether the argument was written as a plain identifier, which decides
                    // between a label and a text box for strings.
                    var constantName = Regex.Match(name, @"^[a-zA-Z_][a-zA-Z_0-9]*$").Success;
                    if (option == null) //null spacer 
                    {
                        // A null value, such as Python None, becomes a fixed six-unit spacer.
                        parameters.Add(new ParameterSpacerInfo { Height = 6 });
                    }
                    else if (option is string &&
                             !constantName) //if its a string option (not a constant name) then it is a label option
                    {
                        // A string given as a literal, e.g. "Enter size", has a non-identifier
                        // name, so its text is shown as a label. A string held in a variable such
                        // as s falls through to a text box named s.
                        parameters.Add(new ParameterLabelInfo { OptionText = option });
                    }
                    else if (option is IScriptParameterGroup)
                    {
                        // Parameters gathered so far are closed into their own group first, so the
                        // order of controls in the dialog follows the order of arguments.
                        if (parameters.Any())
                        {
                            groups.Add(new ParameterGroup("Inputs", parameters));
                            // A fresh list is needed because ParameterGroup keeps the list it is
                            // given; adding to the old one would change the group just stored.
                            parameters = new List<IScriptParameterObject>();
                        }

                        groups.Add((IScriptParameterGroup)option);
                    }
                    else
                    {
                        // Runtime overload resolution picks the double, int, string, bool, Color,
                        // PythonFunction, IInputHelperExternalOptions or parameter-info overload.
                        // Any other type reaches the object overload, where only enums become a
                        // combo box.
                        IScriptParameterObject parameter = CreateParameter(option, name);
                        // A null result comes from the object overload for a value that is not an
                        // enum; such options are left out of the dialog.
                        if (parameter != null)
                        {
                            parameters.Add(parameter);
                        }
                    }

                }

                // Parameters after the last explicit group, or all of them when there is none,
                // form the final group.
                if (parameters.Any())
                {
                    groups.Add(new ParameterGroup("Input", parameters));
                }
                ICollection<IEvaluation> selection1;
                ICollection<IEvaluation> selection2;
                // The context shows the dialog and returns true for OK; both selections are filled
                // through the out parameters.
                var result = OblaLio.UserInterface.Session.Current.ScriptingContext.PauseAndGetInput(title, groups, out selection1, out selection2);
                if (result)
                {
                    // Both raw evaluation collections are wrapped as document objects and turned
                    // into script-facing selections.
                    return new PauseAndGetInputResult(Selection.Selection.Create(DocObjectGeneral.Wrap(selection1)),
                        OblaLio.Api.V23.Scripting.Selection.Selection.Create(
                            DocObjectGeneral.Wrap(selection2)), true);
                }

                return new PauseAndGetInputResult(null, null, false);
            }
            #endregion
            /// <summary>
            /// Double values become text boxes using the Length value type. The name is passed
            /// through the ScriptName setter, so a non-identifier name leaves ScriptName null and
            /// the value is never written back.
            /// </summary>
            private static IScriptTextBoxParameterObject CreateParameter(double option, string name)
            {
                return new ParameterTextInfo
                {
                    Value = option,
                    ScriptName = name,
                    OptionText = name,
                    ValueType = ScriptValueType.Length
                };
            }

            /// <summary>
            /// Integers also get the Length value type, the same as doubles.
            /// </summary>
            private static IScriptTextBoxParameterObject CreateParameter(int option, string name)
            {
                return new ParameterTextInfo {Value = option, ScriptName = name, OptionText = name, ValueType = ScriptValueType.Length};
            }

            /// <summary>
            /// Only string variables reach here, because string literals were already turned into
            /// labels; the Text value type keeps the entry as text.
            /// </summary>
            private static IScriptTextBoxParameterObject CreateParameter(string option, string name)
            {
                return new ParameterTextInfo {Value = option, ScriptName = name, OptionText = name, ValueType = ScriptValueType.Text};
            }

            /// <summary>
            /// The external object supplies its own control; only its caption is replaced by the
            /// argument text.
            /// </summary>
            private static IScriptParameterObject CreateParameter(IInputHelperExternalOptions option, string name)
            {
                var param = option.GetScriptParameterObject();
                param.OptionText = name;
                return param;
            }

			/// <summary>
			/// Every CreateSelection overload sets ScriptName to null, so Update never writes a
			/// selection back to a script variable. Each then assigns the object to its own Value,
			/// which the SelectionInfo setter only acts on when the value is an ISelection.
			/// </summary>
			public static IScriptSelectionInputParameterObject CreateSelection(string name, bool isSelectionRequired = false)
			{
                var param = new SelectionInfo
                {
                    ScriptName = null,
                    Name = name,
                    Value = null,
                    SelectionFilter = SelectionFilter.All,
                    IsSelectionRequired = isSelectionRequired,
                    RequiredSelectionCount = 0

                };
				param.Value = param;
				return param;
			}

            /// <summary>
            /// IsSelectionRequired is taken from the argument, which defaults to true.
            /// </summary>
            public static IScriptSelectionInputParameterObject CreateSelection(string name, SelectionFilter selectionFilterFilter, int requiredSelectionCount, bool isSelectionRequired = true)
            {
                var param = new SelectionInfo
                {
                    ScriptName = null,
                    Name = name,
                    Value = null,
                    SelectionFilter = selectionFilterFilter,
                    IsSelectionRequired = isSelectionRequired,
                    RequiredSelectionCount = requiredSelectionCount
                };
                param.Value = param;
                return param;
            }

            /// <summary>
            /// The required count comes before the filter here, and the filter defaults to All.
            /// </summary>
            public static IScriptSelectionInputParameterObject CreateSelection(string name, int requiredSelectionCount, SelectionFilter selectionFilterFilter = SelectionFilter.All, bool isSelectionRequired = true)
            {
                var param = new SelectionInfo
                {
                    ScriptName = null,
                    Name = name,
                    Value = null,
                    SelectionFilter = selectionFilterFilter,
                    IsSelectionRequired = true,
                    RequiredSelectionCount = requiredSelectionCount
                };
                param.Value = param;
                return param;
            }

            /// <summary>
            /// A required selection count of zero is used.
            /// </summary>
            public static IScriptSelectionInputParameterObject CreateSelection(string name, SelectionFilter selectionFilterFilter, bool isSelectionRequired = false)
            {
                var param = new SelectionInfo
                {
                    ScriptName = null,
                    Name = name,
                    Value = null,
                    SelectionFilter = selectionFilterFilter,
                    IsSelectionRequired = isSelectionRequired,
                    RequiredSelectionCount = 0
                };
                param.Value = param;
                return param;
            }

            /// <summary>
            /// The filter is None, and the supplied function is stored as the selection's
            /// validation method.
            /// </summary>
            public static IScriptSelectionInputParameterObject CreateSelection(Func<object, bool> validationMethod, string name, int requiredSelectionCount, bool isSelectionRequired = true)
            {
                var param = new SelectionInfo
                {
                    ScriptName = null,
                    Name = name,
                    Value = null,
                    SelectionFilter = SelectionFilter.None,
                    ValidationMethod = validationMethod,
                    IsSelectionRequired = isSelectionRequired,
                    RequiredSelectionCount = requiredSelectionCount
                };
                param.Value = param;
                return param;
            }

            /// <summary>
            /// IsSelectionRequired and RequiredSelectionCount are not set, so they keep the
            /// defaults false and 0.
            /// </summary>
            public static IScriptSelectionInputParameterObject CreateSelection(Func<object, bool> validationMethod, string name)
            {
                var param = new SelectionInfo
                {
                    ScriptName = null,
                    Name = name,
                    Value = null,
                    ValidationMethod = validationMethod,
                    SelectionFilter = SelectionFilter.None
                };
                param.Value = param;
                return param;
            }
            #region Internal Methods

            /// <summary>
            /// Booleans become check boxes bound to the variable named by the argument text.
            /// </summary>
            private static IScriptCheckParameterObject CreateParameter(bool option, string name)
            {
                return new ParameterCheckBoxInfo { Value = option, ScriptName = name, OptionText = name };
            }

            /// <summary>
            /// Buttons never write back, because ScriptName is null. A function passed by name
            /// shows that name, while a lambda or other expression shows "Run".
            /// </summary>
            private static IScriptButtonParameterObject CreateParameter(PythonFunction option, string name)
            {
                var nameConstant = Regex.Match(name, @"^[a-zA-Z_][a-zA-Z_0-9]*$").Success;
                return new ParameterButtonInfo() 
                    {
                        Value = option, 
                        ScriptName = null, 
                        OptionText = nameConstant ? name : "Run"
                    };
            }

            /// <summary>
            /// Colour values become colour pickers bound to the variable name.
            /// </summary>
            private static IScriptColorParameterObject CreateParameter(Color option, string name)
            {
                return new ParameterColorInfo { Value = option, ScriptName = name, OptionText = name};
            }

            /// <summary>
            /// These pass-through overloads let ready-made parameter objects, such as those from
            /// the public factories, be passed straight into PauseAndGetInput and added unchanged.
            /// </summary>
            private static IScriptComboBoxParameterObject CreateParameter(ParameterComboInfo option, string name)
            {
                return option as IScriptComboBoxParameterObject;
            }

            private static IScriptSelectionInputParameterObject CreateParameter(SelectionInfo option, string name)
            {
                return option as IScriptSelectionInputParameterObject;
            }


            private static IScriptTextBoxParameterObject CreateParameter(ParameterTextInfo option, string name)
            {
                return option as IScriptTextBoxParameterObject;
            }

            private static IScriptButtonParameterObject CreateParameter(ParameterButtonInfo option, string name)
            {
                return option as IScriptButtonParameterObject;
            }

            private static IScriptCheckParameterObject CreateParameter(ParameterCheckBoxInfo option, string name)
            {
                return option as IScriptCheckParameterObject;
            }

            private static IScriptColorParameterObject CreateParameter(ParameterColorInfo option, string name)
            {
                return option as IScriptColorParameterObject;
            }
            
            private static IScriptLabelParameterObject CreateParameter(ParameterLabelInfo option, string name)
            {
                return option as IScriptLabelParameterObject;
            }

            private static IScriptSpacerParameterObject CreateParameter(ParameterSpacerInfo option, string name)
            {
                return option as IScriptSpacerParameterObject;
            }

            /// <summary>
            /// This is the fallback for types that no other overload matches. Only enums become a
            /// combo box, and everything else returns null so the caller skips it.
            /// </summary>
            private static IScriptParameterObject CreateParameter(object option, string name)
            {
                if (!(option is Enum))
                {
                    return null;
                }
                return new ParameterComboInfo { Value = option, ScriptName = name, OptionText = name};
            }
            #endregion
            /// <summary>
            /// Splits argument text that begins after an opening parenthesis into its top-level
            /// arguments. Commas count only outside quotes and nested parentheses, and a closing
            /// parenthesis at depth -1 ends the scan. Quote marks, parentheses and the skipped
            /// commas are never copied into the text. For example, a, f(b, c), "x,y") gives "a",
            /// "fb c" and "xy".
            /// </summary>
            private static List<string> GetNames(string call)
            {
                var args = new List<string>();
                var sb = new StringBuilder();
                var nesting = 0;
                var str = false;
                foreach (var c in call)
                {
                    switch (c)
                    {
                        case ',':
                            if (nesting == 0 && !str)
                            {
                                args.Add(sb.ToString().Trim());
                                sb = new StringBuilder();
                            }
                            break;
                        case '"':
                        case '\'':
                            // Single and double quotes toggle the same flag, so either kind opens
                            // or closes a quoted run.
                            str = !str;
                            break;
                        case '(':
                            nesting++;
                            break;
                        case ')':
                            nesting--;
                            if (nesting == -1)
                            {
                                args.Add(sb.ToString().Trim());
                                return args;
                            }
                            break;
                        default:
                            sb.Append(c);
                            break;
                    }
                }
                return args;
            }

            /// <summary>
            /// The array is copied into a new list, which the group keeps.
            /// </summary>
            public static IScriptParameterGroup CreateOptionsGroup(string name, params IScriptParameterObject[] parameters)
            {
                return new ParameterGroup(name, parameters.ToList());
            }

            /// <summary>
            /// Factory-made controls have a null ScriptName, so Update returns true without writing
            /// anything.
            /// </summary>
            public static IScriptCheckParameterObject CreateCheckBox(bool value, string name, string hint)
            {
                return new ParameterCheckBoxInfo
                {
                    Value = value,
                    OptionText = name,
                    HintText = hint,
                    ScriptName = null
                };
            }

            /// <summary>
            /// The check box starts unchecked.
            /// </summary>
            public static IScriptCheckParameterObject CreateCheckBox(string name, string hint)
            {
                return CreateCheckBox(false, name, hint);
            }

            public static IScriptTextBoxParameterObject CreateTextBox(string value, string name, string hint)
            {
                return new ParameterTextInfo
                {
                    Value = value,
                    OptionText = name,
                    HintText = hint,
                    ValueType = ScriptValueType.Text,
                    ScriptName = null
                };
            }

            /// <summary>
            /// The text box starts with an empty string.
            /// </summary>
            public static IScriptTextBoxParameterObject CreateTextBox(string name, string hint)
            {
                return CreateTextBox(string.Empty, name, hint);
            }

            /// <summary>
            /// The public value type is converted to the internal one only when it is given;
            /// passing null leaves ValueType null.
            /// </summary>
            public static IScriptTextBoxParameterObject CreateTextBox(double value, string name, string hint, ValueType? valueType)
            {
                ScriptValueType? scriptValueType = null;
                if (valueType.HasValue)
                {
                    scriptValueType = ValueTypeConverter.GetInternal(valueType.Value);
                }
                return new ParameterTextInfo
                {
                    Value = value,
                    OptionText = name,
                    HintText = hint,
                    ValueType = scriptValueType,
                    ScriptName = null
                };
            }

            /// <summary>
            /// The numeric text box starts at zero.
            /// </summary>
            public static IScriptTextBoxParameterObject CreateTextBox(string name, string hint, ValueType? valueType)
            {
                return CreateTextBox(0, name, hint, valueType);
            }

            /// <summary>
            /// The first option becomes the initial value, or an empty string when no options are
            /// given.
            /// </summary>
            public static IScriptComboBoxParameterObject CreateComboBox(string name, string hint, params string[] options)
            {
                return new ParameterComboInfo
                {
                    Value = options.FirstOrDefault() ?? string.Empty,
                    OptionText = name,
                    HintText = hint,
                    Options = options,
                    ScriptName = null
                };
            }

            /// <summary>
            /// Each item is shown by its ToString text, so a null item throws a
            /// NullReferenceException. The first text becomes the initial value.
            /// </summary>
            public static IScriptComboBoxParameterObject CreateComboBox(string name, string hint, IEnumerable options)
            {
                var opts = new List<string>();
                foreach (var option in options)
                {
                    opts.Add(option.ToString());
                }
                return new ParameterComboInfo
                {
                    Value = opts.FirstOrDefault() ?? string.Empty,
                    OptionText = name, HintText = hint,
                    Options = opts,
                    ScriptName = null
                };
            }

            public static IScriptColorParameterObject CreateColorDropDown(Color color, string name, string hint)
            {
                return new ParameterColorInfo
                {
                    Value = color,
                    OptionText = name,
                    HintText = hint,
                    ScriptName = null
                };
            }

            /// <summary>
            /// The picker starts at white.
            /// </summary>
            public static IScriptColorParameterObject CreateColorDropDown(string name, string hint)
            {
                return CreateColorDropDown(Color.White, name, hint);
            }

            /// <summary>
            /// Only functions whose code object reports zero positional arguments are accepted,
            /// since a button click supplies no arguments.
            /// </summary>
            public static IScriptButtonParameterObject CreateButton(PythonFunction function, string name, string hint)
            {
                if (function.__code__.co_argcount != 0)
                {
                    throw new ArgumentException("Only parameterless functions allowed");
                }

                return new ParameterButtonInfo
                {
                    Value = function,
                    OptionText = name,
                    HintText = hint,
                    ScriptName = null
                };
            }
            #region Parameter info classes

            /// <summary>
            /// Shared state for all parameter kinds. Value holds the current value and NewValue the
            /// pending one, and Update pushes Value into the interpreter scope.
            /// </summary>
            internal class ParameterInfoBase : IScriptParameterObject
            {
                private string _scriptName;

                public string ScriptName
                {
                    get { return _scriptName; }
                    // A value that is not a valid identifier, such as a literal's quoted text, is
                    // silently stored as null instead of rejected. This is what turns off
                    // write-back for such parameters.
                    set
                    {
                        if (value == null)
                        {
                            _scriptName = null;
                            return;
                        }
                        var valid = Regex.Match(value, @"^[a-zA-Z_][a-zA-Z_0-9]*$").Success;
                        _scriptName = valid ? value : null;
                    }
                }

                public virtual string TypeName { get { return "Parameter"; } }
                public string OptionText { get; set; }
                public string HintText { get; set; }
                public Type ParameterType { get; set; }
                public virtual object Value { get; set; }
                public virtual object NewValue { get; set; }
                public object Tag { get; set; }

                /// <summary>
                /// Returns true when there is nothing to write. Otherwise it returns the result of
                /// writing Value into the interpreter's current scope under ScriptName; the dynamic
                /// cast lets the write see the value's runtime type.
                /// </summary>
                public bool Update()
                {
                    return ScriptName == null ||
                        OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.WriteVariable(ScriptName, (dynamic)Value);
                }
            }

            internal class ParameterTextInfo : ParameterInfoBase, IScriptTextBoxParameterObject
            {
                public ScriptValueType? ValueType { get; set; }
                public Func<object, bool> Validate { get; set; }
                /// <summary>
                /// With no Validate function the entry is always valid. Otherwise NewValue must
                /// convert to int through dynamic conversion before the function is called.
                /// </summary>
                public bool IsValid
                {
                    get
                    {
                        var validate = Validate;
                        return validate == null || validate((int)(dynamic)NewValue);
                    }
                }
            }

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
            
            internal class ParameterSpacerInfo : ParameterInfoBase, IScriptSpacerParameterObject
            {
                public int Height { get; set; }
            }
			internal class ParameterColorInfo : ParameterInfoBase, IScriptColorParameterObject
            {
                public Color Color { get; set; }
            }

            /// <summary>
            /// A selection parameter stores its state as a collection of evaluations. Its Value is
            /// rebuilt from those evaluations on each read.
            /// </summary>
            internal class SelectionInfo : ParameterInfoBase, IScriptSelectionInputParameterObject
            {
                private SelectionFilter _selectionFilter;

                public override object Value
                {
                    get
                    {
                        return Selection;
                    }
                    // Only an ISelection changes the stored evaluations; any other value,
                    // including null, is ignored.
                    set
                    {
                        var docObjectProxies = value as OblaLio.Api.V23.Scripting.Selection.ISelection;
                        if (docObjectProxies != null)
                        {
                            ((IScriptSelectionInputParameterObject) this).Evals =
                                OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(docObjectProxies);
                        }
                    }
                }

                public string Name { get; set; }

                public int RequiredSelectionCount { get; set; }
                public bool IsSelectionRequired { get; set; }

                ICollection<IEvaluation> IScriptSelectionInputParameterObject.Evals { get; set; }
                SelectionType IScriptSelectionInputParameterObject.SelectionType { get; set; }

                /// <summary>
                /// Each read creates a new selection from the current evaluations.
                /// </summary>
                public global::OblaLio.Api.V23.Scripting.Selection.ISelection Selection
                {
                    get
                    {
                        return OblaLio.Api.V23.Scripting.Selection.Selection.Create(
                            DocObjectGeneral.Wrap(((IScriptSelectionInputParameterObject) this).Evals));
                    }
                }

                SelectionValidationAttribute IScriptSelectionInputParameterObject.ValidationAttribute { get; }
                public Func<object, bool> ValidationMethod { get; set; }

                public SelectionFilter SelectionFilter
                {
                    get
                    {
                        return _selectionFilter;
                    }
                    // Setting the filter also updates the internal SelectionType through the
                    // converter, so the two always match.
                    set
                    {
                        _selectionFilter = value;
                        ((IScriptSelectionInputParameterObject) this).SelectionType = SelectionTypeConverter.GetInternal(value);
                    }
                }
            }

            /// <summary>
            /// The group stores the given list itself, not a copy, so later changes to that list
            /// show up in the group.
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
            #endregion
        }
}
