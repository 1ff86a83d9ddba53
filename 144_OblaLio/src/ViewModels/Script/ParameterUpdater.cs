/*
 * Builds the option controls that edit a script parameter's loop settings: two expression text
 * boxes for the loop count and the loop update, and two drop-down split buttons that pick a test
 * block and a block to regenerate from. Each edit is written into the IParameterUpdater, and
 * CallValueChangedCommand then turns the updater's Code into an expression value and applies it to
 * the parameter through ChangeParameterValueCommand. The constructor must build the text boxes and
 * split buttons before CreateContainer, because the container lays out LoopCount, LoopUpdate and
 * RegenerateSplitButton. Every UI command is registered in the shared UICommandManager under a
 * name built from the parameter moniker, and is removed first so that a rebuilt updater replaces
 * its commands instead of adding a second set.
 */
namespace OblaLio.ViewModels.Script;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Toolkit.Options;

using Color = System.Drawing.Color;
using OptionValueType = OblaLio.OptionValueType;

internal partial class ParameterUpdater
{
    /// <summary>
    /// _manager and _updateable are filled by "as" casts in the constructor, so they are null
    /// unless the passed objects are OblaLio implementations; GetBlocks, Selected and CommandUpdate
    /// are called on them with no null check.
    /// </summary>
    private readonly IOblaLioFeatureTrackManager _manager;
    private readonly IScriptParameter _parameter;
    private readonly IParameterUpdater _updater;
    private readonly IOblaLioFeatureTrackBlockViewModel _updateable;
    private readonly IFeatureTrackBlockContext _context;
    /// <summary>
    /// Commands behind the two split buttons; their Text shows the current selection and is
    /// rewritten when a menu entry is chosen.
    /// </summary>
    private UICommand _testUICommand;
    private UICommand _regenerateUICommand;

    public MelmedexOptionSplitButtonViewModel TestSplitButton { get; private set; }
    public MelmedexOptionSplitButtonViewModel RegenerateSplitButton { get; private set; }
    public MelmedexOptionExpressionTextBoxViewModel LoopCount { get; private set; }
    public MelmedexOptionExpressionTextBoxViewModel LoopUpdate { get; private set; }
    public MelmedexOptionContainerViewModel Container { get; private set; }

    /// <summary>
    /// Read live from the parameter on every access, so it follows later value changes.
    /// </summary>
    public Type Type => _parameter.Value.Type;

    public static readonly Dictionary<RuntimeDocumentKey, Dictionary<string, ParameterUpdater>> JournalButtonMap = [];

    /// <summary>
    /// The controls of a parameter updater: the loop count and update boxes, and the block to
    /// regenerate from; the test block drop-down is kept beside them (TestSplitButton).
    /// </summary>
    public ParameterUpdater(IScriptParameter parameter, IFeatureTrackUpdateable updateable, IParameterUpdater updater, RalvoLio.ViewModels.Script.IFeatureTrackManager manager, IFeatureTrackBlockContext context)
    {
        _parameter = parameter;
        _updateable = updateable as IOblaLioFeatureTrackBlockViewModel;
        _updater = updater;
        _manager = manager as IOblaLioFeatureTrackManager;
        _context = context;
        CreateTextBoxes();
        CreateSplitButtons();
        CreateContainer();
    }

    #region Split buttons

    /// <summary>
    /// Rebuilds the drop-down entries of either split button from the given blocks. It runs once
    /// during construction and again on every change of the button's Expanded property, so the menu
    /// always reflects the manager's current block list.
    /// </summary>
    public void Update(IList<IFeatureTrackBlockViewBase> blocks, MelmedexOptionSplitButtonViewModel splitButton)
    {
        // Clearing first means a button with no eligible blocks ends up with an empty menu rather
        // than the previous entries.
        splitButton.Checked = false;
        splitButton.Options.Clear();
        splitButton.Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Vertical;
        foreach (var obj in blocks)
        {
            // Views that are not OblaLio block view models are skipped rather than given a
            // button.
            if (obj is not IOblaLioFeatureTrackBlockViewModel block)
                continue;

            var button = CreateButton(block, splitButton);
            splitButton.Options.Add(button);
        }

        // Ensure that no blocks are selected
        _updateable.Selected = false;
    }

    private void CreateContainer()
    {
        Container = new MelmedexOptionContainerViewModel
        {
            HorizontalAlignment = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionHorizontalAlignment.Left,
            Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Vertical,
        };
        // The order of adds is the on-screen order in the vertical container; the test split
        // button is not placed here and is exposed only through TestSplitButton.
        Container.Options.Add(CreateControl("", LoopCount));
        Container.Options.Add(CreateControl("", LoopUpdate));
        Container.Options.Add(CreateControl("Regenerate From", RegenerateSplitButton,
            Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionHorizontalAlignment.Stretch));
    }

    /// <summary>
    /// Wraps a label and a control in one horizontal row; the alignment defaults to Left, and only
    /// the regenerate row passes Stretch.
    /// </summary>
    private MelmedexOptionContainerViewModel CreateControl(string label, Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel vm,
        Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionHorizontalAlignment alignment = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionHorizontalAlignment.Left)
    {
        return new MelmedexOptionContainerViewModel
        {
            HorizontalAlignment = alignment,
            Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal,
            Options =
            {
                new MelmedexOptionLabelViewModel
                {
                    Value = label
                },
                vm
            }
        };
    }

    /// <summary>
    /// The type comes from the block's __ValueTypeOverride when that is set, otherwise from the
    /// numerical value of its parameter; the result is null when the block is not an
    /// IExpressionBlock or its value is not numerical.
    /// </summary>
    private OptionValueType? TestValueType()
    {
        var block = _updater.TestBlock as IExpressionBlock;
        return block?.__ValueTypeOverride != null
            ? ScriptValueTypeHelper.GetExternal(block.__ValueTypeOverride).GetOptionValueType()
            : (block?.__Parameter?.Parameter?.Value as INumericalExpressionValue)?.ValueType?.GetOptionValueType();
    }

    /// <summary>
    /// Same lookup as TestValueType, applied to the updater's Parameter block; it decides how the
    /// Loop Update box validates its text.
    /// </summary>
    private OptionValueType? ParamValueType()
    {
        var block = _updater.Parameter as IExpressionBlock;
        return block?.__ValueTypeOverride != null
            ? ScriptValueTypeHelper.GetExternal(block.__ValueTypeOverride).GetOptionValueType()
            : (block?.__Parameter?.Parameter?.Value as INumericalExpressionValue)?.ValueType?.GetOptionValueType();
    }

    private void CreateTextBoxes()
    {
        // Loop Count always validates as Integer, so PreValidate already rejects text such as
        // "3.5"; the TryParse here is a second guard that ignores anything unparsable. For "3",
        // LoopCount becomes 3 and the parameter value is rebuilt.
        LoopCount = CreateNumericalTextBox(_parameter.Moniker, "Loop Count", _updater.LoopCount.ToString(), () => OptionValueType.Integer,
            _updateable,
            n =>
            {
                if (!int.TryParse(n, out int loopCount))
                    return;
                _updater.LoopCount = loopCount;
                CallValueChangedCommand();
            });
        // The validator calls ParamValueType again on each validation, so a change to the
        // parameter block's type changes what this box accepts; the normalised display text is
        // stored unchanged in UpdateParam.
        LoopUpdate = CreateNumericalTextBox(_parameter.Moniker, "Loop Update", _updater.UpdateParam, ParamValueType,
            _updateable,
            n =>
            {
                _updater.UpdateParam = n;
                CallValueChangedCommand();
            });
    }

    private void CreateSplitButtons()
    {
        // Suffixing the moniker gives each parameter its own command; with the "RefreshFrom"
        // suffix below, the two split buttons never share a name.
        var commandName = $"{_parameter.Moniker}:TestValue";
        UICommandManager.Instance.RemoveUICommand(commandName);
        _testUICommand = new()
        {
            Text = _updater.TestBlock is null ? "Select..." : $"{_updater.TestBlock.__ScriptMoniker.GetBlockMoniker().Resolve(_context).BlockTitle} ({_updater.TestBlock.__Name})",
            Checked = false,
            CommandName = commandName,
        };
        UICommandManager.Instance.UICommands.Add(_testUICommand);
        TestSplitButton = new MelmedexOptionSplitButtonViewModel(_testUICommand.CommandName, false, true)
        {
            ImageKey = "ParameterInputIcon",
            Options = []
        };

        TestSplitButton.PropertyChanged += TestSplitButtonOnPropertyChanged;
        // After the block view handles the update, Checked is forced back to false so the main
        // part of the split button never stays shown as pressed.
        _testUICommand.Update += (sender, args) =>
        {
            _updateable.CommandUpdate(sender, args);
            _testUICommand.Checked = false;
        };

        // Fills the menu during construction, before the user first opens it.
        UpdateTestButton();

        commandName = $"{_parameter.Moniker}:RefreshFrom";
        UICommandManager.Instance.RemoveUICommand(commandName);
        _regenerateUICommand = new()
        {
            Text = _updater.RegenerateFrom is null ? "Select..." : $"{_updater.RegenerateFrom.__ScriptMoniker.GetBlockMoniker().Resolve(_context).BlockTitle} ({_updater.RegenerateFrom.__Name})",
            Checked = false,
            CommandName = commandName,
        };
        UICommandManager.Instance.UICommands.Add(_regenerateUICommand);
        RegenerateSplitButton = new MelmedexOptionSplitButtonViewModel(_regenerateUICommand.CommandName, false, true)
        {
            ImageKey = "ParameterInputIcon",
            Options = []
        };

        RegenerateSplitButton.PropertyChanged += RegenerateSplitButtonOnPropertyChanged;
        _regenerateUICommand.Update += (sender, args) =>
        {
            _updateable.CommandUpdate(sender, args);
            _regenerateUICommand.Checked = false;
        };

        UpdateRegenerateButton();
    }

    private void TestSplitButtonOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(TestSplitButton.Expanded):
            {
                UpdateTestButton();
                break;
            }
        }
    }

    /// <summary>
    /// Each call also records a BlockSelectorButtonOpenAction under the parameter moniker,
    /// including the fill at construction and every Expanded change, whether opening or closing.
    /// </summary>
    private void UpdateTestButton()
    {
        // Only blocks passing the "Numeric" filter are offered as test blocks.
        var blockViews = _manager.GetBlocks(_updateable, "Numeric", true, false, false, true);
        BlockSelectorButtonOpenAction.Instance.Record($"{_parameter.Moniker}");
        Update(blockViews, TestSplitButton);
    }

    private void UpdateRegenerateButton()
    {
        // Regeneration may start from any block before this one, whatever its type.
        var blockViews = _manager.GetBlocks(_updateable, null, true, false, false, false);
        BlockSelectorButtonOpenAction.Instance.Record($"{_parameter.Moniker}");
        Update(blockViews, RegenerateSplitButton);
    }

    /// <summary>
    /// One menu entry a block, "Title (name)" as the button text reads: pressing it makes the block
    /// the test block or the block to regenerate from (whichever drop-down holds it) and writes
    /// the updater's code back into the parameter.
    /// </summary>
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionButtonViewModel CreateButton(IOblaLioFeatureTrackBlockViewModel block, MelmedexOptionSplitButtonViewModel splitButton)
    {
        // The cast throws if a block view model does not also implement
        // IFeatureTrackBlockViewBase.
        var view = (IFeatureTrackBlockViewBase)block;
        var text = $"{view.BlockTitle} ({view.Block.__Name})";
        // The target is chosen by reference identity: only TestSplitButton sets the test block,
        // and any other split button sets RegenerateFrom.
        var isTest = ReferenceEquals(splitButton, TestSplitButton);
        var splitCommand = isTest ? _testUICommand : _regenerateUICommand;
        // For example, "moniker:TestValue:Block1"; removing it first replaces the entry left by
        // the previous menu rebuild.
        var commandName = $"{splitButton.CommandName}:{view.Block.__Name}";
        UICommandManager.Instance.RemoveUICommand(commandName);
        UICommand command = new()
        {
            Text = text,
            CommandName = commandName,
            Checked = ReferenceEquals(isTest ? _updater.TestBlock : _updater.RegenerateFrom, view.Block),
        };
        UICommandManager.Instance.UICommands.Add(command);
        command.Execute += (sender, args) =>
        {
            if (isTest)
                _updater.TestBlock = view.Block;
            else
                _updater.RegenerateFrom = view.Block;
            splitCommand.Text = text;
            // Collapsing an open button raises the Expanded handler, which rebuilds the menu so
            // the check mark moves to the new selection before the parameter is rewritten.
            splitButton.Expanded = false;
            CallValueChangedCommand();
        };
        return new Melmedex.Toolkit.Wpf.ViewModels.Options.OptionButtonViewModel
        {
            Command = CommandViewModel.Create(command),
            Text = text,
        };
    }

    private void RegenerateSplitButtonOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(RegenerateSplitButton.Expanded):
            {
                UpdateRegenerateButton();
                break;
            }
        }
    }

    /// <summary>
    /// Pushes the updater's whole Code into the parameter. If no value can be created, or the value
    /// is not primitive, the parameter keeps its old value and the edit exists only in the updater.
    /// </summary>
    private void CallValueChangedCommand()
    {
        if (!ExpressionValueFactory.Instance.TryCreate(_parameter, _updater.Code, null, out var value) ||
            value is not IPrimitiveExpressionValue _)
        {
            return;
        }
        ChangeParameterValueCommand.Execute(_parameter, value);
    }

    private MelmedexOptionExpressionTextBoxViewModel CreateNumericalTextBox(IFeatureTrackMoniker moniker,
        string name, string expressionDisplay, Func<OptionValueType?> valueType, IFeatureTrackUpdateable updateable,
        Action<string> update)
    {
        // For example, "moniker:Loop Count"; the name passed in is also the text box's caption.
        var commandName = $"{moniker}:{name}";
        UICommandManager.Instance.RemoveUICommand(commandName);
        var option = new MelmedexOptionExpressionTextBoxViewModel(name, commandName, updateable);
        option.SetValue(expressionDisplay);
        option.PreValidate += (s, a) =>
        {
            // Integer boxes accept only text that int.TryParse reads; any failure marks the edit
            // invalid and skips the update callback.
            if (valueType() is OptionValueType.Integer)
            {
                if (!int.TryParse(a.NewValue, out _))
                {
                    a.IsValid = false;
                    return;
                }
                update(a.NewValue);
            }
            else
            {
                // Other types make a round trip: the text is converted to script, back to display
                // form, and that display text is converted again, so only text whose normalised
                // form still parses is accepted.
                IBlockBase block = ScriptBlockHelper.GetBlock(moniker, _context);
                if (!ExpressionHelper.TryConvertToScript(a.NewValue, valueType(), out var expression, block))
                {
                    a.IsValid = false;
                    return;
                }
                // displayType is passed by ref because ConvertToDisplay may change it, but the
                // second check still validates against a fresh valueType() result.
                var displayType = valueType();
                var display = ExpressionHelper.ConvertToDisplay(expression, ref displayType, block);
                if (!ExpressionHelper.TryConvertToScript(display, valueType(), out _, block))
                {
                    a.IsValid = false;
                    return;
                }
                // Replacing NewValue makes the box show the normalised display text instead of
                // what was typed.
                a.NewValue = display;
                update(a.NewValue);
            }
        };
        return option;
    }

    #endregion
}
