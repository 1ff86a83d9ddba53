/*
 * A view model for a variable block in a feature track script. Selecting the block adds its
 * selection value to the active set and clears the description resolver. Previewing sets Hint from
 * the variable's current value in the interpreter, either formatted with units or described by the
 * resolver. BlockIdText shows the parameter type in parentheses and strips them again on write.
 * InitializeParameters rebuilds the option view models. UpdateAfterRun syncs the undo state with
 * the previous flattened block.
 */
using System;
using OblaLio.Scripting;
using RalvoLio.ViewModels.Script;
using Melmedex.HistoryTracking.Actions;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.HistoryTracking.Properties;

namespace OblaLio.ViewModels.Script
{
    class FeatureTrackVariableBlockViewModel : FeatureTrackBlockViewModel, IFeatureTrackBlockVariableViewModel, IScriptBlockViewModel
    {
        public FeatureTrackVariableBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker)
            : base(manager, moniker, false)
        { }

        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                // The comparison has to happen before the base value changes, or it would always
                // see them as equal.
                bool change = base.Selected != value;

                base.Selected = value;

                IScriptSelectionBase selection = (Block as IHasValueBlock)?.__Value as IScriptSelectionBase;
                if(value && selection != null)
                {
                    // A replay select action is recorded only when the block was already selected,
                    // so the action marks a re-selection.
                    if (!change)
                        ReplaySelectAction.Instance.Record(this.JournalId, true);

                    // Any exception from AddToActive is swallowed, so the resolver is still
                    // cleared below.
                    try
                    {
                        selection.AddToActive();
                    }
                    catch
                    {
                    }

                    OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiContext.ServiceProvider.RequestService<ScriptFoundation.Services.IDescriptionResolver>().Clear();
                }
            }
        }
        public override string TitleText => Block.__Name;
        public override string BlockIdText
        {
            get
            {
                // This returns empty text when the script info isn't expression info, and falls
                // back to the base text when the parameter has no value type.
                IExpressionBlockInfo info = Block?.__ScriptInfo as IExpressionBlockInfo;
                if (info == null)
                    return string.Empty;

                Type type = info.Parameter?.Parameter?.Value?.Type;
                if (type == null)
                    return base.BlockIdText;

                string typeStr = TypeHelper.GetSimpleNameScript(type);
                // Selection types show the BlockSelection resource instead of a type name. Any
                // other type with simple name X becomes "(X)".
                if (typeof(IScriptSelectionBase).IsAssignableFrom(type))
                    typeStr = Melmedex.HistoryTracking.Properties.Resources.BlockSelection;

                return "(" + typeStr + ")";
            }
            set
            {
                string text = value;
                // One leading "(" and one trailing ")" are removed, so "(X)" is stored as "X",
                // which lets a value read from the getter round-trip.
                if (value.StartsWith("("))
                    text = text.Substring(1);
                if (value.EndsWith(")"))
                    text = text.Substring(0, text.Length - 1);

                base.BlockIdText = text;
            }
        }
        public override bool Previewing
        {
            get
            {
                return base.Previewing;
            }
            set
            {
                base.Previewing = value;

                ScriptFoundation.Services.IDescriptionResolver resolver = OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiContext.ServiceProvider.RequestService<ScriptFoundation.Services.IDescriptionResolver>();

                // Ending a preview clears the resolver with null and leaves Hint untouched.
                if (!value)
                {
                    resolver?.Resolve(null);
                    return;
                }

                object val;
                // Hint is emptied when the interpreter has no variable by this name or no resolver
                // service exists.
                if(!OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.Interpreter.TryGetVariable(Block.__Name, out val))
                {
                    Hint = string.Empty;
                    return;
                }

                if (resolver == null)
                {
                    Hint = string.Empty;
                    return;
                }

                IExpressionBlock expressionBlock = Block as IExpressionBlock;
                if(expressionBlock != null)
                {
                    // The numeric type comes from a ScriptValueType override if present, otherwise
                    // from a numerical parameter value. When either is found, the value is cast to
                    // double and formatted with its unit.
                    OptionValueType? valueType = expressionBlock.__ValueTypeOverride is ScriptValueType scriptValueType ? ScriptValueTypeHelper.GetExternal(scriptValueType).GetOptionValueType() : (expressionBlock.__Parameter?.Parameter?.Value as OblaLio.Scripting.INumericalExpressionValue)?.ValueType?.GetOptionValueType();
                    if(valueType.HasValue)
                    {
                        Hint = ScriptUnitHelper.FormatValue(valueType.Value, Numeric.Length.FormatOptions.DefaultAllowNegative, (double)val);
                        return;
                    }
                }

                // Non-numeric values, or expression blocks with no numeric type, fall back to the
                // resolver's description.
                Hint = resolver.Resolve(val);
            }
        }

        /// <summary>
        /// Update the variable block after model updates.
        /// </summary>
        public override void UpdateAfterRun()
        {
            // Nothing is done when no previous block exists in flattened order or it isn't this
            // view model type.
            IOblaLioFeatureTrackBlockViewModel sibling = this.GetPreviousBlockFlattened(true, false) as IOblaLioFeatureTrackBlockViewModel;
            if (sibling == null)
                return;

            IFeatureTrackUndoState undoState = GetUndoState();
            // The model is updated from the block state only when the previous block's script and
            // model states match.
            if(sibling.ScriptState == sibling.ModelState)
            {
                undoState.UpdateModel(undoState.BlockState, true);
            }

            DocumentState = new ScriptObjectTracker<IEvaluation>(null);
        }

        protected override void InitializeParameters()
        {
            IExpressionBlockInfo info = Block?.__ScriptInfo as IExpressionBlockInfo;
            if (info == null)
                return;

            // The options are cleared first, so repeated calls rebuild the list instead of
            // appending duplicates.
            this.Options.Clear();

            // A composite value gets one option per sub-parameter, created with this view model's
            // Context. A plain value gets one option, renamed to BlockValue and created with the
            // manager's context. Null view models are skipped in both cases.
            if (info.Parameter.Parameter.Value is OblaLio.Scripting.ICompositeValue compositeVal)
            {
                foreach (IScriptParameter param in compositeVal.Parameters)
                {
                    object viewModel = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptUiAdapter.CreateParameterViewModel(param, this, true, Context);
                    if (viewModel != null)
                        this.Options.Add((Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel)viewModel);
                }
            }
            else
            {
                info.Parameter.Parameter.DisplayName = Melmedex.HistoryTracking.Properties.Resources.BlockValue;

                object viewModel = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptUiAdapter.CreateParameterViewModel(info.Parameter.Parameter, this, false, FeatureTrackManager.Context);
                if (viewModel != null)
                    this.Options.Add((Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel)viewModel);
            }
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new OblaLio.ViewModels.Script.ReplayData.V2.ReplayVariableData(this);
        }

        public override bool IsVariableBlock => true;
        public override bool IsNormalBlock => true;
        public virtual Type Type => this.ParameterBlock?.__Type;
        public IExpressionBlock ParameterBlock => Block as IExpressionBlock;
        public bool UserDefined
        {
            get;
            set;
        }
        /// <summary>
        /// ValueText and Script both expose the parameter's code text.
        /// </summary>
        public virtual string ValueText => this.ParameterBlock.__Parameter.Code;
        public virtual bool IsEnabled => true;
        /// <summary>
        /// Description uses the base text, not the parenthesized type string from the override
        /// above.
        /// </summary>
        public string Description => base.BlockIdText;

        public string Script => ParameterBlock.__Parameter.Code;
    }
}
