using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using IronPython.Runtime;
using OblaLio.Api.V20.Scripting.Commands.CommandResults;
using OblaLio.Api.V20.Scripting.Selection;
using OblaLio.Api.V20.Scripting.Extensions;
using OblaLio.Collections;
using OblaLio.Commands.ScriptObject;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.Api.V20.Scripting.Commands;
using StringBuilder=System.Text.StringBuilder;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio.Api.V20.Scripting.Helpers
{
  // Session is the program's session, not the API one (OblaLio.Api.V20.Session).
  using Session = OblaLio.UserInterface.Session;

  /// <summary>
  /// Helps pause a script and getting user input. Input is generated per into a command.
  /// </summary>
  public class InputHelper
  {
    /// <summary>
    /// Pauses the script and prompts the user with editable parameters.
    /// </summary>
    /// <param name="title">The title of the user input panel.</param>
    /// <param name="options">The generated inputs for the options passed in.</param>
    /// <returns>
    /// Pause and Get Input Result
    /// </returns>
    /// <exception cref="ArgumentException">Unable to parse inputs</exception>
    /// <exception cref="InvalidOperationException">Unable to pause script, must run in debugging mode to pause.</exception>
    /// <include file='..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/PauseAndGetInput/*' />   
    public static PauseAndGetInputResult PauseAndGetInput(string title, params object[] options)
    {
      // Pausing only works from the scripting thread, because the panel blocks that thread until
      // the user closes it.
      if (!ScriptHelper.OnScriptingThread) throw new InvalidOperationException("Unable to pause script, must run in debugging mode to pause.");
      TypeDerivationContracts.Expressions.INode node;
      // The argument names come from the script's syntax tree, not from the values, so the call
      // must be the node the interpreter is running right now.
      if (!Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.TryGetExecutingNode(out node) || node == null) throw new ArgumentException("Unable to parse inputs");
      var parent = node as TypeDerivationContracts.Expressions.INodeOffsetWrapper;
      // An offset wrapper only shifts positions in the source. The node inside it is the one that
      // has the call.
      if (parent != null) node = parent.WrappedNode;
      // A bare name such as the result variable is treated as part of its parent, so the search
      // starts from the assignment or call around it.
      if (node is PythonDerivationContracts.Expressions.INameExpression) node = node.Parent;
      
      var asmt = node as PythonDerivationContracts.Expressions.IAssignmentStatement;
      // For "r = PauseAndGetInput(...)" only the right-hand side holds the call.
      if (asmt != null) node = asmt.Right;
      var call = node as PythonDerivationContracts.Expressions.ICallExpression;
      // The executing node may be an enclosing statement, for example when the call is nested
      // inside another expression. In that case the first matching call among its descendants is
      // used.
      if (call == null || call.GetMethodName().Contains("PauseAndGetInput") == false)
        call =
          node.GetAllChildren().OfType<PythonDerivationContracts.Expressions.ICallExpression>().FirstOrDefault(
            c => c.GetMethodName().Contains("PauseAndGetInput"));
      if (call == null) throw new ArgumentException("Unable to parse inputs");
      var names = call.ArgExpressions.Select(e => e.Text).ToList();
      // A call with no argument text has nothing to show, so it returns a not-accepted result
      // without opening the panel.
      if (names.Any() == false)
      {
        return new PauseAndGetInputResult(null, null, false);
      }
      // The count must match exactly: the title plus one source expression per option. Unpacked or
      // splatted arguments break this and are rejected.
      if (names.Count != options.Length + 1) throw new ArgumentException("Unable to parse inputs");
      var info = new List<IScriptParameterObject>();
      var groups = new List<IScriptParameterGroup>();
      for (var i = 0; i < options.Length; i++)
      {
        // Index i + 1 is used because names[0] is the title argument. Each option lines up with
        // the source text of its own argument, and that text becomes the variable name written
        // back after the panel closes.
        var bo = names[i + 1].Trim();
        // `dynamic` makes the CreateParameter call below pick its overload from the runtime type
        // of the option, so a Python float goes to the double overload, a bool to the check box
        // and a function to the button. Anything with no matching overload falls back to the
        // object overload.
        dynamic o = options[i];
        // Only a plain identifier can be written back. An argument like "x + 1" or a literal is
        // shown but not bound to a variable.
        var scriptName = Regex.Match(bo, "^[a-zA-Z_][a-zA-Z_0-9]*$").Success;

        if (o == null)
        {
          info.Add(new ParameterSpacerInfo { Height = 6 });
        }
        else if (o is string && scriptName == false)
        {
          info.Add(new ParameterLabelInfo { OptionText = o });
        }
        else if (o is IScriptParameterGroup)
        {
          // Any loose items collected so far are closed into their own group before the script's
          // group is added. This keeps the panel in the same order as the arguments.
          if (info.Any())
          {
            groups.Add(new ParameterGroup("Inputs", info));
            info = new List<IScriptParameterObject>();
          }

          groups.Add(o);
        }
        else
        {
          IScriptParameterObject result = CreateParameter(o, bo);
          // A null result means the object fallback found no matching kind, and that option is
          // left out of the panel.
          if (result != null) info.Add(result);
        }
      }

      // Any items after the last explicit group end up in a trailing group.
      if (info.Any()) groups.Add(new ParameterGroup("Input", info));

      ICollection<IEvaluation> editedEvals, newEvals;
      // The out collections are only read when the call returns true. On cancel both selections in
      // the result are null.
      if ((Session.Current.ScriptingContext.PauseAndGetInput(title, groups, out editedEvals, out newEvals)))
        return new PauseAndGetInputResult(Selection.Selection.Create(editedEvals.Wrap()), Selection.Selection.Create(newEvals.Wrap()), true);
      return new PauseAndGetInputResult(null, null, false);
    }

    private static IScriptParameterObject CreateParameter(double option, string name)
    {
      return new ParameterTextInfo
               {
                 Value = option,
                 ScriptName = name,
                 OptionText = name,
                 ValueType = ScriptValueType.Real
               };
    }

    /// <summary>
    /// An int is shown as a Real text box as well, so an edited value may come back as a
    /// non-integer.
    /// </summary>
    private static IScriptParameterObject CreateParameter(int option, string name)
    {
      return new ParameterTextInfo
      {
        Value = option,
        ScriptName = name,
        OptionText = name,
        ValueType = ScriptValueType.Real
      };
    }

    private static IScriptParameterObject CreateParameter(string option, string name)
    {
      return new ParameterTextInfo
               {
                 Value = option,
                 ScriptName = name,
                 OptionText = name,
                 ValueType = ScriptValueType.String
               };
    }

    // Helper classes

    internal class ParameterInfoBase : IScriptParameterObject
    {
    	/// <summary>
    	/// A name that is not a valid identifier is stored as null. That turns write-back off for
    	/// this item, not an error.
    	/// </summary>
    	public string ScriptName
    	{
    		get { return _scriptName; }
            set {
                if (value == null)
                {
                    _scriptName = null;
                    return;
                }
                var scriptName = Regex.Match(value, "^[a-zA-Z_][a-zA-Z_0-9]*$").Success;
                _scriptName = scriptName ? value : null;
            }
    	}

        string _scriptName;
        public virtual string TypeName { get { return "Parameter"; } }

        public string OptionText { get; set; }
        public string HintText { get; set; }
        public Type ParameterType { get; set; }

        public virtual object Value { get; set; }
        public virtual object NewValue { get; set; }

        public object Tag { get; set; }

        public virtual bool IsValid { get { return true; } }

        /// <summary>
        /// Items with no script name count as updated without doing anything. Otherwise the current
        /// Value is written into the interpreter scope under ScriptName.
        /// </summary>
        public bool Update()
        {
            return ScriptName == null || (bool)Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.Scope.WriteVariable(ScriptName, (dynamic)Value);
        }
    }

    internal class ParameterTextInfo : ParameterInfoBase, IScriptTextBoxParameterObject
    {
      public ScriptValueType? ValueType { get; set; }

      public Func<object, bool> Validate { get; set; }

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
    /// A button never writes back, so ScriptName is null. The argument text is used as its caption
    /// only when it is an identifier, otherwise the caption is "Run".
    /// </summary>
    private static IScriptParameterObject CreateParameter(IronPython.Runtime.PythonFunction option, string name)
    {
      var scriptName = Regex.Match(name, "^[a-zA-Z_][a-zA-Z_0-9]*$").Success;
      return new ParameterButtonInfo() {Value = option, ScriptName = null, OptionText = scriptName ? name : "Run"};
    }

    private static IScriptParameterObject CreateParameter(Color option, string name)
    {
      return new ParameterColorInfo() { Value = option, ScriptName = name, OptionText = name };
    }

    internal class SelectionInfo : ParameterInfoBase, IScriptSelectionInputParameterObject
    {
       
    	/// <summary>
    	/// The getter builds a new selection from Evals on every read. The setter ignores anything
    	/// that is not an ISelection, so a null assignment leaves Evals unchanged.
    	/// </summary>
    	public override object Value
    	{
    		get
    		{
    			return this.Selection;
    		}

    		set
    		{
    			var val = value as ISelection;
				// Evals is set through the explicit interface because that member is only
				// reachable through IScriptSelectionInputParameterObject.
				if (val != null) ((IScriptSelectionInputParameterObject) this).Evals = SelectionMethods.GetEvaluations(val);

    		}
    	}

    	public string Name { get; set; }
        public int RequiredSelectionCount { get; set; }
        public bool IsSelectionRequired { get; set; }


        ICollection<IEvaluation> IScriptSelectionInputParameterObject.Evals { get; set; }

        SelectionType IScriptSelectionInputParameterObject.SelectionType { get; set; }

        public ISelection Selection
        {
          get { return global::OblaLio.Api.V20.Scripting.Selection.Selection.Create(((IScriptSelectionInputParameterObject) this).Evals.Wrap()); }
        }

        SelectionValidationAttribute IScriptSelectionInputParameterObject.ValidationAttribute { get; }

        public Func<object, bool> ValidationMethod { get; set; }
        private SelectionFilter _selectionFilter;

        public SelectionFilter SelectionFilter
        {
            get { return _selectionFilter; }
            // Setting the filter also sets the internal SelectionType, so the two always stay
            // consistent.
            set { _selectionFilter = value;
                ((IScriptSelectionInputParameterObject)this).SelectionType =SelectionTypeConverter.GetInternal(value); }
        }
    }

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
    /// <summary>
    /// Creates a selection.
    /// </summary>
    /// <param name="name">The name of the selection. This script name of this variable will be the same as this name.</param>
    /// <param name="isSelectionRequired">False by default.  If set true, the command will not work if nothing is selected</param>
    /// <returns>
    /// Script Parameter
    /// </returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateSelection/*' />      
    public static IScriptParameterObject CreateSelection(string name, bool isSelectionRequired = false)
    {
      // ScriptName is null because a selection is returned through the result, not written back to
      // a variable.
      var selection = new SelectionInfo
               {
                 ScriptName = null,
                 Name = name,
                 Value = null,
                 SelectionFilter = SelectionFilter.All,
                 IsSelectionRequired = isSelectionRequired,
                 RequiredSelectionCount = 0,
               };
      // The selection instance is assigned to its own Value, so its Evals are filled from whatever
      // it selects right now.
      selection.Value = selection;
      return selection;
    }

        /// <summary>
        /// Creates a selection.
        /// </summary>
        /// <param name="name">The name of the selection. This script name of this variable will be the same as this name.</param>
        /// <param name="selectionFilterFilter">Sets a limit on which objects can be selected within the OblaLio window when the selection is in edit.</param>
        /// <param name="requiredSelectionCount">Number of objects you are required to select</param> 
        /// <param name="isSelectionRequired">False by default.  If set true, the command will not work if nothing is selected</param>
        /// <returns>
        /// Script Parameter
        /// </returns>
        /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateSelection/*' />      
        public static IScriptSelectionInputParameterObject CreateSelection(string name, SelectionFilter selectionFilterFilter, int requiredSelectionCount, bool isSelectionRequired = true)
        {
            var selection = new SelectionInfo
            {
                ScriptName = null,
                Name = name,
                Value = null,
                SelectionFilter = selectionFilterFilter,
                IsSelectionRequired = isSelectionRequired,
                RequiredSelectionCount = requiredSelectionCount,

            };
            selection.Value = selection;
            return selection;
        }

    /// <summary>
    /// Creates a required selection.  The command will not work if nothing is selected.
    /// </summary>
    /// <param name="name">The name of the selection. This script name of this variable will be the same as this name.</param>
    /// <param name="selectionFilterFilter">A filter limiting the objects that can be selected. Defaults to 'All'.</param>
    /// <param name="requiredSelectionCount">Number of objects you are required to select</param> 
    /// <param name="isSelectionRequired">True by default.  Inputting False for this parameter will result in error.</param>
    /// <returns>
    /// Script Parameter
    /// </returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateSelection2/*' />      
    public static IScriptParameterObject CreateSelection(string name, int requiredSelectionCount, SelectionFilter selectionFilterFilter = SelectionFilter.All, bool isSelectionRequired = true)
    {
      var selection = new SelectionInfo
               {
                 ScriptName = null,
                 Name = name,
                 Value = null,
                 SelectionFilter = selectionFilterFilter,
                 IsSelectionRequired = true,
                 RequiredSelectionCount = requiredSelectionCount,
 
                 };
      selection.Value = selection;
      return selection;
    }

        /// <summary>
        /// Creates a selection.
        /// </summary>
        /// <param name="name">The name of the selection. This script name of this variable will be the same as this name.</param>
        /// <param name="selectionFilterFilter">Sets a limit on which objects can be selected within the OblaLio window when the selection is in edit.</param>
        /// <param name="isSelectionRequired">False by default.  If set true, the command will not work if nothing is selected</param>
        /// <returns>
        /// Script Parameter
        /// </returns>
        /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateSelection/*' />      
        public static IScriptParameterObject CreateSelection(string name, SelectionFilter selectionFilterFilter, bool isSelectionRequired = false)
        {
            var selection = new SelectionInfo
            {
                ScriptName = null,
                Name = name,
                Value = null,
                SelectionFilter = selectionFilterFilter,
                IsSelectionRequired = isSelectionRequired,
                RequiredSelectionCount = 0,

            };
            selection.Value = selection;
            return selection;
        }

        /// <summary>
        /// Creates a selection.
        /// </summary>
        /// <param name="validationMethod">A function is passed in to determine if the selection is valid</param>
        /// <param name="name">The name of the selection. This script name of this variable will be the same as this name.</param>
        /// <param name="requiredSelectionCount">Number of objects you are required to select</param> 
        /// <param name="isSelectionRequired">True by default.</param>
        /// <returns>
        /// Script Parameter
        /// </returns>
        /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateSelection/*' />      
        public static IScriptSelectionInputParameterObject CreateSelection(Func<object, bool> validationMethod, string name, int requiredSelectionCount, bool isSelectionRequired = true)
        {
            // With SelectionFilter.None, the validation method decides what can be picked.
            var selection = new SelectionInfo
            {
                ScriptName = null,
                Name = name,
                Value = null,
                SelectionFilter = SelectionFilter.None,
                ValidationMethod = validationMethod,
                IsSelectionRequired = isSelectionRequired,
                RequiredSelectionCount = requiredSelectionCount,
            };
            selection.Value = selection;
            return selection;
        }

        /// <summary>
        /// Creates a selection.
        /// </summary>
        /// <param name="validationMethod">A function is passed in to determine if the selection is valid</param>
        /// <param name="name">The name of the selection. This script name of this variable will be the same as this name.</param>
        /// <returns>
        /// Script Parameter
        /// </returns>
        /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateSelection2/*' />      
        public static IScriptSelectionInputParameterObject CreateSelection(Func<object, bool> validationMethod, string name)
        {
            var selection = new SelectionInfo
            {
                ScriptName = null,
                Name = name,
                Value = null,
                ValidationMethod = validationMethod,
                SelectionFilter = SelectionFilter.None ,
            };
            selection.Value = selection;
            return selection;
        }

        private static IScriptParameterObject CreateParameter(bool option, string name)
    {
      return new ParameterCheckBoxInfo() { Value = option, ScriptName = name, OptionText = name };
    }

    /// <summary>
    /// A prebuilt parameter object is passed through as it is, keeping its own settings. Only enums
    /// get an automatic drop-down.
    /// </summary>
    private static IScriptParameterObject CreateParameter(object option, string name)
    {
      var parameterObject = option as IScriptParameterObject;
      if (parameterObject != null) return parameterObject;


      if (option is Enum)
      {
        return new ParameterComboInfo
                 {
                   Value = option,
                   ScriptName = name,
                   OptionText = name
                 };
      }


      return null;
    }

    /// <summary>
    /// This splits call text into arguments at commas that are at depth zero. For example, "a, f(b,
    /// c), 'x,y')" gives "a", "f(b,c)" and "x,y". Quote characters are dropped and line breaks are
    /// kept out. The closing parenthesis at depth -1 ends the list.
    /// </summary>
    private static List<string> GetNames(string call)
    {
      var parms = new List<string>();
      var sb = new StringBuilder();
      var depth = 0;
      var quote = false;
      foreach (var c in call)
      {
        switch (c)
        {
          case ',':
            if (depth != 0 || quote) continue;
            parms.Add(sb.ToString().Trim());
            sb = new StringBuilder();
            continue;
          case '"':
          case '\'':
            // Quote state only flips back and forth, so a ' inside a "..." string is also counted
            // as a closing quote.
            quote = !quote;
            continue;
          case '(':
            depth++;
            continue;
          case ')':
            depth--;
            if (depth != -1) continue;
            parms.Add(sb.ToString().Trim());
            return parms;
          case '\r':
          case '\n':
            break;
        }
        sb.Append(c);
      }
      return parms;
    }

    /// <summary>
    /// Creates an option in a table layout for the parameters.
    /// </summary>
    /// <param name="name">Name of the option.</param>
    /// <param name="parameters">The parameters to layout.</param>
    /// <returns>a group object</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateOptionsGroup/*' />  
    public static IScriptParameterGroup CreateOptionsGroup(string name, params IScriptParameterObject[] parameters)
    {
        return new ParameterGroup(name, parameters.ToList());
    }

    /// <summary>
    /// Creates a boolean (checkbox) input 
    /// </summary>
    /// <param name="value">Optionally specify a default value.</param>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <returns>
    /// A checkbox option for use in InputHelper.CreateInputs
    /// </returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateCheckBox/*' />  
    public static IScriptParameterObject CreateCheckBox(bool value, string name, string hint)
    {
      return new ParameterCheckBoxInfo
      {
        Value = value,
        OptionText = name,
        HintText = hint,
        ScriptName = null,
      };
    }

    /// <summary>
    /// Creates a boolean (checkbox) input.
    /// </summary>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <returns>A checkbox option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateCheckBox2/*' />  
    public static IScriptParameterObject CreateCheckBox(string name, string hint)
    {
      return CreateCheckBox(false, name, hint);
    }

    /// <summary>
    /// Creates an text (TextBox) input
    /// </summary>
    /// <param name="value">Optionally specify a default value.</param>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <returns>A TextBox option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateTextBox/*' />  
    public static IScriptParameterObject CreateTextBox(string value, string name, string hint)
    {
      return new ParameterTextInfo
      {
        Value = value,
        OptionText = name,
        HintText = hint,
        ValueType = ScriptValueType.String,
        ScriptName = null,
      };
    }

    /// <summary>
    /// Creates an text (TextBox) input.
    /// </summary>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <returns>A TextBox option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateTextBox2/*' />  
    public static IScriptParameterObject CreateTextBox(string name, string hint)
    {
      return CreateTextBox(string.Empty, name, hint);
    }

    /// <summary>
    /// Creates an text (TextBox) input tagged with a ValueType hint.
    /// </summary>
    /// <param name="value">Text to put into the TextBox.</param>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <param name="valueType">The value type. This will clean and verify input.</param>
    /// <returns>A TextBox option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateTextBox3/*' />  
    public static IScriptParameterObject CreateTextBox(double value, string name, string hint, ValueType? valueType)
    {
      
      ScriptValueType? type = null;
      if (valueType != null) type = ValueTypeConverter.GetInternal(valueType.Value);
      return new ParameterTextInfo
                 {
                   Value = value,
                   OptionText = name,
                   HintText = hint,
                   ValueType = type,
                   ScriptName = null,
                 };
    }

    /// <summary>
    /// Creates an text (TextBox) input tagged with a ValueType hint.
    /// </summary>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <param name="valueType">The value type. This will clean and verify input.</param>
    /// <returns>A TextBox option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateTextBox4/*' />  
    public static IScriptParameterObject CreateTextBox(string name, string hint, ValueType? valueType)
    {
      return CreateTextBox(0.0, name, hint, valueType);
    }

    /// <summary>
    /// Creates a ComboBox with a preset list of items, one of which the user must select.
    /// </summary>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <param name="options">The options.</param>
    /// <returns>A ComboBox option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateComboBox/*' />  
    public static IScriptParameterObject CreateComboBox(string name, string hint, params string[] options)
    {

      return new ParameterComboInfo
      {
        Value = options.FirstOrDefault() ?? string.Empty,
        OptionText = name,
        HintText = hint,
        Options = options,
        ScriptName = null,
      };
    }

    /// <summary>
    /// Creates a combo box.
    /// </summary>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <param name="options">The options.</param>
    /// <returns>a combo box.</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateComboBox2/*' />  
    public static IScriptParameterObject CreateComboBox(string name, string hint, IEnumerable options)
    {
      var convOptions = new List<string>();
      foreach (var option in options)
      {
        // Each option is shown as its ToString() text, so the selected value comes back as a
        // string, not the original object.
        convOptions.Add(option.ToString());
      }

      return new ParameterComboInfo
      {
        Value = convOptions.FirstOrDefault() ?? string.Empty,
        OptionText = name,
        HintText = hint,
        Options = convOptions,
        ScriptName = null,
      };
    }

    /// <summary>
    /// Create a user input with a button that lets the user either edit it or pull a color from the current model by clicking on something in the SC window.
    /// </summary>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <param name="color">The default color - A white rgb color is inputted by default.</param>
    /// <returns>ColorPicker option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateColorDropDown/*' />  
    public static IScriptParameterObject CreateColorDropDown(Color color, string name, string hint)
    {
      return new ParameterColorInfo
      {
        Value = color,
        OptionText = name,
        HintText = hint,
        ScriptName = null,
      };
    }

    /// <summary>
    /// Create a user input with a button that lets the user either edit it or pull a color from the current model by clicking on something in the SC window.
    /// </summary>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <returns>ColorPicker option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateColorDropDown2/*' /> 
    public static IScriptParameterObject CreateColorDropDown(string name, string hint)
    {
      return CreateColorDropDown(Color.White, name, hint);
    }

    /// <summary>
    /// Create a button that when pressed will run the supplied function.
    /// </summary>
    /// <param name="function">The function.</param>
    /// <param name="name">The label.</param>
    /// <param name="hint">The hint.</param>
    /// <returns>A button option for use in InputHelper.CreateInputs</returns>
    /// <include file='..\..\..\help_pages\scripting\helpers\InputHelpers.xml' path='InputHelpers/CreateButton/*' />  
    public static IScriptParameterObject CreateButton(PythonFunction function, string name, string hint)
    {
      // Only functions with no parameters are allowed, since the button calls the function without
      // any arguments.
      if (function.__code__.co_argcount != 0) throw new ArgumentException("Only parameterless functions allowed");

      return new ParameterButtonInfo
               {
                 Value = function,
                 OptionText = name,
                 HintText = hint,
                 ScriptName = null,
               };
    }

  
  }
}
