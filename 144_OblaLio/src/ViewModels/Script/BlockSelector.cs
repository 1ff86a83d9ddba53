/*
 * Builds a split button whose drop-down lists blocks a block selector parameter can point at, and
 * applies the chosen block back to the parameter. Opening the button asks the manager for blocks
 * that match the selector's type and its previous/self/next filters, records the open step for the
 * journal, and rebuilds the menu through Update. Each entry registers its own UICommand under a
 * name derived from the split button's command name. Pressing an entry sets the selector's
 * SelectedBlock, builds an expression from the selector's code and applies it. For test-value
 * selectors it also moves the optimization control's regeneration point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Tracking.Managers;
using PythonDerivationContracts.Expressions;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Toolkit.Options;
using IFeatureTrackBlockViewModel = RalvoLio.ViewModels.Script.IFeatureTrackBlockViewModel;
using IFeatureTrackManager = RalvoLio.ViewModels.Script.IFeatureTrackManager;
using ExpressionValueFactory = OblaLio.Commands.FeatureTracking.ExpressionValueFactory;

namespace OblaLio.ViewModels.Script
{
	internal partial class BlockSelector : IReplayParameterButton
	{
		/// <summary>
		/// Cast with `as`, so it is null when the manager is not the OblaLio type; GetBlocks is
		/// called on it each time the button opens.
		/// </summary>
		private readonly IOblaLioFeatureTrackManager _manager;
		private readonly IBlockBase _block;
		private readonly IScriptParameter _parameter;
		private readonly IBlockSelector _selector;
		private readonly IOblaLioFeatureTrackBlockViewModel _updateable;
		private readonly IFeatureTrackBlockContext _context;
		private readonly UICommand _uiCommand;

		public MelmedexOptionSplitButtonViewModel SplitButton { get; }

		/// <summary>
		/// The drop-down that picks a block for a block selector parameter. Version 1 journals name
		/// its command by a counter, later ones by the parameter's moniker, as the other parameter
		/// controls do. The button shows the selected block, or "Select..." while none is.
		/// </summary>
		public BlockSelector(IBlockBase block, IScriptParameter parameter, IFeatureTrackUpdateable updateable, IBlockSelector selector, IFeatureTrackManager manager, int count, IFeatureTrackBlockContext context)
		{
			_block = block;
			_parameter = parameter;
			_selector = selector;
			_updateable = updateable as IOblaLioFeatureTrackBlockViewModel;
			_manager = manager as IOblaLioFeatureTrackManager;
			_context = context;

			var commandName = Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 ? $"ReplayBlockSelector_{count}" : $"{((IFeatureTrackObject)parameter).Moniker}:BlockSelector";
			// Drops any command already registered under this name, such as one left by an earlier
			// selector for the same parameter, before the new one is added.
			UICommandManager.Instance.RemoveUICommand(commandName);
			_uiCommand = new UICommand
			{
				Text = selector.SelectedBlock == null ? "Select..." : BlockText(selector.SelectedBlock.__ScriptMoniker.GetBlockMoniker().Resolve(context), selector.SelectedBlock),
				Checked = false,
				CommandName = commandName
			};
			UICommandManager.Instance.UICommands.Add(_uiCommand);
			// After the updateable handles the update, Checked is forced back to false, so the
			// main button never stays toggled.
			_uiCommand.Update += (sender, args) => OnCommandUpdating(updateable, sender, args);

			// The text is copied only once here; OnBlockSelected later sets both the command text
			// and this text together.
			SplitButton = new MelmedexOptionSplitButtonViewModel(commandName, true, true)
			{
				Text = _uiCommand.Text
			};
			SplitButton.PropertyChanged += SplitButtonOnPropertyChanged;
			// Tracks value changes so the main command's Checked state follows the parameter's
			// value.
			parameter.ValueChanging += OnChanged;
		}

		/// <summary>
		/// "Title (name)", as the parameter updater names its blocks; the name alone when the block
		/// has no view.
		/// </summary>
		private static string BlockText(IFeatureTrackBlockViewBase view, IBlockBase block)
		{
			return view == null ? block.__Name : $"{view.BlockTitle} ({block.__Name})";
		}

		/// <summary>
		/// One menu entry a block: pressing it selects the block, hovering it highlights the block.
		/// </summary>
		private IOptionBaseViewModel CreateButton(IOblaLioFeatureTrackBlockViewModel block)
		{
			var view = (IFeatureTrackBlockViewBase)block;
			var blockBase = view.Block;
			var text = BlockText(view, blockBase);
			var commandName = $"{SplitButton.CommandName}:{blockBase.__Name}";
			UICommandManager.Instance.RemoveUICommand(commandName);
			var command = new UICommand
			{
				Text = text,
				CommandName = commandName,
				Checked = ReferenceEquals(_selector.SelectedBlock, blockBase)
			};
			UICommandManager.Instance.UICommands.Add(command);
			command.Execute += (sender, args) => OnBlockSelected(text, block);

			var button = new Melmedex.Toolkit.Wpf.ViewModels.Options.OptionButtonViewModel
			{
				Command = CommandViewModel.Create(command),
				Text = text
			};
			button.PropertyChanged += (sender, args) => OnBlockButtonPropertyChanged(block, args);
			return button;
		}

		public Type Type
		{
			get { return _parameter.Value.Type; }
		}

		private void OnChanged(object sender, ParameterValueChangingArgs args)
		{
			// The command is looked up by name rather than through _uiCommand, and nothing happens
			// if it is no longer registered.
			var command = UICommandManager.Instance.GetUICommand(SplitButton.CommandName);
			if (command == null)
				return;

			var value = args.NewValue as INumericalExpressionValue;
			// Checked only when the new value is a numerical expression whose parsed node is a
			// name expression; every other value, including null, clears it.
			command.Checked = value != null && ((IParsedNode)value).Node is INameExpression;
		}

		/// <summary>
		/// Rebuilds the menu from scratch on every call, so repeated calls never duplicate options.
		/// Views that are not OblaLio block view models are skipped.
		/// </summary>
		public void Update(IList<IFeatureTrackBlockViewBase> blocks)
		{
			SplitButton.Checked = false;
			SplitButton.Options.Clear();
			SplitButton.Orientation = OptionLayoutOrientation.Vertical;
			foreach (var view in blocks)
			{
				var block = view as IOblaLioFeatureTrackBlockViewModel;
				if (block != null)
					SplitButton.Options.Add(CreateButton(block));
			}
		}

		public void SetExpanded(bool value)
		{
			SplitButton.Expanded = value;
		}

		private void SplitButtonOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only opening reacts; closing the drop-down or changing any other property is
			// ignored.
			if (e.PropertyName != "Expanded" || !SplitButton.Expanded)
				return;

			// The list is rebuilt each time the split button opens, using the selector's previous,
			// self and next filters.
			var blocks = _manager.GetBlocks(_updateable, _selector.Type, _selector.IncludePrevious, _selector.IncludeSelf, _selector.IncludeNext, false);
			// Records the parameter's moniker string, the same key form used by JournalButtonMap.
			BlockSelectorButtonOpenAction.Instance.Record(((IFeatureTrackObject)_parameter).Moniker.ToString());
			Update(blocks);
		}

		private void OnCommandUpdating(IFeatureTrackUpdateable updateable, object sender, EventArgs args)
		{
			updateable.CommandUpdate(sender, args);
			_uiCommand.Checked = false;
		}

		private void OnBlockSelected(string text, IOblaLioFeatureTrackBlockViewModel block)
		{
			// The labels and SelectedBlock change before the value is built, so they stay changed
			// even when the steps below return early.
			_uiCommand.Text = text;
			SplitButton.Text = text;
			SplitButton.Expanded = false;
			_selector.SelectedBlock = ((IFeatureTrackBlockViewBase)block).Block;

			IExpressionValue value;
			// The code is read from the selector after SelectedBlock is set, with a null scope;
			// only primitive expression values are applied.
			if (!ExpressionValueFactory.Instance.TryCreate(_parameter, ((ICustomInput)_selector).Code, null, out value) || !(value is IPrimitiveExpressionValue))
				return;

			ChangeParameterValueCommand.Execute(_parameter, value, null, null, false);
			// Only test-value selectors go on to set where optimization regenerates from.
			if (!_selector.IsTestValue)
				return;

			var optimizationControl = Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.GetOptimizationControl(_block);
			if (optimizationControl == null)
				return;

			// Among the monikers found by walking up from this block, the loop keeps the one whose
			// view comes first in BlockViews. For example, views at indices 5, 2 and 7 give index
			// 2. Monikers that don't resolve to a view, or whose view is not in the list, are
			// skipped.
			var monikers = Session.Current.ScriptingContext.ActiveContext.BlockDependencyTracker.WalkUp(_block.__ScriptMoniker.GetBlockMoniker());
			var blockViews = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IOblaLioFeatureTrackManager)?.BlockViews;
			if (blockViews == null)
				return;

			// int.MaxValue makes the first valid index win the comparison.
			var firstIndex = int.MaxValue;
			IFeatureTrackBlockViewModel firstBlock = null;
			foreach (var moniker in monikers)
			{
				var view = ScriptBlockHelper.GetBlock(moniker, Session.Current.ScriptingContext.ActiveContext)?.__ScriptMoniker?.GetBlockMoniker().Resolve(Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext) as IFeatureTrackBlockViewModel;
				if (view == null)
					continue;

				var index = blockViews.IndexOf(view);
				if (index >= 0 && index < firstIndex)
				{
					firstIndex = index;
					firstBlock = view;
				}
			}

			// Set to null when no dependent view was found or the view is not an OblaLio block
			// view model.
			optimizationControl.RegenerateFrom = ((IFeatureTrackBlockViewBase)(firstBlock as IOblaLioFeatureTrackBlockViewModel))?.Block;
		}

		private void OnBlockButtonPropertyChanged(IOblaLioFeatureTrackBlockViewModel block, PropertyChangedEventArgs args)
		{
			// Any change of Previewing, whether it starts or ends, highlights the block and
			// selects it in the manager.
			if (args.PropertyName != "Previewing")
				return;

			((IFeatureTrackBlockViewModel)block).HighLight();
			((IFeatureTrackManager)_manager).Select(block, false, false, false);
		}

		/// <summary>
		/// Each document's selectors by their parameter's moniker, where the journal's open-button step
		/// finds the selector to open (as ParameterUpdater.JournalButtonMap).
		/// </summary>
		public static readonly Dictionary<RuntimeDocumentKey, Dictionary<string, BlockSelector>> JournalButtonMap = new Dictionary<RuntimeDocumentKey, Dictionary<string, BlockSelector>>();
	}
}
