/*
 * Runs a scripted selection step. Each script selection input gets a toggle command in the tool
 * guide, and switching toggles saves the live selection into the input being left. It then
 * restores the selection saved for the input being entered and narrows selection filtering to that
 * input's SelectionType. IsValid accepts or rejects each candidate object using that type's flag
 * bits or the input's own validation delegate. Complete and Abort set the tool's Completed flag
 * and run its completion delegate, and Complete is enabled only once every input meets its
 * selection requirements. The nested ScriptOptionsGroup turns script parameter objects into
 * options-panel controls whose edits write back into those objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InterpreterContracts.Results;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

using Task = System.Threading.Tasks.Task;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio;

internal partial class ScriptSelectToolHandler : BaseToolHandler
{
    /// <summary>
    /// Parameter groups shown in the options panel when the base InitializeToolOptions override is
    /// called.
    /// </summary>
    private readonly IList<IScriptParameterGroup> _parameterGroups;
    /// <summary>
    /// Holds whichever parameter list was last passed in with enable set to true.
    /// </summary>
    public IList<IScriptParameterGroup> inputParamObjects;
    private readonly IScriptSelectionTool _tool;
    private readonly string _hint;
    /// <summary>
    /// Maps each selection toggle command to its script input; the input's Evals field stores the
    /// selection made for it so that it survives switching between toggles.
    /// </summary>
    private Dictionary<UICommand, IScriptSelectionInputParameterObject> _uiDictionary;
    /// <summary>
    /// Suffix counter for generated command names; it rises on every GetInstancedCommand call, so
    /// successive inputs get the base command name followed by _0, _1, _2 and so on.
    /// </summary>
    private int selectionCommandCount;
    /// <summary>
    /// Flags of the active input, tested bit by bit in IsValid, so one input can accept several
    /// kinds of object at once.
    /// </summary>
    public SelectionType selectionType;
    /// <summary>
    /// Guide button order; the first entry becomes the active input when the guide dialog is built.
    /// </summary>
    private readonly List<UICommand> _orderedCommandList;
    /// <summary>
    /// Filter settings restored on every toggle switch before the new input's type is applied, so
    /// one input's filter does not carry over into the next.
    /// </summary>
    private FilterSettings _oldFilterSettings;
    /// <summary>
    /// Per-input acceptance delegate; IsValid consults it before any type check.
    /// </summary>
    private Func<object, bool> _validationMethod;

    public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
        InitializeToolOptions(optionsPanel, enable, _parameterGroups);
    }

    private IList<ScriptOptionsGroup> OptionsGroups { get; set; }

    /// <summary>
    /// When enabling, builds one ScriptOptionsGroup per parameter group. When disabling, disposes
    /// the existing groups and drops them; disabling twice does nothing the second time.
    /// </summary>
    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable, IList<IScriptParameterGroup> parameters)
    {
        if (enable)
        {
            OptionsGroups = new List<ScriptOptionsGroup>();
            inputParamObjects = parameters;
            // The index is passed by ref through every group, so option positions keep counting
            // across groups instead of restarting at 0 for each one.
            var index = 0;
            foreach (var scriptParameterGroup in parameters)
            {
                OptionsGroups.Add(new ScriptOptionsGroup(optionsPanel, this, scriptParameterGroup.Items, scriptParameterGroup.Name, "OptionsGear", null, ref index));
            }
        }
        else if (OptionsGroups != null)
        {
            foreach (var optionsGroup in OptionsGroups)
            {
                optionsGroup?.Dispose();
            }
            OptionsGroups = null;
        }
    }

    public override bool IsEnabled
    {
        get => base.IsEnabled;
        set
        {
            // The enabled state holds only while a script is running. The resulting value, not the
            // requested one, decides whether handlers are attached, so asking to enable with no
            // script running detaches them.
            base.IsEnabled = value && ScriptHelper.IsScriptRunning;
            SetCommandHandlers(IsEnabled);
        }
    }

    public override string Hint => _hint;

    public override void StartClick(ILine cursorRay)
    {
        Window.HandleSelection();
    }

    /// <summary>
    /// Lays out the selection toggles two per button group and unchecks each of them. It then
    /// checks the first toggle and makes it the active input, and finally adds the Complete and
    /// Abort pair as the last group.
    /// </summary>
    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
        var buttonList = new List<UICommand>();
        var i = 0;
        if (!_orderedCommandList.IsEmpty())
        {
            foreach (var uiCommand in _orderedCommandList)
            {
                // Pairs commands: after the second of a pair is added, the pair is flushed as a
                // group. With three commands, the first two form a group and the third stays
                // pending in buttonList.
                if (i <= 1)
                {
                    buttonList.Add(uiCommand);
                    i++;
                }
                if (i > 1)
                {
                    dialog.AddButtonGroup(buttonList);
                    buttonList.Clear();
                    i = 0;
                }
                uiCommand.Checked = false;
            }
            // An odd count leaves one command unflushed, and it is added on its own; with three
            // commands that is the third.
            if (_orderedCommandList.Count % 2 == 1)
            {
                dialog.AddButton(_orderedCommandList.Last());
            }
        }
        if (!_orderedCommandList.IsEmpty())
        {
            _orderedCommandList.First().Checked = true;
            selectionType = _uiDictionary[_orderedCommandList.First()].SelectionType;
            _validationMethod = _uiDictionary[_orderedCommandList.First()].ValidationMethod;
            // Default and Nothing leave the window's filter unchanged; every other type narrows
            // it.
            if (selectionType != SelectionType.Default && selectionType != SelectionType.Nothing)
            {
                InteractionWindow.ActiveWindow.FilterSettings.UpdateFrom(selectionType);
            }
        }
        else
        {
            // With no selection inputs, Nothing makes IsValid accept every object.
            selectionType = SelectionType.Nothing;
        }
        // Discards a pending odd command, which was already added as a single button, before
        // building the Complete and Abort group.
        buttonList.Clear();
        buttonList.Add(UICommandManager.Instance.GetUICommand("ToolGuideScriptComplete"));
        buttonList.Add(UICommandManager.Instance.GetUICommand("ToolGuideScriptAborted"));
        dialog.AddButtonGroup(buttonList);
    }

    /// <summary>
    /// A validation delegate returning true accepts the object outright; returning false does not
    /// reject it but falls through to the type checks. The first matching interface decides, so an
    /// object implementing several is judged by the earliest one listed. For example, with
    /// Edge|Face an INominalFace passes and an ISegmentPoint fails.
    /// </summary>
    public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
    {
        if (_validationMethod != null && _validationMethod(target))
        {
            return true;
        }

        if (selectionType == SelectionType.Nothing)
        {
            return true;
        }

        if (target is INominalEdge)
        {
            return ((int) selectionType & (int) SelectionType.Edge) != 0;
        }
        if (target is INominalFace)
        {
            return ((int) selectionType & (int) SelectionType.Face) != 0;
        }
        if (target is ISegmentPoint)
        {
            return ((int) selectionType & (int) SelectionType.Point) != 0;
        }
        if (target is INominalBody)
        {
            return ((int) selectionType & (int) SelectionType.Body) != 0;
        }
        if (target is ISketchCurve)
        {
            return ((int) selectionType & (int) SelectionType.Sketch) != 0;
        }
        if (target is IMesh)
        {
            return ((int) selectionType & (int) SelectionType.MeshRegion) != 0;
        }
        if (target is IMeshPoint)
        {
            return ((int) selectionType & (int) SelectionType.MeshPoint) != 0;
        }
        if (target is IComponent)
        {
            return ((int) selectionType & (int)SelectionType.Assembly) != 0;
        }
        if (target is IPart)
        {
            return ((int) selectionType & (int) SelectionType.Part) != 0;
        }
        if (target is IDatum)
        {
            return ((int) selectionType & (int) SelectionType.Datum) != 0;
        }
        if (target is IDatumPoint)
        {
            return ((int) selectionType & (int) SelectionType.DatumPoint) != 0;
        }
        // Datum axes and datum lines share the DatumAxesPlanes flag.
        if (target is IDatumAxis)
        {
            return ((int) selectionType & (int) SelectionType.DatumAxesPlanes) != 0;
        }
        if (target is IDatumLine)
        {
            return ((int) selectionType & (int) SelectionType.DatumAxesPlanes) != 0;
        }
        if (target is ICoordinateSystem)
        {
            return ((int) selectionType & (int) SelectionType.CoordinateSystem) != 0;
        }
        // Holes are gated by the Faceted flag, not by a hole-specific one.
        if (target is INominalHole)
        {
            return ((int) selectionType & (int) SelectionType.Faceted) != 0;
        }

        // Objects of any type not listed above are accepted only when the active type is Default.
        return selectionType == SelectionType.Default;
    }

    /// <summary>
    /// Copies hint, images and journal from the ToolGuideScriptSelection template into a command
    /// named by the counter. If a command with that name is already registered, it is renamed and
    /// reused instead of being added to UICommands a second time.
    /// </summary>
    private UICommand GetInstancedCommand(IScriptSelectionInputParameterObject scriptParameterObject)
    {
        var command = UICommandManager.Instance.GetUICommand("ToolGuideScriptSelection");
        var uiCommandName = String.Format("{0}_{1}", command.CommandName, selectionCommandCount);
        if (UICommandManager.Instance.GetUICommand(uiCommandName) == null)
        {
            var result = new UICommand
            {
                CommandName = uiCommandName,
                Text = scriptParameterObject.Name,
                Hint = command.Hint,
                Image = command.Image,
                ImageResource = command.ImageResource,
                Journal = command.Journal,
            };
            UICommandManager.Instance.UICommands.Add(result);
            selectionCommandCount++;
            return result;
        }
        UICommandManager.Instance.GetUICommand(uiCommandName).Text = scriptParameterObject.Name;
        selectionCommandCount++;
        return UICommandManager.Instance.GetUICommand(uiCommandName);
    }

    /// <summary>
    /// Attaches or detaches handlers for Complete, Abort and every listed selection toggle. All
    /// toggles share one Execute and one Update handler, which identify the input by the sender.
    /// </summary>
    private void SetCommandHandlers(bool add)
    {
        UICommandHelper.SetCommandHandlers("ToolGuideScriptComplete", ToolGuideScriptComplete_Execute, ToolGuideScriptComplete_Update, add);
        UICommandHelper.SetCommandHandlers("ToolGuideScriptAborted", ToolGuideScriptAbort_Execute, ToolGuideScriptAbort_Update, add);

        foreach (var scriptParameterKeyPair in _orderedCommandList)
        {
            UICommandHelper.SetCommandHandlers(scriptParameterKeyPair.CommandName, ToolGuideScriptSelection_Execute, ToolGuideScriptSelection_Update, add);
        }
    }

    /// <summary>
    /// Does nothing while the tool is inactive; otherwise finishes the tool with Completed set to
    /// false.
    /// </summary>
    private void ToolGuideScriptAbort_Execute(object sender, UICommandEventArgs e)
    {
        if (!IsActive)
        {
            return;
        }
        _tool.Completed = false;
        _tool.RunCompletionDelegate();
    }

    private void ToolGuideScriptComplete_Execute(object sender, UICommandEventArgs e)
    {
        if (!IsActive)
        {
            return;
        }
        _tool.Completed = true;
        _tool.RunCompletionDelegate();
    }

    /// <summary>
    /// Switches the active input. The currently checked toggle is the one being left, and its input
    /// receives the live selection before that selection is replaced. Only the sender stays
    /// checked. Clicking the already active toggle saves the selection and reloads the same one.
    /// </summary>
    private void ToolGuideScriptSelection_Execute(object sender, UICommandEventArgs e)
    {
        var temps = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection;
        var sendCommand = (UICommand)sender;
        UICommand temp = null;
        // If several toggles were checked, the last one found is treated as the input being left.
        foreach (var uiCommand in _uiDictionary.Keys)
        {
            if (uiCommand.Checked)
            {
                temp = uiCommand;
            }

            uiCommand.Checked = sendCommand == uiCommand;
        }
        if (temp != null)
        {
            _uiDictionary[temp].Evals = temps;
        }

        InteractionWindow.ActiveWindow.FilterSettings.UpdateFrom(_oldFilterSettings);

        selectionType = _uiDictionary[sendCommand]
            .SelectionType;
        _validationMethod = _uiDictionary[sendCommand].ValidationMethod;

        // An input never selected before gets an empty selection rather than null.
        InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection = _uiDictionary[sendCommand].Evals ?? new List<IEvaluation>();

        if (selectionType != SelectionType.Default && selectionType != SelectionType.Nothing)
        {
            InteractionWindow.ActiveWindow.FilterSettings.UpdateFrom(selectionType);
        }
    }

    /// <summary>
    /// While a toggle is checked, each update copies a non-empty live selection into its input.
    /// Clearing the selection therefore does not erase the stored Evals.
    /// </summary>
    private void ToolGuideScriptSelection_Update(object sender, EventArgs e)
    {
        var sendCommand = (UICommand)sender;
        if (!IsActive)
        {
            return;
        }
        if (!InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection.IsEmpty() && sendCommand.Checked)
        {
            _uiDictionary[sendCommand].Evals = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection;
        }

        sendCommand.Enabled = true;
    }

    private void ToolGuideScriptAbort_Update(object sender, EventArgs e)
    {
        if (!IsActive)
        {
            return;
        }
        ((UICommand)sender).Enabled = true;
    }

    /// <summary>
    /// Counts inputs marked IsSelectionRequired that have nothing stored, and inputs with a nonzero
    /// RequiredSelectionCount whose stored count differs from it. Complete is enabled only when
    /// both counts are zero. For example, a required count of 2 with 3 picks disables it. While the
    /// tool is inactive, Enabled is left unchanged.
    /// </summary>
    private void ToolGuideScriptComplete_Update(object sender, EventArgs e)
    {
        var sendCommand = (UICommand)sender;
        var counterA = 0;
        var counterB = 0;
        if (!IsActive)
        {
            return;
        }

        foreach (var uiCommand in _orderedCommandList)
        {
            if (_uiDictionary[uiCommand].IsSelectionRequired)
            {
                if (_uiDictionary[uiCommand].Evals == null || _uiDictionary[uiCommand].Evals.Count == 0)
                {
                    counterA++;
                }
            }

            if (_uiDictionary[uiCommand].RequiredSelectionCount != 0)
            {
                if (_uiDictionary[uiCommand].Evals == null || _uiDictionary[uiCommand].Evals.Count != _uiDictionary[uiCommand].RequiredSelectionCount)
                {
                    counterB++;
                }
            }
        }

        if (counterA == 0 && counterB == 0)
        {
            sendCommand.Enabled = true;
        }
        else
        {
            sendCommand.Enabled = false;
        }
    }

    internal sealed partial class ScriptOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Static, so it is shared by every group; it is set when a checkbox is built and nothing
        /// here sets it back.
        /// </summary>
        public static bool isCheckBox;

        /// <summary>
        /// Passed to every created input as its active-state source.
        /// </summary>
        private readonly IHasIsActive _handler;
        private readonly string _headerText;

        /// <summary>
        /// Builds a text input. A parameter with no ValueType is treated as a Document value.
        /// String parameters get a string box, and every other type gets a numeric box. In both
        /// cases parameter.Value is cast to string or double, so it must already hold that type.
        /// </summary>
        private void CreateParameter(IScriptTextBoxParameterObject parameter,
            ref int index)
        {
            IOption temp;
            var optionValueType = parameter.ValueType.HasValue
                ? ScriptValueTypeHelper.GetInternal(parameter.ValueType.Value)
                : UserInterface.OptionValueType.Document;
            switch (optionValueType)
            {
                case UserInterface.OptionValueType.String:
                    var temp2 = CreateStringTextInput(SubItems,
                        () => parameter.OptionText,
                        _handler, index++,
                        0);
                    temp2.Value = (string)parameter.Value;
                    temp2.ValueChanged += delegate
                    {
                        // The edit is staged in NewValue so the parameter's IsValid can judge it
                        // before it is committed to Value.
                        parameter.NewValue = temp2.Value;
                        if (parameter.NewValue != null &&
                            parameter.IsValid)
                        {
                            temp2.Value = (string)parameter.NewValue;
                            parameter.Value = temp2.Value;
                        }
                        else
                        {
                            // A rejected or null edit reverts the box to the last accepted value
                            // and reports an error status.
                            temp2.Value = (string)parameter.Value;
                            ApplicationManager.Application.ReportStatus(
                                "The input text is not valid",
                                StatusMessageType.Error);
                        }
                    };
                    temp = temp2;
                    break;
                default:
                    var temp3 = CreateTextInput(SubItems, optionValueType,
                        () => parameter.OptionText,
                        _handler, index++,
                        0, false, false);
                    temp3.Value = (double)parameter.Value;
                    temp3.ValueChanged += delegate
                    {
                        parameter.NewValue = temp3.Value;
                        if (parameter.NewValue != null &&
                            parameter.IsValid)
                        {
                            temp3.Value = (double)parameter.NewValue;
                            parameter.Value = temp3.Value;
                        }
                        else
                        {
                            temp3.Value = (double)parameter.Value;
                            ApplicationManager.Application.ReportStatus(
                                "The input value is not valid",
                                StatusMessageType.Error);
                        }
                    };
                    // Numeric boxes show up to 10 decimals, and Length values use the meter
                    // default format.
                    temp3.DecimalPlaces = 10;
                    if (optionValueType == UserInterface.OptionValueType.Length)
                    {
                        temp3.LengthFormatOptions = LengthFormatOptions.MeterDefault;
                    }
                    temp = temp3;
                    break;
            }
            // The hint is applied to both the string and the numeric input.
            if (parameter.HintText != null)
            {
                temp.Hint = parameter.HintText;
            }
        }

        /// <summary>
        /// Builds a checkbox whose command flips the boolean Value on each click. Both the command
        /// and the checkbox start from that value, so Value must hold a bool.
        /// </summary>
        private void CreateParameter(IScriptCheckParameterObject parameter,
            ref int index)
        {
            var toolCommand = ScriptParameterHelper.GetCommand(index++, 0,
                parameter.OptionText,
                parameter.HintText == null
                    ? string.Empty
                    : parameter.HintText,
                () =>
                {
                    parameter.Value = !(bool)parameter.Value;
                });
            toolCommand.Checked = (bool)parameter.Value;
            var temp = CreateCheckBox(toolCommand.CommandName, false);
            temp.Checked = (bool)parameter.Value;

            isCheckBox = true;
            SubItems.Add(temp);
        }

        /// <summary>
        /// Value holds a script callable. A click calls it by name in the active scripting
        /// environment, wrapped in StartCommand and EndCommand on the main thread. Script errors
        /// returned in the result are reported as status messages rather than thrown.
        /// </summary>
        private void CreateParameter(IScriptButtonParameterObject parameter, ref int index)
        {
            IButtonOption temp;
            var toolCommand = ScriptParameterHelper.GetCommand(index++, 0,
                parameter.OptionText,
                parameter.HintText == null
                    ? string.Empty
                    : parameter.HintText,
                () =>
                {
                    // The value is dynamic; __name__ is read at run time and names the script
                    // function this button calls.
                    dynamic name = ((dynamic)parameter.Value).__name__;
                    // Captured before StartCommand, so the finally block ends the interruptible
                    // operation exactly when this click began it. Nested clicks skip both steps.
                    var outermost = Session.Current.NestingLevel == 0;
                    try
                    {
                        ScriptHelper.ExecuteScriptOnMainThread(new Task(() => { Session.Current.StartCommand(name, true); }));
                        if (outermost)
                        {
                            ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
                            {
                                Session.Current.OnBeginInterruptibleOperation(new EventArgs());
                            }));
                        }
                        // The call is issued as a source string made of the callable's name plus
                        // "()".
                        IScriptResult scriptResult = Session.Current.ScriptingContext.ActiveEnvironment.RunCommand((dynamic)name + "()") as IScriptResult;
                        if (scriptResult != null && scriptResult.HasError)
                        {
                            ApplicationManager.Application.ReportStatus(scriptResult.Error.Message, StatusMessageType.Error);
                        }
                    }
                    finally
                    {
                        // The finally block closes the interruptible operation and the command
                        // even when RunCommand throws.
                        if (outermost)
                        {
                            ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
                            {
                                Session.Current.OnEndInterruptibleOperation(new EventArgs());
                            }));
                        }
                        ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
                        {
                            Session.Current.EndCommand(false, false);
                        }));
                    }
                });
            temp = CreateButton(toolCommand.CommandName, OptionButtonStyle.All, null);
            SubItems.Add(temp);
        }

        private void CreateParameter(IScriptLabelParameterObject parameter, ref int index)
        {
            // The label text is supplied through a lambda, so it reflects parameter.OptionText
            // when the label reads it rather than a copy taken here.
            var temp = CreateLabel(() => parameter.OptionText);
            SubItems.Add(temp);
        }

        private void CreateParameter(IScriptSpacerParameterObject parameter, ref int index)
        {
            var temp = CreateVerticalSpacer(parameter.Height);
            SubItems.Add(temp);
        }

        /// <summary>
        /// Builds a combo box. Without Options, Value must be an enum: its names become the items
        /// and a pick is parsed back into that enum type. A non-enum Value adds no control and
        /// leaves the index unchanged.
        /// </summary>
        private void CreateParameter(IScriptComboBoxParameterObject parameter,
            ref int index)
        {
            var value = parameter.Value;

            if (parameter.Options == null)
            {
                var enumValue = value as Enum;
                if (enumValue == null) return;

                var text = parameter.OptionText;
                var objects = Enum.GetNames(enumValue.GetType());
                var comboOption = CreateComboInput(SubItems,
                    () => text,
                    objects, _handler, index++, 0);
                // Shows the current enum member by its name.
                comboOption.Value = value.ToString();
                comboOption.ValueChanged += delegate
                {
                    parameter.Value = Enum.Parse(value.GetType(), comboOption.Value.ToString());
                };
            }
            else
            {
                var comboOption = CreateComboInput(SubItems,
                    () => parameter.OptionText,
                    parameter.Options, _handler, index++, 0);
                foreach (var option in parameter.Options)
                {
                    comboOption.SetItems(parameter.Options, option);
                }
                // With an explicit Options list, the first option is selected regardless of the
                // parameter's current Value.
                comboOption.SelectedIndex = 0;
                comboOption.ValueChanged += delegate
                {
                    parameter.Value = comboOption.Value;
                };
                // The hint is applied only in the explicit Options branch.
                if (parameter.HintText != null)
                {
                    var hint = parameter.HintText;
                    comboOption.Hint = hint;
                }
            }
        }

        /// <summary>
        /// Builds a color dropdown whose picks write straight into Value. The initial Value is cast
        /// to System.Drawing.Color, so it must hold one.
        /// </summary>
        private void CreateParameter(IScriptColorParameterObject parameter,
            ref int index)
        {
            var comboOption = CreateColorDropdown(SubItems,
                () => parameter.OptionText,
                _handler, index++);
            comboOption.ValueChanged += delegate
            {
                parameter.Value = comboOption.Value;
            };
            comboOption.Value = (System.Drawing.Color)parameter.Value;

            if (parameter.HintText != null)
            {
                var hint = parameter.HintText;
                comboOption.Hint = hint;
            }
        }

        private void CreateParameter(IInputHelperExternalOptions parameter,
            ref int index)
        {
            // An external option receives its position directly, then builds its own control from
            // the parameter.
            parameter.Index = index++;
            var temp = CreateExternalScriptInputOption(parameter);
            SubItems.Add(temp);
        }

        protected override string HeaderText
        {
            get { return _headerText; }
        }
    }
}
