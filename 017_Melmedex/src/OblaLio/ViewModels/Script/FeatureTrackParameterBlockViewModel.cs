namespace OblaLio.ViewModels.Script
{
    using System;
    using RalvoLio.ViewModels.Script;
    using OblaLio.Scripting;
    using OblaLio.UserInterface;
    using OblaLio.ViewModels.Script.ReplayData.V2;

    /// <summary>
    ///     Wrapper for Expression Block.
    /// </summary>
    internal sealed class FeatureTrackParameterBlockViewModel : FeatureTrackVariableBlockViewModel,
        IFeatureTrackBlockParameterViewModel, RalvoLio.ViewModels.Script.IFeatureTrackParameterBlockViewModel
    {
        private IImportedParameterViewModel _importedParameter;

        /// <summary>
        ///     Initializes a new instance of the <see cref="FeatureTrackParameterBlockViewModel"/> class.
        /// </summary>
        /// <param name="manager">The FeatureTrack manager.</param>
        /// <param name="moniker">The moniker of the block this view model will wrap.</param>
        public FeatureTrackParameterBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker)
            : base(manager, moniker)
        {
        }

        public IImportedParameterViewModel ImportedParameter
        {
            get
            {
                return _importedParameter;
            }
            set
            {
                if (_importedParameter == value)
                {
                    return;
                }
                _importedParameter = value;
                // Only a different reference rebuilds the editor; assigning the same parameter
                // again does nothing.
                InitializeParameters();
            }
        }

        /// <summary>
        ///     Gets the title text for this block.
        /// </summary>
        public override string TitleText => Block.__Name + " (" + BlockTitle + ")";

        /// <summary>
        /// With no imported parameter the block is always enabled; otherwise it follows the
        /// imported parameter.
        /// </summary>
        public override bool IsEnabled =>  ImportedParameter == null || ImportedParameter.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether this instance is variable block.
        /// </summary>
        /// <value><c>true</c> if this instance is variable block; otherwise, <c>false</c>.</value>
        public override bool IsVariableBlock => true;

        public override string ModelState => string.Empty;

        /// <summary>
        ///     Gets the type this variable block represents. This is used for input blocks.
        /// </summary>
        public override Type Type => typeof(double);

        /// <summary>
        /// Empty when the value is not a numerical expression.
        /// </summary>
        public override string ValueText => (ParameterBlock.__Parameter.Parameter.Value as INumericalExpressionValue)?.ExpressionDisplay ?? string.Empty;

        protected override void InitializeParameters()
        {
            var ScriptInfo = (Block?.__ScriptInfo as IExpressionBlockInfo);
            // Returns before clearing Options, so a block without expression info keeps any editor
            // it already has.
            if (ScriptInfo == null)
            {
                return;
            }
            Options.Clear();
            ScriptInfo.Parameter.Parameter.DisplayName = string.Empty;
            object obj = Session.Current.ScriptingContext.ScriptUiAdapter.CreateParameterViewModel(ScriptInfo.Parameter.Parameter, this, false, FeatureTrackManager.Context, null, false);
            // If the adapter returns null, Options stays empty and no editor is shown.
            if (obj != null)
            {
                Options.Add((Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel)obj);
            }
        }

        /// <summary>
        ///     Executed when this block's Preceding Block state changes.
        /// </summary>
        /// <param name="signalNext">
        ///     Flag indicating whether to signal newly enabled IBlockViews about the state
        ///     change.
        /// </param>
        public override void OnStateChange(bool signalNext)
        {
            if (_importedParameter != null)
            {
                var eval = (Block as IExpressionBlock)?.__Parameter?.Parameter?.Value;
                // The imported value is written only when evaluation succeeds and its text parses
                // as a double; otherwise it keeps its last value.
                if (eval != null && eval.TryRun(FeatureTrackManager.Context, out object result) && double.TryParse(result.ToString(), out double d))
                {
                    _importedParameter.Value = d;
                }
            }
            // Always restarts the state chain from the start block with signalNext true, whatever
            // the caller passed.
            Manager?.StartBlock?.OnStateChange(true);
        }

        /// <summary>
        ///     Used to create persistence data for this wrapper.
        /// </summary>
        /// <returns>The <see cref="IFeatureTrackPersistenceData" /> for this block.</returns>
        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayParameterData(this);
        }

        protected override void BlockOnExecuteStarted(object sender, IFeatureTrackExecutingContext e)
        {
            Executing = true;
            // The previous block, suppressed ones skipped; if it is missing or of another type, a
            // null document state is passed.
            var prev = this.GetPreviousBlockFlattened(ignoreSuppressed: true)  as Melmedex.HistoryTracking.ViewModels.IOblaLioFeatureTrackBlockViewModel;
            e.SetState(ScriptState, prev?.DocumentState);
        }

        public override void UpdateAfterRun()
        {
        }
    }
}
