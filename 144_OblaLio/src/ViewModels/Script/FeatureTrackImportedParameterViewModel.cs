/*
 * Presents one CAD parameter imported by a feature-track block and keeps it in step with an
 * optional parameter block in the track. Value writes straight through to the parameter, rebuilds
 * the display text and calls the owning block's OnStateChange. Added records a replay action,
 * copies the flag onto the parameter and, for updatable blocks, runs a
 * ToggleImportParameterCommand. Add creates and inserts a matching parameter block and hooks its
 * script updates back into Value. Remove deletes that block undoably and adds a ResetValue action
 * when the value has changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Commands.Scripting;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Scripting.Replay.Commands;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Translator;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using ToggleImportParameterCommand = Melmedex.HistoryTracking.Commands.ToggleImportParameterCommand;

namespace OblaLio.ViewModels.Script
{
    public class FeatureTrackImportedParameterViewModel : BaseViewModel, IImportedParameterViewModel
    {
        /// <summary>
        /// An undo step that sets the model's Value to _newValue, and its redo swaps the pair. For
        /// example, ResetValue(5, 3) applies 3 and its redo applies 5. Because it goes through
        /// Value, the usual display and state updates run.
        /// </summary>
        private class ResetValue : IFeatureTrackUndoAction, IUndoAction
        {
            private readonly double _oldValue;
            private readonly double _newValue;
            private readonly FeatureTrackImportedParameterViewModel _model;

            public ResetValue(double oldValue, double newValue, FeatureTrackImportedParameterViewModel model)
            {
                _oldValue = oldValue;
                _newValue = newValue;
                _model = model;
            }

            public IUndoAction GetRedoAction()
            {
                return new ResetValue(_newValue, _oldValue, _model);
            }

            public void Apply()
            {

                _model.Value = _newValue;
            }
        }

        private readonly ICADParameter _parameter;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockViewModel _block;
        private bool _added;
        private IFeatureTrackBlockParameterViewModel _parameterBlock;
        private string _displayText;

        /// <summary>
        /// An imported CAD parameter of block, listed under name: added as the parameter says,
        /// its display text the name and value as UpdateOnRun gives it.
        /// </summary>
        public FeatureTrackImportedParameterViewModel(string name, ICADParameter parameter, IFeatureTrackManager manager, IFeatureTrackBlockViewModel block)
        {
            Name = name;
            _parameter = parameter;
            _manager = manager;
            _block = block;
            // Set on the field rather than through Added, so building the view model records no
            // replay action and runs no command.
            _added = parameter.Added;
            DisplayText = _parameter.AllowEdit == 1
                    ? $"{Name} ({Value})"
                    : $"{Name} (Readonly {Value})";
        }

        /// <summary>
        /// Called only from Add, after _parameterBlock is set. It links the block back to this view
        /// model and, on each script update, copies the block's value into Value. That setter
        /// ignores values within Accuracy of the current one.
        /// </summary>
        private void InitializeParameterBlock()
        {
            ((IFeatureTrackParameterBlockViewModel)_parameterBlock).ImportedParameter = this;
            _parameterBlock.Block.__ScriptUpdated += (sender, o) =>
            {
                if (!(_parameterBlock.Block is IParameterBlock parameterBlock))
                    return;
                if (!parameterBlock.TryGetValue(Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext,
                    out var value))
                    return;
                Value = value;
            };
        }
        public bool IsEnabled => _parameter.AllowEdit == 1;
        public string DisplayText
        {
            get => _displayText;
            set
            {
                if (_displayText == value)
                    return;
                _displayText = value;
                Notify(nameof(DisplayText));
            }
        }
        public bool Added
        {
            get => _added;
            set
            {
                if (_added == value)
                    return;
                // Recorded before _added changes, using this item's position in the block's list.
                // IndexOf gives -1 when the item is not listed.
                ReplayAddImportParameterAction.Instance.Record(value, _block.JournalId, _block.ImportedParameters.IndexOf(this));
                _added = value;
                _parameter.Added = value;
                Notify(nameof(Added));
                if (_block is IFeatureTrackUpdateable updateable)
                    Session.Current.ExecuteCommand(new ToggleImportParameterCommand(this, value, updateable));
            }
        }

        public string Name { get; }

        public double Value
        {
            get => _parameter.Value;
            set
            {
                // A value equal within Accuracy returns early, so no notification, text change or
                // OnStateChange happens.
                if (Accuracy.EqualDoubles(_parameter.Value, value))
                    return;
                _parameter.Value = value;
                Notify(nameof(Value));
                DisplayText = _parameter.AllowEdit == 1
                    ? $"{Name} ({value})"
                    : $"{Name} (Readonly {value})";

                _block.OnStateChange(true);
            }
        }

        public double UnModifiedValue => _parameter.OldValue;

        /// <summary>
        /// Any value that is not an IFeatureTrackBlockParameterViewModel, null included, clears the
        /// link. It then sets Added to false through its setter, which records the change and runs
        /// the toggle.
        /// </summary>
        public IFeatureTrackBlockViewModel Block
        {
            get => _parameterBlock as IFeatureTrackBlockViewModel;
            set
            {
                _parameterBlock = value as IFeatureTrackBlockParameterViewModel;
                Added = _parameterBlock != null;
            }
        }


        /// <summary>
        /// Changes the flag without the replay record, parameter update or command that the Added
        /// setter performs.
        /// </summary>
        public void UpdatedAdded(bool value)
        {
            _added = value;
            Notify(nameof(Added));
        }

        /// <summary>
        /// Rebuilds the display text from the current value. It stops early when there is no linked
        /// block, the block is not an IParameterBlock, or the block yields no value.
        /// </summary>
        public void UpdateOnRun()
        {
            DisplayText = _parameter.AllowEdit == 1
                    ? $"{Name} ({Value})"
                    : $"{Name} (Readonly {Value})";

            if (_parameterBlock == null)
                return;

            if (!(_parameterBlock.Block is IParameterBlock parameterBlock))
                return;

            if (!parameterBlock.TryGetValue(Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext,
                out var value))
                return;

            if (Accuracy.EqualDoubles(value, _parameter.Value))
                _parameterBlock.SetError("Update failed");
        }

        /// <summary>
        /// The value goes to the factory as an invariant-culture string, so 2.5 becomes "2.5" under
        /// any locale. If creation fails or the block has the wrong type, nothing is changed.
        /// </summary>
        public void Add()
        {
            if (!Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext.BlockFactory
                .TryCreateParameterBlock(Value.ToString(CultureInfo.InvariantCulture), Name, null, out var block,
                    out var node))
                return;

            if (!(block is IFeatureTrackParameterBlockViewModel vm))
                return;
            vm.ImportedParameter = this;
            // Set on the field rather than through Block, so Added is not toggled here. The link
            // and the update hook are in place before the insert runs.
            _parameterBlock = vm as IFeatureTrackBlockParameterViewModel;
            InitializeParameterBlock();
            // Inserted after the last block of the start parameter's flattened sequence.
            InsertBlockCommand.UndoThenExecuteCommand(vm, node,
                _manager.StartParameter.GetForwardFlattened(false, false, true).LastOrDefault(), false, _manager, false);
            // Keeps the parameter's name in step with the name the created node received.
            _parameter.ParameterName = node.__Name;
            MainForm.SelectReplayParameterPanel();
        }

        public void Remove()
        {
            if (_parameterBlock == null)
                return;

            // Extra undo actions handed to the removal. A ResetValue back to the unmodified value
            // is added only when the value has changed.
            List<IFeatureTrackUndoAction> items = new List<IFeatureTrackUndoAction>();
            if (!Accuracy.EqualDoubles(UnModifiedValue, Value))
                items.Add(new ResetValue(Value, UnModifiedValue, this));

            RemoveBlockCommand.UndoThenExecuteCommand(ListHelper.List<IFeatureTrackBlockViewModel>(_parameterBlock as IFeatureTrackBlockViewModel), _manager, items);            
        }
    }
}
