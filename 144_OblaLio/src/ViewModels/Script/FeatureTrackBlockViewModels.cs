/*
 * Defines the view models for variable, method and parameter blocks in a feature track. Each one
 * adapts a script block to the track UI: a title, a bracketed type label, editable option rows
 * built from the block's expression parameter, and a preview hint taken from the interpreter's
 * current value of the variable named after the block. Selecting a block whose value is a script
 * selection adds that selection to the active set. Each block also creates its own replay
 * persistence record. The parameter block can push its evaluated number into an imported parameter
 * and then signal the track's start block.
 */
using System;
using System.Linq;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Primitives;
using RalvoLio.ViewModels.Immersive.Script;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Commands.Scripting;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.UserInterface.SpaceNetgraph;
using OblaLio.ViewModels.Script.ReplayData.V2;

namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// Track block backed by an expression block whose value is held in an interpreter variable
    /// under the block's name.
    /// </summary>
    internal class FeatureTrackVariableBlockViewModel : FeatureTrackBlockViewModel
                                                     , IFeatureTrackBlockVariableViewModel
                                                     , IScriptBlockViewModel
    {
        public FeatureTrackVariableBlockViewModel(RalvoLio.ViewModels.IFeatureTrackManager manager,
                                                  IFeatureTrackBlockViewMoniker moniker)
            : base(manager, moniker, false)
        {
        }

        public override bool Selected
        {
            get => base.Selected;
            set
            {
                // The comparison must happen before the base setter runs, because afterwards
                // Selected already equals value.
                var changed = Selected != value;
                base.Selected = value;
                // Only a selection to true matters, and only when the block's value is a script
                // selection; deselecting does nothing here.
                if (!value || !(Block is IHasValueBlock b && b.Value is IScriptSelectionBase selection))
                {
                    return;
                }
                // A replay select action is recorded only when the block was already selected, for
                // example a second click on a selected block (true to true).
                if (!changed)
                {
                    ReplaySelectAction.Instance.Record(JournalId, true);
                }
                // Any failure while adding the selection to the active set is swallowed, so the
                // resolver below is still cleared.
                try
                {
                    selection.AddToActive();
                }
                catch
                {
                    // ignore
                }
                Session.Current.ScriptingContext.ActiveEnvironment.ApiContext.ServiceProvider
                    .RequestService<ScriptFoundation.Services.IDescriptionResolver>().Clear();
            }
        }

        public override string TitleText => Block.Name;

        /// <summary>
        /// The getter shows the parameter's value type in brackets, so a double-valued block reads
        /// "(Double)" if that is the simple script name, and every selection type reads
        /// "(Selection)". A block without expression info shows nothing, and a missing value type
        /// falls back to the base text.
        /// </summary>
        public override string BlockIdText
        {
            get
            {
                if (!(Block?.ScriptInfo is IExpressionBlockInfo expressionBlockInfo))
                {
                    return string.Empty;
                }
                var type = expressionBlockInfo.Parameter?.Parameter?.Value?.Type;
                if (type == null)
                {
                    return base.BlockIdText;
                }
                var name = type.GetSimpleNameScript();
                if (typeof(IScriptSelectionBase).IsAssignableFrom(type))
                {
                    name = "Selection";
                }
                return "(" + name + ")";
            }
            // The setter strips the brackets the getter adds, so "(Double)" is stored as "Double"
            // and the two stay symmetrical.
            set
            {
                var text = value;
                if (value.StartsWith("("))
                {
                    text = text.Substring(1);
                }
                if (value.EndsWith(")"))
                {
                    text = text.Substring(0, text.Length - 1);
                }
                base.BlockIdText = text;
            }
        }

        public override bool Previewing
        {
            get => base.Previewing;
            // Turning preview off passes null to the resolver. Turning it on looks up the variable
            // named after the block and sets Hint; the hint is empty if the variable or the
            // resolver is missing.
            set
            {
                base.Previewing = value;
                var descriptionResolver = Session.Current.ScriptingContext.ActiveEnvironment.ApiContext
                    .ServiceProvider.RequestService<ScriptFoundation.Services.IDescriptionResolver>();
                if (!value)
                {
                    descriptionResolver?.Resolve(null);
                    return;
                }
                if (!Session.Current.ScriptingContext.FeatureTrackEnvironment.Interpreter.TryGetVariable(Block.Name,
                                                                                                          out var text))
                {
                    Hint = string.Empty;
                    return;
                }
                if (descriptionResolver == null)
                {
                    Hint = string.Empty;
                    return;
                }
                // A numeric type wins over the resolver's description. An explicit value type
                // override is used first, then the type of a numerical expression value, and the
                // variable value is then formatted as a length-style number that may be negative.
                if (Block is IExpressionBlock expressionBlock)
                {
                    var valueType = expressionBlock.ValueTypeOverride.HasValue
                        ? ScriptValueTypeHelper.GetInternal(expressionBlock.ValueTypeOverride.Value)
                        : (expressionBlock.Parameter?.Parameter?.Value as INumericalExpressionValue)?.ValueType;
                    if (valueType.HasValue)
                    {
                        Hint = ScriptUnitHelper.FormatValue(valueType.Value,
                                                            Length.FormatOptions.DefaultAllowNegative,
                                                            (double)text);
                        return;
                    }
                }
                Hint = descriptionResolver.Resolve(text);
            }
        }

        /// <summary>
        /// After a run, the model is refreshed from this block's undo state, but only when the
        /// previous flattened block's script and model states agree. DocumentState is then reset to
        /// a tracker with no document.
        /// </summary>
        public override void UpdateAfterRun()
        {
            // Nothing is updated if there is no previous flattened block of the expected view
            // model type.
            if (!(GetPreviousBlockFlattened(true) is IOblaLioFeatureTrackBlockViewModel previousBlockFlattened))
            {
                return;
            }
            var undoState = GetUndoState();
            if (previousBlockFlattened.ScriptState == previousBlockFlattened.ModelState)
            {
                undoState.UpdateModel(undoState.BlockState, true);
            }
            DocumentState = new ScriptObjectTracker<IEvaluation>((IDocument)null);
        }

        /// <summary>
        /// Rebuilds the option rows from the block's expression parameter. Options are cleared only
        /// after the expression info check passes, so a block without it keeps its old rows.
        /// </summary>
        protected override void InitializeParameters()
        {
            if (!(Block?.ScriptInfo is IExpressionBlockInfo expressionBlockInfo))
            {
                return;
            }
            Options.Clear();
            // A composite value gets one row per sub-parameter, built with this view model's
            // Context. A plain value gets a single row labelled "Value", built with the manager's
            // context. Null results from the helper are skipped.
            if (expressionBlockInfo.Parameter.Parameter.Value is ICompositeValue compositeValue)
            {
                foreach (var scriptParameter in compositeValue.Parameters)
                {
                    var opt = ParameterViewModelHelper.CreateParameterViewModel(scriptParameter, this, true,
                                                                                Context, null, null, true);
                    if (opt != null)
                    {
                        Options.Add(opt);
                    }
                }
            }
            else
            {
                var opt = ParameterViewModelHelper.CreateParameterViewModel(expressionBlockInfo.Parameter.Parameter,
                                                                            this,
                                                                            false,
                                                                            FeatureTrackManager.Context,
                                                                            null,
                                                                            "Value",
                                                                            true);
                if (opt != null) Options.Add(opt);
            }
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayVariableData(this);
        }

        /// <summary>
        ///     True if this is a variable block.
        /// </summary>
        public override bool IsVariableBlock => true;

        /// <summary>
        ///     Gets a value indicating whether this model represents a normal variable block.
        /// </summary>
        public override bool IsNormalBlock => true;

        #region    IFeatureTrackBlockVariableViewModel Members

        /// <summary>
        ///     Return the type of the underlying expression block.
        /// </summary>
        /// <value>
        ///     The type of the underlying block, or <see langword="null"/> if there is no expression block.
        /// </value>
        public virtual Type Type => ParameterBlock?.Type;

        /// <summary>
        /// Gets the <see cref="IExpressionBlock"/> instance associated with the current block.
        /// </summary>
        public IExpressionBlock ParameterBlock => Block as IExpressionBlock;

        /// <summary>
        /// Gets or sets a value indicating whether the object is defined by the user.
        /// </summary>
        public bool UserDefined { get; set; }

        /// <summary>
        /// Represents the text of the value of a variable.
        /// </summary>
        public virtual string ValueText => ParameterBlock.Parameter.Code;

        /// <summary>
        /// Gets a value indicating whether the variable is enabled or not.
        /// </summary>
        public virtual bool IsEnabled => true;

        /// <summary>
        /// Reads the base class's BlockIdText and so bypasses this class's bracketed override.
        /// </summary>
        public string Description => base.BlockIdText;

        public string Script => ParameterBlock.Parameter.Code;

        #endregion
    }

    /// <summary>
    /// Track block for a method call; its label shows the method's return type, and its preview and
    /// selection behave as in the variable block.
    /// </summary>
    internal sealed class FeatureTrackMethodBlockViewModel : FeatureTrackRecordedBlockViewModel
                                                          , IFeatureTrackBlockMethodViewModel
    {
        // ReSharper disable once TooManyDependencies
        public FeatureTrackMethodBlockViewModel(RalvoLio.ViewModels.IFeatureTrackManager manager,
                                                IFeatureTrackBlockViewMoniker moniker,
                                                bool viewOnly)
            : base(manager, moniker, false)
        {
            // The viewOnly flag is kept as FromToolbox, and the base always receives false.
            FromToolbox = viewOnly;
        }

        public override bool Selected
        {
            get => base.Selected;
            set
            {
                // Same rule as the variable block: a replay select is recorded only on
                // re-selecting an already selected block whose value is a script selection.
                var changed = Selected != value;
                base.Selected = value;
                if (!value || !(Block is IHasValueBlock b && b.Value is IScriptSelectionBase selection))
                {
                    return;
                }
                if (!changed)
                {
                    ReplaySelectAction.Instance.Record(JournalId, true);
                }
                // A failure to add the selection to the active set is ignored so the resolver
                // below is still cleared.
                try
                {
                    selection.AddToActive();
                }
                catch
                {
                    // ignore
                }
                Session.Current.ScriptingContext.ActiveEnvironment.ApiContext.ServiceProvider
                    .RequestService<ScriptFoundation.Services.IDescriptionResolver>().Clear();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object is a variable block.
        /// </summary>
        public override bool IsVariableBlock => true;

        /// <summary>
        /// Gets the text representation of the block identifier.
        /// </summary>
        /// <remarks>
        /// This property returns a text representation of the block identifier by appending the simple name of the block's return type in parentheses.
        /// </remarks>
        public override string BlockIdText => "(" + ScriptBlock.TypeName(
            (Block as IReadonlyScriptBlock)?.ReturnType) + ")";

        /// <summary>
        /// Sends the method block's value to the description resolver. The dynamic cast makes the
        /// Resolve overload depend on the value's runtime type.
        /// </summary>
        public override void HighLight()
        {
            if (Block == null)
            {
                return;
            }
            var descriptionResolver = Session.Current.ScriptingContext.ActiveEnvironment.ApiContext
                .ServiceProvider.RequestService<ScriptFoundation.Services.IDescriptionResolver>();
            descriptionResolver.Resolve((dynamic)(Block as IMethodBlock)?.Value);
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayMethodData(this);
        }

        /// <summary>
        /// The title always mirrors the block name; assignments are discarded.
        /// </summary>
        public override string Title { get => Block.Name; set { } }

        public override bool Previewing
        {
            get => base.Previewing;
            // Same hint logic as the variable block: preview off passes null to the resolver, and
            // preview on formats a numeric value with units or asks the resolver for a
            // description.
            set
            {
                base.Previewing = value;
                var descriptionResolver = Session.Current.ScriptingContext.ActiveEnvironment.ApiContext
                    .ServiceProvider.RequestService<ScriptFoundation.Services.IDescriptionResolver>();
                if (!value)
                {
                    descriptionResolver?.Resolve(null);
                    return;
                }
                if (!Session.Current.ScriptingContext.FeatureTrackEnvironment.Interpreter.TryGetVariable(Block.Name,
                                                                                                          out var text))
                {
                    Hint = string.Empty;
                    return;
                }
                if (descriptionResolver == null)
                {
                    Hint = string.Empty;
                    return;
                }
                if (Block is IExpressionBlock expressionBlock)
                {
                    var valueType = expressionBlock.ValueTypeOverride.HasValue
                        ? ScriptValueTypeHelper.GetInternal(expressionBlock.ValueTypeOverride.Value)
                        : (expressionBlock.Parameter?.Parameter?.Value as INumericalExpressionValue)?.ValueType;
                    if (valueType.HasValue)
                    {
                        Hint = ScriptUnitHelper.FormatValue(valueType.Value,
                                                            Length.FormatOptions.DefaultAllowNegative,
                                                            (double)text);
                        return;
                    }
                }
                Hint = descriptionResolver.Resolve(text);
            }
        }

        /// <summary>
        /// Blocks shown from the toolbox report a default undo state instead of the base display
        /// state.
        /// </summary>
        public override RalvoLio.ViewModels.Script.UndoState DisplayState
            => FromToolbox ? default(RalvoLio.ViewModels.Script.UndoState) : base.DisplayState;

        /// <summary>
        /// Gets a value indicating whether the object is from a toolbox.
        /// </summary>
        public bool FromToolbox { get; }

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        public Type Type => ((Block as IReadonlyScriptBlock)?.ReturnType);

        /// <summary>
        /// Gets the description of the method.
        /// </summary>
        /// <returns>The description of the method.</returns>
        public string Description => Title;

        /// <summary>
        /// Gets or sets a value indicating whether the object is defined by the user.
        /// </summary>
        /// <value>
        /// <c>true</c> if the object is defined by the user; otherwise, <c>false</c>.
        /// </value>
        public bool UserDefined { get; set; }

        /// <summary>
        /// Gets the text value of the parameter.
        /// </summary>
        /// <value>The text value of the parameter.</value>
        public string ValueText => string.Empty;

        /// <summary>
        /// Returns a boolean value indicating whether the variable is enabled or not.
        /// </summary>
        /// <returns>True if the variable is enabled, otherwise false.</returns>
        public bool IsEnabled => Enabled;
    }

    /// <summary>
    /// Variable block for a numeric parameter that may be linked to an imported parameter; its Type
    /// is always double.
    /// </summary>
    internal sealed class FeatureTrackParameterBlockViewModel : FeatureTrackVariableBlockViewModel
                                                              , IFeatureTrackBlockParameterViewModel
                                                              , RalvoLio.ViewModels.Script.IFeatureTrackParameterBlockViewModel
    {
        /// <summary>
        /// When set, evaluated values are copied into this imported parameter in OnStateChange, and
        /// its IsEnabled controls this block's.
        /// </summary>
        private RalvoLio.ViewModels.IImportedParameterViewModel _importedParameter;

        public FeatureTrackParameterBlockViewModel(RalvoLio.ViewModels.IFeatureTrackManager manager,
                                                   IFeatureTrackBlockViewMoniker moniker)
            : base(manager, moniker)
        {
        }
        
        /// <summary>
        /// Gets or sets the imported parameter view model for the block.
        /// </summary>
        public RalvoLio.ViewModels.IImportedParameterViewModel ImportedParameter
        {
            get => _importedParameter;
            set
            {
                // Assigning the same instance again skips the option rebuild.
                if (_importedParameter == value)
                {
                    return;
                }
                _importedParameter = value;
                // The option rows are rebuilt whenever the imported parameter changes.
                InitializeParameters();
            }
        }

        /// <summary>
        /// Enabled when no imported parameter is linked; otherwise the linked parameter decides.
        /// </summary>
        public override bool IsEnabled => ImportedParameter == null || ImportedParameter.IsEnabled;

        /// <inheritdoc/>
        public override bool IsVariableBlock => true;

        /// <inheritdoc/>
        public override string ModelState => string.Empty;

        /// <inheritdoc/>
        public override Type Type => typeof(double);

        /// <inheritdoc/>
        public override string ValueText
        {
            get
            {
                // Shows the numerical expression's display text; any other value shows as empty.
                if (ParameterBlock.Parameter.Parameter.Value is INumericalExpressionValue expression)
                {
                    return expression.ExpressionDisplay;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike the variable block, this always builds a single row with an empty label, even if
        /// the value is composite.
        /// </summary>
        protected override void InitializeParameters()
        {
            if (!(Block?.ScriptInfo is IExpressionBlockInfo expressionBlockInfo))
            {
                return;
            }
            Options.Clear();
            var parameterViewModel = ParameterViewModelHelper.CreateParameterViewModel(expressionBlockInfo.Parameter.Parameter,
                                                                                       this, false,
                                                                                       FeatureTrackManager.Context,
                                                                                       null,
                                                                                       string.Empty,
                                                                                       false);
            if (parameterViewModel != null)
            {
                Options.Add(parameterViewModel);
            }
        }

        /// <summary>
        /// Called when the state of the block changes.
        /// </summary>
        /// <param name="signalNext">A boolean value indicating whether to signal the next block in the manager.</param>
        public override void OnStateChange(bool signalNext)
        {
            // The imported parameter is updated only if the expression runs in the manager's
            // context and its result text parses as a double; otherwise it keeps its old value.
            if (_importedParameter != null)
            {
                if (ParameterBlock?.Parameter?.Parameter?.Value is IExpressionValue value
                    && value.TryRun(FeatureTrackManager.Context, out var state)
                    && double.TryParse(state.ToString(), out var d))
                {
                    _importedParameter.Value = d;
                }
            }
            // The start block is signalled with true in every case, whether or not an imported
            // parameter was updated.
            Manager?.StartBlock?.OnStateChange(true);
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayParameterData(this);
        }

        protected override void InitializeInfo()
        {
            base.InitializeInfo();
        }

        /// <summary>
        /// Marks the block as executing. The context then gets this block's script state and the
        /// previous flattened block's document state, which is null when there is none.
        /// </summary>
        protected override void BlockOnExecuteStarted(object sender, IFeatureTrackExecutingContext e)
        {
            Executing = true;
            var prev = GetPreviousBlockFlattened(true) as IOblaLioFeatureTrackBlockViewModel;

            e.SetState(ScriptState, prev?.DocumentState);
        }

        /// <summary>
        ///     Update the visual state after the block has been run.
        /// </summary>
        public override void UpdateAfterRun()
        {
        }
    }
}
