/*
 * Runs a window tool that picks the inlet, outlet and capping faces bounding an extracted fluid
 * volume. It hands validity checks, hit sorting, tree clicks, escape and face creation to a
 * SpecialResultsVolumeHandler built in the constructor. Enabling the tool enables the handler and
 * pushes the tool as the window's selection post-filter; disabling pops the filter and cleans up
 * the handler. The pick mode combines a stored filter value with the modifier keys held at the
 * moment of reading. That mode drives the mode flags and the hint text, and completion runs the UI
 * command named at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    public partial class SpecialResultsVolumeTool : WindowTool, ICustomSortSelectionPostFilter, 
        ISelectionPostFilter, IToolGuide, IHasToolHints, ITreeHandler, ISupportToolComplete, 
        ICustomSelectionBucket, IHasDefiningEvaluations, IHasHudViewModelInfo, ISpecialResultsTool
    {
        /// <summary>
        /// Holds the picking logic; filter checks, comparers, tree clicks, escape handling and
        /// inlet or outlet creation all forward to it.
        /// </summary>
        private readonly SpecialResultsVolumeHandler handler;
        /// <summary>
        /// Raised only around the post-filter push in IsEnabled; its current value is passed to
        /// handler.IsValid on every validity check.
        /// </summary>
        private Flag creatingSelectionFilter;
        /// <summary>
        /// Returned as CurrentContextFactory; it is built with this tool, which also supplies the
        /// defining evaluations.
        /// </summary>
        private readonly DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback contextFactory;
        /// <summary>
        /// Stored pick mode; callers should read it through OverrideSelectionFilter, which can
        /// replace it while modifier keys are held.
        /// </summary>
        private VolumeToolSelectionFilterInternal _overrideSelectionFilter;
        private readonly bool isTemplateMode;
        private string completeCommandName;

        public SpecialResultsVolumeTool(IInteractionWindow window)
            : this(window, string.Empty, false)
        {
        }

        /// <summary>
        /// The tool picks through its volume handler; completeCommandName names the command that
        /// completes it (empty: none), and template mode marks a tool run for a template.
        /// </summary>
        public SpecialResultsVolumeTool(IInteractionWindow window, string completeCommandName, bool isTemplateMode)
            : this(window, completeCommandName, isTemplateMode, string.Empty)
        {
        }

        /// <summary>
        /// The form the solution manager uses: the extracted volume is solved with the fluid named
        /// materialName (empty: the default fluid); no completion command, template mode off.
        /// </summary>
        public SpecialResultsVolumeTool(IInteractionWindow window, string materialName)
            : this(window, string.Empty, false, materialName)
        {
        }

        private SpecialResultsVolumeTool(IInteractionWindow window, string completeCommandName, bool isTemplateMode, string materialName)
            : base(window)
        {
            this.completeCommandName = completeCommandName;
            this.isTemplateMode = isTemplateMode;
            creatingSelectionFilter = new Flag();
            contextFactory = new DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback(this, false);
            handler = new SpecialResultsVolumeHandler(this, materialName);
        }

        /// <summary>
        /// Defaults to Shift; it switches the pick mode to Cap and its name is put into the hint
        /// texts.
        /// </summary>
        protected internal virtual System.Windows.Forms.Keys CappingFaceKey
        {
            get { return System.Windows.Forms.Keys.Shift; }
        }

        public VolumeToolSelectionFilterInternal OverrideSelectionFilter
        {
            get
            {
                // Control is checked before the capping key. Example: stored Undefined with
                // Control held gives Outlet, and stored Outlet with Control gives Inlet. With any
                // other stored value, Control changes nothing, so the capping key can still give
                // Cap.
                if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                {
                    if (_overrideSelectionFilter == VolumeToolSelectionFilterInternal.Undefined)
                    {
                        return VolumeToolSelectionFilterInternal.Outlet;
                    }

                    if (_overrideSelectionFilter == VolumeToolSelectionFilterInternal.Outlet)
                    {
                        return VolumeToolSelectionFilterInternal.Inlet;
                    }
                }

                if (ModifierKeyHelper.IsPressed(CappingFaceKey))
                {
                    return VolumeToolSelectionFilterInternal.Cap;
                }
                return _overrideSelectionFilter;
            }
            // The setter stores the raw value and never looks at modifier keys.
            set { _overrideSelectionFilter = value; }
        }

        protected override IContextFactory CurrentContextFactory
        {
            get { return contextFactory; }
        }

        /// <summary>
        /// Off by default; subclasses can return true to use the override creation hooks below.
        /// </summary>
        protected internal virtual bool IsOverrideBoundaryConditionCreationEnabled
        {
            get { return false; }
        }

        protected internal virtual void OverrideCreateInlet(ICollection<INominalFace> nomFaces, Vector vector)
        {
            handler.CreateInlet(nomFaces, vector);
            // After an inlet is created, the stored mode moves to Outlet, so the next faces picked
            // are treated as outlets.
            OverrideSelectionFilter = VolumeToolSelectionFilterInternal.Outlet;
        }

        protected internal virtual void OverrideCreateOutlet(ICollection<INominalFace> nomFaces)
        {
            handler.CreateOutlet(nomFaces);
        }

        /// <summary>
        /// Empty hook that subclasses can override to act on the volume once boundary conditions
        /// are created.
        /// </summary>
        protected internal virtual void OverrideBoundaryConditionCreationComplete(INominalVolumeBody createdVolume)
        {
        }

        IEnumerable<IEvaluation> IHasDefiningEvaluations.WalkDefiningEvaluations
        {
            // Defining evaluations come from the window's root context selection, not from this
            // tool's current context.
            get { return ((IHasRootContext)Window).RootContext.Selection; }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // This guard keeps a repeated set from pushing the post-filter twice or popping a
                // filter that was never pushed.
                if (value != IsEnabled)
                {
                    base.IsEnabled = value;
                    EnableHandler(handler, value);
                    if (value == true)
                    {
                        // The flag is held only while the push runs, so validity checks made
                        // during the push see it raised.
                        using (new SetFlag(creatingSelectionFilter, true, true))
                            Window.PushSelectionPostFilter(this, true);
                    }
                    else
                    {
                        // The filter is popped before the handler cleans up.
                        Window.PopSelectionPostFilter(this, true);
                        handler.Cleanup();
                    }
                }
            }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.ThreeD; }
        }

        public override bool CancelInteraction()
        {
            // The base cancel always runs first, and the handler is then asked to process escape
            // whatever the base returned. The result is true if either of them handled it.
            var ret = base.CancelInteraction();
            if (handler.ProcessEscape())
            {
                ret = true;
            }
            return ret;
        }

        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            // Null or deleted evaluations are rejected here, so the handler never sees them.
            if (selection == null || selection.IsDeleted)
            {
                return false;
            }

            return handler.IsValid(selection, (bool)creatingSelectionFilter);
        }

        bool ICustomSortSelectionPostFilter.TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            return handler.TryGetComparer(out comparer);
        }

        public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Forwards only when the current interaction handler implements IToolGuide; otherwise
            // the dialog is left as it is.
            var interactionHandler = InteractionHandler as IToolGuide;
            if (interactionHandler != null)
            {
                interactionHandler.InitializeToolGuideDialog(dialog);
            }
        }

        public bool Locked
        {
            get { return false; }
        }

        public bool IsCappingMode
        {
            // These flags read OverrideSelectionFilter, so they reflect the keys held when they
            // are read, not only the stored mode.
            get { return OverrideSelectionFilter == VolumeToolSelectionFilterInternal.Cap; }
        }

        public bool IsInletMode
        {
            get { return OverrideSelectionFilter == VolumeToolSelectionFilterInternal.Inlet; }
        }

        public bool IsOutletMode
        {
            get { return OverrideSelectionFilter == VolumeToolSelectionFilterInternal.Outlet; }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset with EventArgs.Empty, if anything is subscribed.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        public virtual string Hint
        {
            get
            {
                // Checks run in order: outlet, then capping, then an empty selection. Example:
                // with stored Undefined and Control held, the outlet hint shows even when nothing
                // is selected yet.
                if (IsOutletMode)
                {
                    return String.Format(HintResources.SrInternalFlowSetOutlet, CappingFaceKey.ToString());
                }
                if (IsCappingMode)
                {
                    return HintResources.SrInternalFlowSetCapping;
                }
                // With no faces selected the hint asks for the first inlet and names the capping
                // key; after that a plainer inlet hint shows.
                if (CurrentContext.Selection.Count == 0)
                {
                    return String.Format(HintResources.SrInternalFlowSetFirstInlet, CappingFaceKey.ToString());
                }
                return HintResources.SrInternalFlowSetInlet;
            }
        }

        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            return handler.TreeClicked(obj);
        }

        bool ISupportToolComplete.CanComplete
        {
            // The shorter constructors pass an empty command name, so whether the tool can
            // complete depends on how the command manager treats that name.
            get { return UICommandManager.Instance.IsUICommandEnabled(completeCommandName, true); }
        }

        void ISupportToolComplete.Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
        }

        string ISupportToolComplete.CompleteCommandName
        {
            get { return completeCommandName; }
        }

        SelectionBucket ICustomSelectionBucket.NextSelectionBucket
        {
            get { return handler.NextSelectionBucket; }
        }

        bool? ICustomSelectionBucket.ControlSelection
        {
            get { return handler.ControlSelection; }
        }

        public string CommandName
        {
            // Fixed name for this tool, separate from the completion command name.
            get { return "SpecialResultsVolume"; }
        }

        public string ToolState
        {
            get { return string.Empty; }
        }

        public IList<UICommand> GestureHints
        {
            // A new empty list is built on every read, so callers cannot change a shared instance.
            get { return Enumerable.ToList(Collections.EmptyCollection<UICommand>.Default); }
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public bool AddUndoToolStep
        {
            // Always true, so the tool asks for an undo step to be added.
            get { return true; }
        }

        public bool DisableCutPlaneDatumDrag
        {
            get { return false; }
        }

        public bool IsTemplateMode
        {
            get { return isTemplateMode; }
        }
    }
}
