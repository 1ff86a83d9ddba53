/*
 * Builds the split button that links a script parameter to a parameter block, or removes that
 * link. The constructor registers the main command and three fixed add commands. Opening the menu
 * works out the type to match, lists the parameters of that type after the add buttons, and
 * records the open step for the journal. Each handler first resolves the parameter's moniker in
 * the block context and stops if the result is not an IScriptParameter. It then runs
 * AddAndSetParameterCommand, CreateUpdateLoopCommand or ChangeParameterValueCommand on the
 * resolved parameter. A successful pick from the list is remembered in _selectedParameter, which
 * supplies the tooltip while the button is previewed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using Microsoft.Scripting.Utils;
using PythonDerivationContracts.Expressions;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Toolkit.Options;
using IFeatureTrackBlockViewModel = RalvoLio.ViewModels.Script.IFeatureTrackBlockViewModel;
using IFeatureTrackManager = RalvoLio.ViewModels.Script.IFeatureTrackManager;
using IFeatureTrackBlockVariableViewModel = OblaLio.Scripting.IFeatureTrackBlockVariableViewModel;
using CreateUpdateLoopCommand = OblaLio.Scripting.Replay.Commands.CreateUpdateLoopCommand;

namespace OblaLio.ViewModels.Script
{
	internal partial class ParameterButton : IReplayParameterButton
	{
		private static int _innerCount;
		/// <summary>
		/// Built once in the constructor and inserted again at the top of the menu on every Update.
		/// </summary>
		private readonly IList<OptionButtonViewModel> _addButtons;
		private readonly IOblaLioFeatureTrackManager _manager;
		private readonly IScriptParameter _parameter;
		private readonly IOblaLioFeatureTrackBlockViewModel _updateable;
		private readonly IFeatureTrackBlockContext _context;
		/// <summary>
		/// The last listed parameter whose selection produced a link; it stays null until then, and
		/// while it is null no tooltip is shown.
		/// </summary>
		private IFeatureTrackBlockVariableViewModel _selectedParameter;

		public MelmedexOptionSplitButtonViewModel SplitButton { get; }

		/// <summary>
		/// The split button that links a parameter to a shared parameter block. Pressing it links an
		/// unlinked parameter to a new parameter or unlinks a linked one (OnCommandExecuting); its
		/// menu offers a new global or local parameter, an update loop, then the parameters of the
		/// same type. Version 1 journals name its command by a counter, later ones by the
		/// parameter's moniker, as the other parameter controls do.
		/// </summary>
		public ParameterButton(IScriptParameter parameter, IFeatureTrackUpdateable updateable, IFeatureTrackManager manager, int count, IFeatureTrackBlockContext context)
		{
			_parameter = parameter;
			_updateable = updateable as IOblaLioFeatureTrackBlockViewModel;
			_manager = manager as IOblaLioFeatureTrackManager;
			_context = context;

			var commandName = Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 ? $"ReplayParameterButton_{count}" : $"{((IFeatureTrackObject)parameter).Moniker}:Parameter";
			UICommandManager.Instance.RemoveUICommand(commandName);
			var command = new UICommand
			{
				CommandName = commandName,
				Checked = parameter.Value?.ParameterBlock != null
			};
			UICommandManager.Instance.UICommands.Add(command);
			// The handler uses the constructor arguments, including the manager in its RalvoLio
			// form, rather than the cast fields.
			command.Execute += (sender, args) => OnCommandExecuting(parameter, context, manager, updateable, commandName);
			// Forwarded straight to the updateable, without the Checked reset that BlockSelector
			// applies.
			command.Update += updateable.CommandUpdate;

			SplitButton = new MelmedexOptionSplitButtonViewModel(commandName, false, true)
			{
				ImageKey = "ParameterInputIcon"
			};
			SplitButton.PropertyChanged += SplitButtonOnPropertyChanged;

			_addButtons = new List<OptionButtonViewModel>();
			// The call order sets the menu order: global, local, then update loop. Each name is
			// the main command name plus a suffix, so the names stay distinct per parameter.
			CreateAddButton(commandName + ":AddGlobal", "Add Global Parameter", button => OnAddParameter(OverrideType.Global, button));
			CreateAddButton(commandName + ":AddLocal", "Add Local Parameter", button => OnAddParameter(OverrideType.Local, button));
			CreateAddButton(commandName + ":AddUpdateLoop", "Add Update Loop", OnAddUpdateLoop);

			parameter.ValueChanging += OnCheck;
		}

		private void CreateAddButton(string commandName, string text, Action<OptionButtonViewModel> execute)
		{
			UICommandManager.Instance.RemoveUICommand(commandName);
			var command = new UICommand
			{
				CommandName = commandName,
				Text = text,
				ToolkitImageResource = "PlusSignIcon"
			};
			UICommandManager.Instance.UICommands.Add(command);
			var button = new OptionButtonViewModel
			{
				Command = CommandViewModel.Create(command),
				Text = text
			};
			// The handler receives the menu button so that OnAddParameter and OnAddUpdateLoop can
			// clear its Checked state.
			command.Execute += (sender, args) => execute(button);
			_addButtons.Add(button);
		}

		/// <summary>
		/// One menu entry a parameter of the same type: "description id". Pressing it links this
		/// parameter to it; hovering it selects it in the history.
		/// </summary>
		private IOptionBaseViewModel CreateButton(IFeatureTrackBlockVariableViewModel block)
		{
			var view = (IFeatureTrackBlockViewBase)block;
			var text = block.Description + " " + (block as IFeatureTrackBlockViewModel)?.BlockIdText;
			var commandName = $"{SplitButton.CommandName}:{view.Block.__Name}";
			UICommandManager.Instance.RemoveUICommand(commandName);
			var command = new UICommand
			{
				CommandName = commandName,
				Text = text,
				Checked = ReferenceEquals(_parameter?.Value?.ParameterBlock, view.Block)
			};
			UICommandManager.Instance.UICommands.Add(command);
			var button = new OptionButtonViewModel
			{
				Command = CommandViewModel.Create(command),
				Text = text
			};
			command.Execute += (sender, args) => OnParameterSelected(view, button, block);
			button.PropertyChanged += (sender, args) => OnParameterButtonPropertyChanged(block, button, args);
			return button;
		}

		public Type Type
		{
			get { return _parameter.Value.Type; }
		}

		private void OnCheck(object sender, ParameterValueChangingArgs args)
		{
			var command = UICommandManager.Instance.GetUICommand(SplitButton.CommandName);
			if (command == null)
				return;

			var value = args.NewValue as INumericalExpressionValue;
			// Same rule as in BlockSelector: checked only for a numerical value whose parsed node
			// is a name expression.
			command.Checked = value != null && ((IParsedNode)value).Node is INameExpression;
		}

		public void Update(IList<IFeatureTrackBlockViewBase> blocks)
		{
			// Disabled when any parameter nested in a composite value, at any depth, is already
			// linked.
			SplitButton.Enabled = !HasInnerParameter(_parameter);
			SplitButton.Checked = _parameter?.Value?.ParameterBlock != null;
			SplitButton.Options.Clear();
			CollectionUtils.AddRange<IOptionBaseViewModel>(SplitButton.Options, _addButtons);
			SplitButton.Orientation = OptionLayoutOrientation.Vertical;
			foreach (var view in blocks)
			{
				var block = view as IFeatureTrackBlockVariableViewModel;
				// An entry is added only when the view is both a variable view model and a block
				// view model; any other view is skipped.
				if (block != null && block is IFeatureTrackBlockViewModel)
					SplitButton.Options.Add(CreateButton(block));
			}
		}

		public void SetExpanded(bool value)
		{
			SplitButton.Expanded = value;
		}

		private void SplitButtonOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Previewing":
					// A tooltip is shown only while previewing and only after a parameter has been
					// chosen from the list.
					if (!SplitButton.Previewing || _selectedParameter == null)
						return;

					var valueText = _selectedParameter.ValueText;
					SplitButton.ToolTip = new OptionToolTipViewModel
					{
						Header = _selectedParameter.Description + " " + (_selectedParameter as IFeatureTrackBlockViewModel)?.BlockIdText,
						Footer = valueText
					};
					return;

				case "Expanded":
					// The validation attribute overrides the value's own type. With an attribute,
					// the type is double and the value type is the attribute's, or none when it is
					// Unitless. Without one, the value type comes from the numerical value's
					// ValueType when it has one.
					var type = Type;
					ScriptValueType? valueType = null;
					var numericValue = _parameter.Value as INumericalExpressionValue;
					if (numericValue != null && numericValue.ValueType.HasValue)
						valueType = ScriptValueTypeHelper.GetInternal(numericValue.ValueType.Value);

					var attribute = _parameter.ValidationAttribute as ValueParameterAttribute;
					if (attribute != null)
					{
						if (attribute.Type == ScriptValueType.Unitless)
							valueType = null;
						else
							valueType = attribute.Type;
						type = typeof(double);
					}

					var parameters = ((IFeatureTrackParameterManager)_manager).GetParametersOfType(type, _updateable, valueType);
					ParameterButtonOpenAction.Instance.Record(((IFeatureTrackObject)_parameter).Moniker.ToString());
					Update(parameters);
					return;
			}
		}

		private bool HasInnerParameter(IScriptParameter parameter)
		{
			var composite = parameter?.Value as ICompositeValue;
			if (composite == null)
				return false;

			// A null inner parameter counts as unlinked, because HasInnerParameter(null) returns
			// false.
			return composite.Parameters.Any(innerParameter => innerParameter?.Value?.ParameterBlock != null || HasInnerParameter(innerParameter));
		}

		private void OnCommandExecuting(IScriptParameter parameter, IFeatureTrackBlockContext context, IFeatureTrackManager manager, IFeatureTrackUpdateable updateable, string commandName)
		{
			IFeatureTrackObject resolved;
			// The moniker is resolved on each press, so the handler acts on the parameter
			// currently found in the context. If resolving fails, Checked is left unchanged.
			if (!((IFeatureTrackObject)parameter).Moniker.TryResolve(context, out resolved))
				return;

			var resolvedParameter = resolved as IScriptParameter;
			if (resolvedParameter == null)
				return;

			SplitButton.Expanded = false;
			// Unlinked case: a non-numerical value is linked locally, before the top block's
			// previous block. A numerical value is linked globally, after the last block reachable
			// from StartParameter. Without a target, nothing happens.
			if (resolvedParameter.Value?.ParameterBlock == null)
			{
				IFeatureTrackBlockViewModel previous;
				if (!(resolvedParameter.Value is INumericalExpressionValue))
				{
					var blockView = updateable as IFeatureTrackBlockViewModel;
					previous = blockView == null ? null : FeatureTrackBlockExtensions.GetTop(blockView)?.PreviousBlock;
				}
				else
				{
					previous = FeatureTrackBlockExtensions.GetForwardFlattened(manager.StartParameter, false, false, true).LastOrDefault();
				}

				if (previous == null)
					return;

				AddAndSetParameterCommand.Execute(resolvedParameter, _updateable, previous, manager, Session.Current.ScriptingContext.ActiveContext,
					resolvedParameter.Value is INumericalExpressionValue ? OverrideType.Global : OverrideType.Local);
			}
			else
			{
				// Linked case: the code of the linked expression block's own parameter value is
				// reparsed into this parameter, in the scope of the block that owns this
				// parameter.
				var previousValue = (resolvedParameter.Value.ParameterBlock as IExpressionBlock)?.__Parameter?.Parameter?.Value;
				resolvedParameter.Value?.ParameterBlock?.__ScriptMoniker?.GetBlockMoniker()?.Resolve(_context);

				var updateableBlock = (IFeatureTrackBlockViewModel)_updateable;
				// If the previous block already needs regenerating, no updateable or start block
				// is passed. Otherwise the first block from StartBlock that needs regenerating, if
				// any, is passed as the start.
				var previousRequiresRegenerate = updateableBlock.PreviousBlock != null && updateableBlock.PreviousBlock.RegenerateRequired;
				IFeatureTrackBlockViewModel regenerateFrom = null;
				if (updateableBlock.PreviousBlock != null && !updateableBlock.PreviousBlock.RegenerateRequired)
					regenerateFrom = FeatureTrackBlockExtensions.GetForwardFlattened(((IFeatureTrackManager)_manager).StartBlock, true, false, false).FirstOrDefault(b => b.RegenerateRequired);

				IExpressionValue value;
				// Returns without updating Checked when there is no previous value or it cannot be
				// parsed.
				if (previousValue == null || !ExpressionValueFactory.Instance.TryCreate(resolvedParameter, ((IParsedNode)previousValue).Code,
					ScriptBlockHelper.GetBlock(((IFeatureTrackObject)resolvedParameter).Moniker, _manager.Context).__Scope, out value))
					return;

				ChangeParameterValueCommand.Execute(resolvedParameter, value, previousRequiresRegenerate ? null : updateableBlock, regenerateFrom, true);
			}

			var command = UICommandManager.Instance.GetUICommand(commandName);
			if (command == null)
				return;

			// Checked is recomputed from the captured parameter after the command has run.
			command.Checked = parameter.Value?.ParameterBlock != null;
		}

		private void OnAddParameter(OverrideType type, OptionButtonViewModel button)
		{
			SplitButton.Expanded = false;

			IFeatureTrackObject resolved;
			if (!((IFeatureTrackObject)_parameter).Moniker.TryResolve(_context, out resolved))
				return;

			var resolvedParameter = resolved as IScriptParameter;
			if (resolvedParameter == null)
				return;

			// Global parameters go after the last block reachable from StartParameter, local ones
			// before the updateable's previous block.
			var target = type == OverrideType.Global
				? FeatureTrackBlockExtensions.GetForwardFlattened(((IFeatureTrackManager)_manager).StartParameter, false, false, true).LastOrDefault()
				: ((IFeatureTrackBlockViewModel)_updateable)?.PreviousBlock;
			if (target == null)
				return;

			AddAndSetParameterCommand.Execute(resolvedParameter, _updateable, target, (IFeatureTrackManager)_manager, Session.Current.ScriptingContext.ActiveContext, type);
			// Clears the menu button's checked state after the add has run.
			button.Checked = false;
			SplitButton.Expanded = false;
		}

		private void OnAddUpdateLoop(OptionButtonViewModel button)
		{
			IFeatureTrackObject resolved;
			if (!((IFeatureTrackObject)_parameter).Moniker.TryResolve(_context, out resolved))
				return;

			var resolvedParameter = resolved as IScriptParameter;
			if (resolvedParameter == null)
				return;

			SplitButton.Expanded = false;
			// The update loop is created after the updateable's previous block; without one,
			// nothing is created.
			var previous = ((IFeatureTrackBlockViewModel)_updateable)?.PreviousBlock;
			if (previous == null)
				return;

			Session.Current.ExecuteCommand(new CreateUpdateLoopCommand(resolvedParameter, previous, _updateable, (IFeatureTrackManager)_manager));
			button.Checked = false;
			SplitButton.Expanded = false;
		}

		private void OnParameterSelected(IFeatureTrackBlockViewBase view, OptionButtonViewModel button, IFeatureTrackBlockVariableViewModel block)
		{
			IFeatureTrackObject resolved;
			if (!((IFeatureTrackObject)_parameter).Moniker.TryResolve(_context, out resolved))
				return;

			var resolvedParameter = resolved as IScriptParameter;
			if (resolvedParameter == null)
				return;

			SplitButton.Expanded = false;

			IExpressionValue value;
			// The value's code is the chosen block's name, so the parameter becomes a reference to
			// that block.
			if (!ExpressionValueFactory.Instance.TryCreate(resolvedParameter, view.Block.__Name,
				ScriptBlockHelper.GetBlock(((IFeatureTrackObject)resolvedParameter).Moniker, _manager.Context).__Scope, out value))
				return;

			SplitButton.Expanded = false;
			ChangeParameterValueCommand.Execute(resolvedParameter, value, null, null, false);
			// The entry is checked, and remembered for the tooltip, only when the change actually
			// left a linked parameter block.
			button.Checked = resolvedParameter.Value?.ParameterBlock != null;
			if (button.Checked)
				_selectedParameter = block;
			SplitButton.Expanded = false;
		}

		private void OnParameterButtonPropertyChanged(IFeatureTrackBlockVariableViewModel block, OptionButtonViewModel button, PropertyChangedEventArgs args)
		{
			if (args.PropertyName != "Previewing")
				return;

			// Every Previewing change first deselects all parameter blocks reachable from
			// StartParameter. Only when previewing starts is the hovered block selected and
			// focused.
			foreach (var parameterBlock in FeatureTrackBlockExtensions.GetForwardFlattened(((IFeatureTrackManager)_manager).StartParameter, false, false, true))
				parameterBlock.Selected = false;

			var blockView = block as IFeatureTrackBlockViewModel;
			if (blockView == null)
				return;

			if (!button.Previewing)
				return;

			((IFeatureTrackManager)_manager).Select(blockView, false, false, false);
			blockView.DoFocus();
		}

		/// <summary>
		/// Each document's parameter buttons by their parameter's moniker, where the journal's
		/// open-button step finds the button to open (as BlockSelector.JournalButtonMap).
		/// </summary>
		public static readonly Dictionary<RuntimeDocumentKey, Dictionary<string, ParameterButton>> JournalButtonMap = new Dictionary<RuntimeDocumentKey, Dictionary<string, ParameterButton>>();
	}
}
